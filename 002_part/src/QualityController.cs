/*
 * Measures the frame rate in half-second windows and switches between two quality levels. Once the
 * rate has stayed below minimumFrameRate long enough, it turns off hard shadows and the dust
 * storm. Once the rate has stayed acceptable as long, it turns them back on. Start1 disables the
 * component when there is no GUIText to show the rate. sharedInstance exposes the last instance to
 * run Awake, and getExplosionPrefab returns the full-quality prefab.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class QualityController : MonoBehaviour
{
	public GameObject dustStorm;

	public GameObject fullQualityExposionPrefab;

	public GameObject lowQualityExposionPrefab;

	public float updateInterval;

	public Light directionalLight;

	public bool show;

	public int minimumFrameRate;

	public int minimumStandTime;

	public float baseFrameRate;

	/// <summary>
	/// baseFrameRate divided by the measured rate: 30 / 15 gives 2, which is above 1 whenever the
	/// game runs slower than 30.
	/// </summary>
	public float factorFrameRate;

	private float accum;

	private int frames;

	private float timeleft;

	/// <summary>
	/// Consecutive windows with the same ok status; reset when the status flips or the quality
	/// changes.
	/// </summary>
	private int count;

	private bool frameRateIsOk;

	private bool lastFrameRateStatus;

	private float frameRate;

	private bool fullQuality;

	[NonSerialized]
	private static QualityController instance;

	public QualityController()
	{
		this.updateInterval = 0.5f;
		this.show = true;
		this.minimumFrameRate = 27;
		this.minimumStandTime = 5;
		this.baseFrameRate = 30;
		this.fullQuality = true;
	}

	public virtual void Awake()
	{
		QualityController.instance = this;
	}

	public static QualityController sharedInstance()
	{
		return QualityController.instance;
	}

	public virtual void Start1()
	{
		if (!this.GetComponent<GUIText>())
		{
			MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			this.enabled = false;
		}
		else
		{
			this.timeleft = this.updateInterval;
		}
	}

	public virtual GameObject getExplosionPrefab()
	{
		return this.fullQualityExposionPrefab;
	}

	public virtual void Update1()
	{
		this.timeleft -= Time.deltaTime;
		// Sums per-frame rates scaled by timeScale, then averages them per window: 15 frames of
		// 1/30 s each average to 30.
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if (!(this.timeleft > 0))
		{
			this.frameRate = this.accum / this.frames;
			this.factorFrameRate = this.baseFrameRate / this.frameRate;
			if (this.show)
			{
				this.GetComponent<GUIText>().text = RuntimeServices.op_Addition("FrameRate = ", this.frameRate.ToString("f2"));
			}
			this.timeleft = this.updateInterval;
			this.accum = 0;
			this.frames = 0;
			// A rate exactly at the minimum counts as ok.
			this.frameRateIsOk = !(this.frameRate < this.minimumFrameRate);
			if (this.lastFrameRateStatus != this.frameRateIsOk)
			{
				this.count = 0;
				this.lastFrameRateStatus = this.frameRateIsOk;
			}
			else
			{
				this.count++;
			}
			if (this.fullQuality)
			{
				// The count must reach minimumStandTime / updateInterval, which is 5 / 0.5 = 10
				// windows or about five seconds. The drop only happens while shadows are currently
				// Hard.
				if (!this.frameRateIsOk && this.directionalLight.shadows == LightShadows.Hard && !(this.count < this.minimumStandTime / this.updateInterval))
				{
					this.fullQuality = false;
					this.count = 0;
					this.directionalLight.shadows = LightShadows.None;
					this.dustStorm.SetActive(false);
				}
				// At full quality, the upgrade check below is skipped.
				return;
			}
			if (this.frameRateIsOk && this.directionalLight.shadows != LightShadows.Hard && !(this.count < this.minimumStandTime / this.updateInterval))
			{
				this.fullQuality = true;
				this.count = 0;
				this.directionalLight.shadows = LightShadows.Hard;
				this.dustStorm.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
