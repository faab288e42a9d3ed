/*
 * Draws a mission screen: a full-screen background, a Back button that loads scene 0, and a scroll
 * view of eight mission rows. Each row gets a check mark when its saved PlayerPrefs value reaches
 * its goal. Awake must run before OnGUI. Awake scales every size from a 320-pixel-high design to
 * the real screen height and picks the skin. OnGUI then redraws everything from those scaled
 * values on each GUI event.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable]
public class MissionMenu : MonoBehaviour
{
	public GUISkin guiSkin;

	public GUISkin guiSkin_480x320;

	public Texture checkMark;

	public bool displayLoading;

	public Texture menuTexture;

	/// <summary>
	/// Layout values start in 320-high design units and are converted to pixels once in Awake.
	/// </summary>
	private float buttonsOffsetX;

	private float buttonsOffsetY;

	private float buttonWidth;

	private float buttonHeight;

	/// <summary>
	/// Top-left corner of the Back button, placed by Awake at the bottom-left of the screen.
	/// </summary>
	private float buttonBackX;

	private float buttonBackY;

	private float scrollViewOffsetX;

	private float scrollViewOffsetY;

	private float scrollViewX;

	private float scrollViewY;

	private float scrollViewWidth;

	private float scrollViewHeight;

	private float defaultScreenHeight;

	private GUISkin defaultSkin;

	/// <summary>
	/// Ratio of the real screen height to 320, applied to every layout size; a 480-high screen
	/// gives 1.5.
	/// </summary>
	private float scale;

	/// <summary>
	/// Kept between calls so the scroll offset survives each OnGUI redraw.
	/// </summary>
	public Vector2 scrollPosition;

	public MissionMenu()
	{
		this.buttonsOffsetX = 15.0f;
		this.buttonsOffsetY = 25.0f;
		this.buttonWidth = 120.0f;
		this.buttonHeight = 60.0f;
		this.scrollViewOffsetX = 15.0f;
		this.scrollViewOffsetY = 15.0f;
		this.scrollViewWidth = 400.0f;
		this.scrollViewHeight = 150.0f;
		this.defaultScreenHeight = 320.0f;
		this.scrollPosition = Vector2.zero;
	}

	public virtual void Awake()
	{
		// The int height divided by a float gives a fractional ratio, so 480 / 320 = 1.5 rather
		// than 1.
		this.scale = Screen.height / this.defaultScreenHeight;
		this.buttonWidth *= this.scale;
		this.buttonHeight *= this.scale;
		this.buttonsOffsetX *= this.scale;
		this.buttonsOffsetY *= this.scale;
		this.buttonBackX = this.buttonsOffsetX;
		// The button sits flush with the bottom edge: at 480 high the button height is 60 × 1.5 =
		// 90, so its top is at 390.
		this.buttonBackY = Screen.height - this.buttonHeight;
		this.scrollViewOffsetX = this.buttonsOffsetX;
		this.scrollViewOffsetY *= this.scale;
		this.scrollViewWidth *= this.scale;
		this.scrollViewHeight *= this.scale;
		// Centres the view and then pushes it down by the scaled offset. At 800×480 the width is
		// 600, giving x = 100. The height is 225, giving y = (480 − 225) / 2 + 22.5 = 150.
		this.scrollViewX = (Screen.width - this.scrollViewWidth) / 2.0f;
		this.scrollViewY = (Screen.height - this.scrollViewHeight) / 2.0f + this.scrollViewOffsetY;
		// Screens 320 high or less use the small skin, and anything taller uses guiSkin.
		if (!(Screen.height > this.defaultScreenHeight))
		{
			this.defaultSkin = this.guiSkin_480x320;
		}
		else
		{
			this.defaultSkin = this.guiSkin;
		}
	}

	public virtual void missionScrollBox()
	{
		// Check marks are raised by 3 scaled units relative to their row.
		float checkMarkLift = 3;
		// The content is 250 × scale high against a view 150 × scale high, so the rows scroll
		// vertically. Rects drawn below are relative to the content, not the screen.
		this.scrollPosition = GUI.BeginScrollView(new Rect(this.scrollViewX, this.scrollViewY, this.scrollViewWidth, this.scrollViewHeight), this.scrollPosition, new Rect(0, 0, 350, 250 * this.scale));
		// Distance missions store 1 once done. Kill missions store a running count that is
		// compared with 20 or 40.
		if (PlayerPrefs.GetInt("fly300") == 1)
		{
			// Row n's mark top is (10 + 30n − 3) × scale; for example, row 2 at scale 1.5 gives 67
			// × 1.5 = 100.5.
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		if (PlayerPrefs.GetInt("destroy20Enemies") >= 20)
		{
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale + 30 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		if (PlayerPrefs.GetInt("helicopterCount") >= 40)
		{
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale + 30 * 2 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		if (PlayerPrefs.GetInt("f117Count") >= 40)
		{
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale + 30 * 3 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		if (PlayerPrefs.GetInt("fly750") == 1)
		{
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale + 30 * 4 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		if (PlayerPrefs.GetInt("s37Count") >= 40)
		{
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale + 30 * 5 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		if (PlayerPrefs.GetInt("f17Count") >= 40)
		{
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale + 30 * 6 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		if (PlayerPrefs.GetInt("fly1500") == 1)
		{
			GUI.DrawTexture(new Rect(350 * this.scale, 10 * this.scale + 30 * 7 * this.scale - checkMarkLift * this.scale, 25 * this.scale, 25 * this.scale), this.checkMark, ScaleMode.StretchToFill, true);
		}
		// Labels use the same rows as the marks, 30 scaled units apart and starting at 10.
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale, 350 * this.scale, 30 * this.scale), "01) Fly 300 km.");
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale + 30 * this.scale, 350 * this.scale, 30 * this.scale), "02) Destroy 20 enemies.");
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale + 30 * 2 * this.scale, 350 * this.scale, 30 * this.scale), "03) Destroy 40 Copters.");
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale + 30 * 3 * this.scale, 350 * this.scale, 30 * this.scale), "04) Destroy 40 Hunters.");
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale + 30 * 4 * this.scale, 350 * this.scale, 30 * this.scale), "05) Fly 750 km.");
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale + 30 * 5 * this.scale, 350 * this.scale, 30 * this.scale), "07) Destroy 40 Sky Angles.");
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale + 30 * 6 * this.scale, 350 * this.scale, 30 * this.scale), "08) Destroy 40 Sky Kongs.");
		GUI.Label(new Rect(10 * this.scale, 10 * this.scale + 30 * 7 * this.scale, 350 * this.scale, 30 * this.scale), "09) Fly 1500 km.");
		// Closes the view opened by BeginScrollView; the two calls must stay paired.
		GUI.EndScrollView();
	}

	public virtual void OnGUI()
	{
		// The skin is assigned on every call because GUI.skin only affects the GUI pass in
		// progress.
		GUI.skin = this.defaultSkin;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.menuTexture, ScaleMode.StretchToFill, true);
		// GUI.Button returns true on the click event, and loading build index 0 then leaves this
		// screen.
		if (GUI.Button(new Rect(this.buttonBackX, this.buttonBackY, this.buttonWidth, this.buttonHeight), "Back"))
		{
			Application.LoadLevel(0);
		}
		this.missionScrollBox();
	}

	public virtual void Main()
	{
	}
}
