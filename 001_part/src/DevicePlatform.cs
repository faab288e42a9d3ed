/*
 * Static check that reports whether the app runs on one of five mobile players: Android,
 * BlackBerry, iPhone, Tizen or Windows Phone 8.
 */
using UnityEngine;

public class DevicePlatform : MonoBehaviour {

	public static bool IsMobile(){
		return Application.platform == RuntimePlatform.Android || 
			   Application.platform == RuntimePlatform.BlackBerryPlayer ||
			   Application.platform == RuntimePlatform.IPhonePlayer ||
			   Application.platform == RuntimePlatform.TizenPlayer ||
			   Application.platform == RuntimePlatform.WP8Player;
    }
}
