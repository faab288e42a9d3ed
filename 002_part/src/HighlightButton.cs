/*
 * Pulses a material between grey 0.8 and white in steps of 0.01 per frame, reversing direction at
 * either bound; it reads only the red channel and writes that value to all three.
 */
using System;
using UnityEngine;

[Serializable]
public class HighlightButton : MonoBehaviour
{
    public Material buttonMaterial;
    private float colorVariation;
    public HighlightButton(){
        colorVariation = 0.01f;
    }
    public virtual void Update()
    {
        var color = buttonMaterial.color.r + colorVariation;
        if(color >= 1){
            colorVariation = -0.01f;
            color = 1;
        }else if(color <= 0.8f){
            colorVariation = 0.01f;
            color = 0.8f;
        }
        buttonMaterial.color = new Color(color, color, color);
    }
}
