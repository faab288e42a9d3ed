/*
 * Runs the front menu as a small state machine driven by iTween animations: the completion
 * callback of a tween, named by string, moves currentStatus on and turns touch back on. Start
 * scales the right-side layout to the screen ratio and shows the main menu after two seconds. A
 * Start tap hides it and opens fighter selection, where tapping a fighter stores its index in the
 * "currentFighter" player pref and moves the camera to it. Select hides the screen and loads the
 * game scene, and Back returns to the main menu. Taps are ignored while touchEnabled is false,
 * which covers each animation.
 */
using UnityEngine;

public class MenuOptionsController : MonoBehaviour {

	/// <summary>
	/// Screens the menu moves between; nextStatus holds the target while a hide animation runs, and
	/// the matching DidHide callback reads it.
	/// </summary>
	public enum MenuStatus{
		selectFighter,
		mainMenu,
		startGame
	};

	public Camera mainCamera;
    public Camera hudCamera;
	public GameObject labelTitle1;
	public GameObject labelTitle2;
	public GameObject labelSelectFighterTitle1;
	public GameObject labelSelectFighterTitle2;
	public Transform buttonStartGame;
	public Transform buttonLeaderboard;
	public Transform buttonMoreGames;
	public Transform buttonSNS;
	public GameObject labelLoading;
	public Material labelFacebookGPlus;
	public Material labelFacebookTwitter;

	public GameObject[] listOfButtonFighters;
	public GameObject[] listOfFighters;

	public GameObject buttonSelect;
	public GameObject buttonBack;

	public float animationTime = 1;
	/// <summary>
	/// Local x positions laid out for a 1.5 width-to-height ratio; Start rescales them once, before
	/// any tween uses them.
	/// </summary>
	float buttonsRightX = 7.7f;
	float buttonSelectX = -6.5f;
	float buttonBackX = -9.05f;
    static float SCREEN_REFERENCE = 1.5f;

	MenuStatus currentStatus = MenuStatus.mainMenu;
	MenuStatus nextStatus;
	/// <summary>
	/// Stays false until a show animation completes and is cleared on every accepted tap, so each
	/// tap starts one transition.
	/// </summary>
	bool touchEnabled;

    RaycastHit raycastHit;
    Ray ray;

