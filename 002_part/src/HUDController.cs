/*
 * Positions a HUD background texture once on wake. On screens taller than the 320-pixel reference
 * it widens the inset to 350, then scales its x offset by the height ratio and sets its y to the
 * screen height minus its own height.
 */
using System;
using UnityEngine;

[Serializable]
public class HUDController : MonoBehaviour
{
    public GUITexture backbroundHUD;
    private float defaultScreenHeight;
    public HUDController(){
        defaultScreenHeight = 320;
    }
    public virtual void Awake()
    {
        var scale = Screen.height / defaultScreenHeight;
        if(Screen.height > defaultScreenHeight){
            var backgroundWidth = 350;
            var rect = backbroundHUD.pixelInset;
            rect.width = backgroundWidth;
            backbroundHUD.pixelInset = rect;
        }
        // Screen.height is an int divided by a float field, so the ratio keeps its fraction: at
        // 640 pixels high the scale is 2, and an inset x of 10 becomes 20.
        var posX = backbroundHUD.pixelInset.x * scale;
        var insetX = backbroundHUD.pixelInset;
        insetX.x = posX;
        backbroundHUD.pixelInset = insetX;
        
        //Move Window to HUD position
  
        var posY = Screen.height - backbroundHUD.pixelInset.height;
        var insetY = backbroundHUD.pixelInset;
        insetY.y = posY;
        backbroundHUD.pixelInset = insetY;
    }
    public virtual void Update()
    {
        
    }
}
