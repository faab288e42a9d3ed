/*
 * On mobile platforms, watches the Escape key and on each new press either quits the application
 * or sends the functionTarget message to targetObject, depending on action.
 */
using UnityEngine;

public class DeviceBackButton : MonoBehaviour {
	public enum Action{exit, custom};
	
	public Action action;
	public GameObject targetObject;
	public string functionTarget;
	
	/// <summary>
	/// Stays true while Escape is held, so holding the key fires performAction once; it resets only
	/// after release.
	/// </summary>
	bool blocked = false;
	
	void performAction(){
		switch(this.action){
			case Action.exit:
				Application.Quit();
				break;
			case Action.custom:
				targetObject.SendMessage(functionTarget);
				break;
			default:
				break;
		}	
	}
	
	void Update () {
		if(DevicePlatform.IsMobile()){
			if (Input.GetKey(KeyCode.Escape) && !blocked)
			{
				blocked = true;
				performAction();
			}else if (!Input.GetKey(KeyCode.Escape))
			{
				blocked = false;
			}
		}
	}
}
