/*
 * Checks the player's HealthScript ten times a second and shows its armor percentage. When health
 * reaches zero, it hides the reticle, the flight instruments and the camera follow. Three seconds
 * later it swaps the HUD for the pause menu.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HealthDisplay : MonoBehaviour
{
    public GameObject cameraHUD, canvas;
    public MenuPauseController menuPauseController;
    public GameObject aguler, altimeter, panelHUD, playerPlaneObject;
    public HealthScript health;
    public bool displayRestart;
    public Text text3dHealth;
    public SmoothFollow3D smoothFollow3D;
    public Transform joystick;

    public virtual void Start()
    {
        displayRestart = false;
        Time.timeScale = 1;
        if(playerPlaneObject == null) playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
        health = playerPlaneObject.GetComponent("HealthScript") as HealthScript;
        // The lowercase update method is called by name every 0.1 seconds, starting at once,
        // separately from Unity's per-frame Update.
        InvokeRepeating("update", 0,0.1f);
    }

    public virtual void update()
    {
        if (health.health <= 0)
        {
            ReticleController.sharedInstance().deactivate();
            aguler.SetActive(false);
            altimeter.SetActive(false);
            smoothFollow3D.enabled = false;
            text3dHealth.text = "ARMOR: 0%";
            // The IsInvoking check stops later polls from queuing a second delayed menu call while
            // one is already pending.
            if (!IsInvoking("showDeadMenu")) Invoke("showDeadMenu", 3);
        }
        else text3dHealth.text = "ARMOR: "+health.health+"%";
    }

    public virtual void showDeadMenu()
    {
        var obj = GameObject.Find("AdController");
        obj.SendMessage("ShowInterstitial");
        displayRestart = true;
        cameraHUD.SetActive(false);
        menuPauseController.show(true);
        joystick.gameObject.SetActive(false);
        Vector3 pos = panelHUD.transform.position;
        // Moving the panel to x = 9999 shifts it far aside without deactivating it.
        pos.x = 9999;
        panelHUD.transform.position = pos;
        canvas.SetActive(false);
    }
}
