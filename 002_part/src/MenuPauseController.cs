/*
 * Pauses and resumes gameplay through a 3D pause menu whose buttons are hit-tested by raycasts
 * from a dedicated camera. show acts as a toggle. If time is running, it hides the in-game canvas,
 * pauses audio, reveals the buttons and background and sets timeScale to 0; if already paused, it
 * calls hide, which reverses those steps. While the menu is visible, Update forwards the first new
 * touch or a mouse press to processTouchPoint, which resumes, reloads the current scene or loads
 * MainMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuPauseController : MonoBehaviour
{
    public Camera cameraMenuPause;
    public Transform buttonResume;
    public Transform buttonRestart;
    public Transform buttonMainMenu;
    public GameObject background;
    public GameObject loading;
    public GameObject canvas;
    private RaycastHit raycastHit;
    private Ray ray;
    private float buttonsOffsetY;
    private float buttonWidth;
    private float buttonHeight;
    private float labelWidth;
    private float labelHeight;
    private int buttonStartGameX;
    private int buttonStartGameY;
    private int buttonMainMenuX;
    private int buttonMainMenuY;
    private int labelBestTravelX;
    private int labelBestTravelY;
    private float defaultScreenHeight;
    private float scale;
    private bool visible;
    public MenuPauseController(){
        buttonsOffsetY = 10;
        buttonWidth = 340;
        buttonHeight = 60;
        labelWidth = 300;
        labelHeight = 30;
        labelBestTravelX = 10;
        defaultScreenHeight = 320;
    }
    public virtual void Awake()
    {
        scale = Screen.height / defaultScreenHeight;
        //Escalamos medidas en funcion de la altura de pantalla
        buttonWidth *= scale * 1.4f;
        buttonHeight *= scale * 1.4f;
        buttonsOffsetY *= scale;
        //Posicion del boton StartGame centrado en los 2 ejes
        buttonStartGameX = (int)((Screen.width - buttonWidth)/2);
        // Centres three button heights vertically plus the scaled offset: at 640 high, y = (640 -
        // 504) / 2 + 20 = 88, and the main-menu row then sits two heights lower, at 424.
        buttonStartGameY = (int)((Screen.height - buttonHeight*3)/2 + buttonsOffsetY);
        //Boton mainMenu esta debajo del boton StartGame
        buttonMainMenuX = buttonStartGameX;
        buttonMainMenuY = (int)(buttonStartGameY + buttonHeight*2);
    }
    public virtual void show()
    {
        this.show(false);
    }
    public virtual void show(bool isDead)
    {
        // A timeScale of 0 serves as the paused flag, so a second call to show while paused hides
        // the menu instead.
        if (Time.timeScale != 0)
        {
            canvas.SetActive(false);
            AudioListener.pause = true;
            if(!isDead){
                buttonResume.gameObject.SetActive(true);
                buttonRestart.gameObject.SetActive(true);
                buttonMainMenu.gameObject.SetActive(true);
            }else{
                // In the death case Restart is moved onto Resume's world position and keeps that
                // position until the scene is loaded again.
                buttonRestart.transform.position = buttonResume.transform.position;
                buttonResume.gameObject.SetActive(false);
                buttonRestart.gameObject.SetActive(true);
                buttonMainMenu.gameObject.SetActive(true);
            }
            background.SetActive(true);
            visible = true;
            Time.timeScale = 0;
        }
        else
            hide();
    }
    public virtual void hide()
    {
        canvas.SetActive(true);
        Time.timeScale = 1;
        AudioListener.pause = false;
        buttonResume.gameObject.SetActive(false);
        buttonRestart.gameObject.SetActive(false);
        buttonMainMenu.gameObject.SetActive(false);
        background.SetActive(false);
        visible = false;
    }

    public virtual void processTouchPoint(Vector2 touchPoint)
    {
        ray = cameraMenuPause.ScreenPointToRay(touchPoint);
        if(Physics.Raycast(ray.origin, ray.direction * 10, out raycastHit)){
            if(raycastHit.transform == buttonResume){
                hide();
            }else if(raycastHit.transform == buttonRestart){
                // timeScale and the audio pause are global settings that loading a scene does not
                // reset, so both are restored before the reload.
                Time.timeScale = 1;
                AudioListener.pause = false;
                buttonResume.gameObject.SetActive(false);
                buttonRestart.gameObject.SetActive(false);
                buttonMainMenu.gameObject.SetActive(false);
                loading.SetActive(true);
                // Restarting reloads the current scene by its name.
                Application.LoadLevel(Application.loadedLevelName);
            }else if(raycastHit.transform == buttonMainMenu){
                Time.timeScale = 1;
                AudioListener.pause = false;
                buttonResume.gameObject.SetActive(false);
                buttonRestart.gameObject.SetActive(false);
                buttonMainMenu.gameObject.SetActive(false);
                loading.SetActive(true);
                Application.LoadLevel("MainMenu");
            }
        }
    }
    public virtual void Update()
    {
        // Only a touch in its Began phase is handled, and the loop stops after the first one it
        // finds.
        if (visible){
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.BB10Player)
            {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    processTouchPoint(touch.position);
                    break;
                }
            }
            }else if (Input.GetMouseButtonDown(0)){
                processTouchPoint(Input.mousePosition);
            }
        }
    }
}
