/*
 * Static, mutable build settings for a Google Play free release: display name, bundle identifier,
 * version and code version, plus empty application ID and SKU.
 */
using UnityEngine;

public class PlatformConfig{
	
	public static string platformFamily = "Google_Play";
	public static string platformType = "Free";
	public static string platformName = "Google_Play Free";
	
	public static string applicationName = "F22 D.S.";
	public static string bundleID = "br.com.calsanex.f22fds";
	public static string applicationID = "";
	
	public static string sku = "";
	
	public static string applicationVersion = "2.32";
	public static string bundleCodeVersion = "2320"; 
}
