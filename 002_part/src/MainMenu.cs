/*
 * Draws an immediate-mode main menu over a full-screen texture, with its layout computed once in
 * Awake from the screen height relative to a 320-pixel reference. Awake scales the button and
 * label sizes, centres the button column and picks the larger skin only for screens taller than
 * 320. OnGUI then draws either the Start Game and Missions buttons or, once Start Game has been
 * pressed, a full-screen loading button while it requests scene index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
    public GUISkin guiSkin;
    public GUISkin guiSkin_480x320;
    public bool displayLoading;
    public Texture menuTexture;
    private float buttonsOffsetX;
    /// <summary>
    /// Never assigned in the constructor, so it starts at 0 and stays 0 after scaling.
    /// </summary>
    private float buttonsOffsetY;
    private float buttonWidth;
    private float buttonHeight;
    private float labelWidth;
    private float labelHeight;
    private float buttonStartGameX;
    private float buttonStartGameY;
    private float buttonMissionsX;
    private float buttonMissionsY;
    private float buttonMoreGamesX;
    private float buttonMoreGamesY;
    private float labelBestTravelX;
    private float labelBestTravelY;
    private float defaultScreenHeight;
    private GUISkin defaultSkin;
    public MainMenu(){
        buttonsOffsetX = 15;
        buttonWidth = 220;
        buttonHeight = 60;
        labelWidth = 300;
        labelHeight = 35;
        labelBestTravelX = 10;
        defaultScreenHeight = 320;
    }
    public virtual void Awake()
    {
        var scale = Screen.height / defaultScreenHeight;
        //Escalamos medidas en funcion de la altura de pantalla
        buttonWidth *= scale;
        buttonHeight *= scale;
        buttonsOffsetX *= scale;
        buttonsOffsetY *= scale;
        //Posicion del boton StartGame centrado en los 2 ejes
        buttonStartGameX = (Screen.width - buttonWidth)/2;
        // The two buttons' combined height is centred vertically: at 640 pixels high the scale is
        // 2 and buttonHeight is 120, so Start Game's y is (640 - 240) / 2 + 0 = 200 and Missions'
        // y is 320.
        buttonStartGameY = (Screen.height - buttonHeight*2)/2 + buttonsOffsetY;
        //Boton misiones esta debajo del boton StartGame
        buttonMissionsX = buttonStartGameX;
        buttonMissionsY = buttonStartGameY + buttonHeight;
        //Boton MoreGames esta debajo del boton misiones
        buttonMoreGamesX = buttonStartGameX;
        buttonMoreGamesY = buttonMissionsY + buttonHeight;
        //Label MaxScore esta en la parte baja
        labelWidth *= scale;
        labelHeight *= scale;
        labelBestTravelY = Screen.height - labelHeight;
        //Skin
        if(Screen.height > defaultScreenHeight){
            // A screen exactly 320 pixels high gets the 480x320 skin, as does any smaller one.
            defaultSkin = guiSkin;
        }else{
            defaultSkin = guiSkin_480x320;
        }
    }
    public virtual void OnGUI()
    {
        GUI.skin = defaultSkin;
        
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuTexture, ScaleMode.StretchToFill, true, 0);
        // Set by the Start Game button, so the loading screen appears from the next OnGUI pass,
        // and LoadLevel(1) is called on each pass while the flag stays set.
        if(displayLoading){
            if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading Game...")){ }
            Application.LoadLevel(1);
        }else{
            if (GUI.Button(new Rect(buttonStartGameX, buttonStartGameY, buttonWidth, buttonHeight), "Start Game")){
                displayLoading = true;
            }
            if (GUI.Button(new Rect(buttonMissionsX, buttonMissionsY, buttonWidth, buttonHeight), "Missions")){
                // Missions goes straight to scene index 2 without showing the loading screen.
                Application.LoadLevel(2);
            }
        }
    }
}
