/*
 * Shows the fighter's speed as text each frame, scaling fighterController.speed by the maximum
 * speed stored for the fighter index saved in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class Speedometer : MonoBehaviour
{
    public FighterController fighterController;
    public TextMesh textMesh;
    public float[] listOfMaxSpeed;
    private int fighterIndex;

    public virtual void Start()
    {
        this.fighterIndex = PlayerPrefs.GetInt("currentFighter");
    }

    public virtual void Update()
    {
        // For example, a maximum of 300 and a speed of 5 give 300 * 5 / 10 = 150, truncated to an
        // int and shown as "Speed: 150 km/h".
        int speed = (int)((this.listOfMaxSpeed[this.fighterIndex] * this.fighterController.speed) / 10.0f);
        this.textMesh.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Speed: ", speed), " km/h");
    }

    public virtual void Main()
    {
    }
}