	void showSelectFighter ()
	{
		iTween.MoveTo(labelSelectFighterTitle1, iTween.Hash("x", -0.7893392f, "y", 5.930544f, "z", -2, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(labelSelectFighterTitle2, iTween.Hash("x", 1.94173f, "y", 4.334165f, "z", -2, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		
		// Buttons start 0.2s, 0.3s and 0.4s in and each runs 0.2s, so the last one ends at 0.6s;
		// only that tween carries the oncomplete, so selectFighterDidShow fires after every button
		// has settled.
		iTween.MoveTo(listOfButtonFighters[0], iTween.Hash("x", buttonsRightX, "y", 2, "z", -2, "delay", 0.2f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(listOfButtonFighters[1], iTween.Hash("x", buttonsRightX, "y", -0.5519066f, "z", -2, "delay", 0.3f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(listOfButtonFighters[2], iTween.Hash("x", buttonsRightX, "y", -3.103813f, "z", -2, "delay", 0.4f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete", "selectFighterDidShow","oncompletetarget",gameObject));
		
		iTween.MoveTo(buttonSelect.gameObject, iTween.Hash("x", buttonSelectX, "y", -3.103813f, "z", -2, "delay", 0.2f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(buttonBack.gameObject, iTween.Hash("x", buttonBackX, "y", -5.78325f, "z", -2, "delay", 0.3f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
	
		// Every opening of this screen preselects the first fighter and moves the camera to it.
		showF22();

	}

	void showMenu()
	{
		// The camera pulls back to the overview position over animationTime while the menu items
		// fly in.
		iTween.MoveTo(mainCamera.gameObject, iTween.Hash("x", 6, "y", 9, "z", -27, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
        iTween.RotateTo(mainCamera.gameObject, iTween.Hash("x", 25, "y", 0, "z", 0, "time", animationTime, "islocal", true, "easetype", iTween.EaseType.linear));

		iTween.MoveTo(labelTitle1, iTween.Hash("x", -0.7893392f, "y", 5.930544f, "z", -2, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(labelTitle2, iTween.Hash("x", 1.94173f, "y", 4.334165f, "z", -2, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));

		iTween.MoveTo(buttonStartGame.gameObject, iTween.Hash("x", 0, "y", -5.25f, "z", -2, "delay", 0.2f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(buttonLeaderboard.gameObject, iTween.Hash("x", 0, "y", -0.6760881f, "z", -2, "delay", 0.3f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		// iTween calls the oncomplete method by its string name on this object, so renaming
		// menuDidShow or any other callback breaks the transition without a compile error.
		iTween.MoveTo(buttonMoreGames.gameObject, iTween.Hash("x", 0, "y", -3.225749f, "z", -2, "delay", 0.4f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete", "menuDidShow","oncompletetarget",gameObject));

	}

	void selectFighterDidShow(){
		touchEnabled = true;
	}

	void menuDidShow(){
		touchEnabled = true;
	}

	void hideMenu(){
		touchEnabled = false;

		// Items are hidden by sending them to x of plus or minus 40 and z 9, off to the sides.
		iTween.MoveTo(labelTitle1, iTween.Hash("x", -40, "y", 7.25f, "z", 9, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(labelTitle2, iTween.Hash("x", 40, "y", 4.5f, "z", 9, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		
		
		iTween.MoveTo(buttonStartGame.gameObject, iTween.Hash("x", -40, "y", -5.25f, "z", 9, "delay", 0.2f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(buttonLeaderboard.gameObject, iTween.Hash("x", 40, "y", -1.5f, "z", 9, "delay", 0.3f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		// Uses the same 0.6s stagger as the show; menuDidHide then acts on nextStatus.
		iTween.MoveTo(buttonMoreGames.gameObject, iTween.Hash("x", -40, "y", -3.5f, "z", 9, "delay", 0.4f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete", "menuDidHide","oncompletetarget",gameObject));

	}
	
	void hideSelectFighter(){
		touchEnabled = false;
		
		iTween.MoveTo(labelSelectFighterTitle1, iTween.Hash("x", -40, "y", 5.930544f, "z", -2, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(labelSelectFighterTitle2, iTween.Hash("x", 40, "y", 4.334165f, "z", -2, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(listOfButtonFighters[0], iTween.Hash("x", -40, "y", 2, "z", -2, "delay", 0.2f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(listOfButtonFighters[1], iTween.Hash("x", 40, "y", -0.5519066f, "z", -2, "delay", 0.3f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		// The last-delayed button again carries the callback, so selectFighterDidHide runs once
		// all items are gone.
		iTween.MoveTo(listOfButtonFighters[2], iTween.Hash("x", -40, "y", -3.103813f, "z", -2, "delay", 0.4f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete", "selectFighterDidHide","oncompletetarget",gameObject));
		
		iTween.MoveTo(buttonSelect.gameObject, iTween.Hash("x", -40, "y", -3.103813f, "z", -2, "delay", 0.2f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(buttonBack.gameObject, iTween.Hash("x", 40, "y", -5.78325f, "z", -2, "delay", 0.3f, "time", 0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
	

	}

	void selectFighterDidHide(){

		// Back reaches this point with mainMenu, Select with startGame.
		if(nextStatus == MenuStatus.mainMenu){
			currentStatus = MenuStatus.mainMenu;
			showMenu();
		}else if(nextStatus == MenuStatus.startGame){
            // The banner is hidden before the scene changes, because AdController survives the
            // load while this menu does not.
            AdController.HideBanner();
			currentStatus = MenuStatus.startGame;
				
			// Deactivating this object stops Update, so no tap is handled while the level loads.
			gameObject.SetActive(false);
			labelLoading.SetActive(true);
            Application.LoadLevel("GameScene01");

		}


	}

	void menuDidHide(){
		if(nextStatus == MenuStatus.selectFighter){
			currentStatus = MenuStatus.selectFighter;
			showSelectFighter();
		}
		else if(nextStatus == MenuStatus.mainMenu) {
            currentStatus = MenuStatus.mainMenu;
		}
		else if(nextStatus == MenuStatus.startGame){
            
			currentStatus = MenuStatus.startGame;

			gameObject.SetActive(false);
			labelLoading.SetActive(true);
			Application.LoadLevel("GameScene");

		}
	}

	// Use this for initialization
	void Start () {

		// For example, 1920 by 1080 gives a ratio of about 1.778 and a scale of about 1.185, so
		// buttonsRightX 7.7 becomes about 9.12; a 1.5 screen keeps the values as laid out.
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float ratio = screenWidth / screenHeight;
		float scale = ratio/SCREEN_REFERENCE;
		
		buttonsRightX = buttonsRightX*scale;
		buttonSelectX = buttonSelectX*scale;
		buttonBackX = buttonBackX*scale;

		// Only the x of the SNS button is scaled; y and z stay as placed.
		buttonSNS.transform.localPosition = new Vector3(buttonSNS.transform.localPosition.x*scale, buttonSNS.transform.localPosition.y, buttonSNS.transform.localPosition.z);

		// Android gets the labelFacebookGPlus material; every other platform gets
		// labelFacebookTwitter.
		if(Application.platform == RuntimePlatform.Android)
		{
			buttonSNS.gameObject.GetComponent<Renderer>().material = labelFacebookGPlus;
		}else{
			buttonSNS.gameObject.GetComponent<Renderer>().material = labelFacebookTwitter;
		}



		// Invoke also names its method by string; touch stays off for these 2 seconds plus the
		// 0.6s menu animation.
		Invoke("showMenu",2);

	}
	
	// Update is called once per frame
	void Update () {
		if (touchEnabled)
		{
			// On these platforms only touches are read, and only the first touch that began this
			// frame; all other platforms use the left mouse button.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || 
			    Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.BlackBerryPlayer)
			{
				// For the mobile platform
				foreach (Touch touch in Input.touches){
					if (touch.phase == TouchPhase.Began){
						processTouchPoint (touch.position);
						break;
					}
				}
			}
			else if (Input.GetMouseButtonDown (0)){
				// For PC
				
				processTouchPoint (Input.mousePosition);
			}
		}
		
	}

	void showF22(){
		// The stored index matches the position of the fighter's button in listOfButtonFighters.
		PlayerPrefs.SetInt("currentFighter",0);
		
		iTween.MoveTo(mainCamera.gameObject, iTween.Hash("x", 2.5f, "y", 3, "z", -25, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(mainCamera.gameObject, iTween.Hash("x", 8.5f, "y", 0, "z", 0, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete", "f22DidShow","oncompletetarget",gameObject));
		
		
		// The chosen button grows to 0.5 by 0.2 in x and z while the other two shrink to 0.35 by
		// 0.15, so one button stands out.
		iTween.ScaleTo(listOfButtonFighters[0], iTween.Hash("x", 0.5f, "y", 1, "z", 0.2f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(listOfButtonFighters[1], iTween.Hash("x", 0.35f, "y", 1, "z", 0.15f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(listOfButtonFighters[2], iTween.Hash("x", 0.35f, "y", 1, "z", 0.15f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));


	}
	
	void showF17(){
		PlayerPrefs.SetInt("currentFighter",1);
		
		iTween.MoveTo(mainCamera.gameObject, iTween.Hash("x", 9.5f, "y", 3, "z", -16, "time", animationTime, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(mainCamera.gameObject, iTween.Hash("x", 8.5f, "y", 0, "z", 0, "time", animationTime, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "f17DidShow","oncompletetarget",gameObject));
		
		iTween.ScaleTo(listOfButtonFighters[1], iTween.Hash("x", 0.5f, "y", 1, "z", 0.2f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(listOfButtonFighters[0], iTween.Hash("x", 0.35f, "y", 1, "z", 0.15f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(listOfButtonFighters[2], iTween.Hash("x", 0.35f, "y", 1, "z", 0.15f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));

		
	}
	
	void showS37(){
		PlayerPrefs.SetInt("currentFighter",2);
		
		iTween.MoveTo(mainCamera.gameObject, iTween.Hash("x", 17, "y", 3, "z", -8.5f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(mainCamera.gameObject, iTween.Hash("x", 8.5f, "y", 0, "z", 0, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete", "s37DidShow","oncompletetarget",gameObject));
		
		iTween.ScaleTo(listOfButtonFighters[2], iTween.Hash("x", 0.5f, "y", 1, "z", 0.2f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(listOfButtonFighters[1], iTween.Hash("x", 0.35f, "y", 1, "z", 0.15f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(listOfButtonFighters[0], iTween.Hash("x", 0.35f, "y", 1, "z", 0.15f, "time", animationTime,"islocal",true,"easetype",iTween.EaseType.linear));

		
	}

	void f22DidShow(){
		// Opening the select screen runs this camera move too; a Select or Back tap before it ends
		// has set nextStatus and started a hide, which keeps touch off.
		touchEnabled = nextStatus == MenuStatus.selectFighter;
	}
	
	void f17DidShow(){
		// Touch returns only when the camera reaches this fighter.
		touchEnabled = true;
	}
	
	void s37DidShow(){
		touchEnabled = true;
	}

	void processTouchPoint(Vector2 touchPoint)
	{
		// Only objects with colliders can be hit, and the nearest one along the ray wins because
		// no maximum distance is given.
		ray = hudCamera.ScreenPointToRay(touchPoint);
		
		if (Physics.Raycast(ray.origin,ray.direction * 10,out raycastHit)){

			// A hit is matched only against the buttons of the current screen; a hit on anything
			// else changes nothing and leaves touch on.
			if(currentStatus == MenuStatus.mainMenu)
			{
				if(raycastHit.transform == buttonStartGame.transform){
					touchEnabled = false;
					nextStatus = MenuStatus.selectFighter;
					hideMenu();
				}
				else if(raycastHit.transform == buttonLeaderboard.transform){
				}
				else if(raycastHit.transform == buttonMoreGames.transform){
				}
				else if(raycastHit.transform == buttonSNS.transform){
				}
			}
			else if(currentStatus == MenuStatus.selectFighter)
			{
				// A fighter tap turns touch off until that fighter's camera tween calls its
				// DidShow method.
				if(raycastHit.transform == listOfButtonFighters[0].transform){
					touchEnabled = false;
					showF22();
				}
				else if(raycastHit.transform == listOfButtonFighters[1].transform){
					touchEnabled = false;
					showF17();
				}
				else if(raycastHit.transform == listOfButtonFighters[2].transform){
					touchEnabled = false;
					showS37();
				}
				else if(raycastHit.transform == buttonSelect.transform){
					// Select and Back store where to go next and then hide the screen;
					// selectFighterDidHide acts on nextStatus when the 0.6s hide ends.
					touchEnabled = false;
					nextStatus = MenuStatus.startGame;
					hideSelectFighter();
				}
				else if(raycastHit.transform == buttonBack.transform){
					touchEnabled = false;
					nextStatus = MenuStatus.mainMenu;
					hideSelectFighter();
				}
			}
		}
	}



}
