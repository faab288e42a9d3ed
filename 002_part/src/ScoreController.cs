/*
 * Holds this session's XP, shows it on a label and keeps the highest total ever reached in
 * PlayerPrefs. saveScore runs the achievement check once per instance.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class ScoreController : MonoBehaviour
{
	public Text labelXPCount;

	[NonSerialized]
	private static ScoreController instance;

	private int xpCount;

	private bool scoreSaved;

	public virtual void Awake()
	{
		ScoreController.instance = this;
	}

	public static ScoreController sharedInstance()
	{
		return ScoreController.instance;
	}

	public virtual void Start()
	{
	}

	public virtual void checkAchievements()
	{
		int count = PlayerPrefs.GetInt("helicopterCount");
		if (count >= 40)
		{
		}
		count = PlayerPrefs.GetInt("f117Count");
		if (count >= 40)
		{
		}
		count = PlayerPrefs.GetInt("s37Count");
		if (count >= 40)
		{
		}
		count = PlayerPrefs.GetInt("f17Count");
		if (count >= 40)
		{
		}
	}

	public virtual void saveScore()
	{
		// The flag makes every call after the first do nothing.
		if (!this.scoreSaved)
		{
			this.scoreSaved = true;
			this.checkAchievements();
		}
	}

	public virtual void setXP( int newXP)
	{
		this.xpCount += newXP;
		this.labelXPCount.text = RuntimeServices.op_Addition("XP: ", this.xpCount);
		int bestXpCount = PlayerPrefs.GetInt("bestXpCount");
		// The best score is saved as soon as the running total passes it: with a saved best of
		// 120, reaching 130 writes 130 immediately.
		if (this.xpCount > bestXpCount)
		{
			PlayerPrefs.SetInt("bestXpCount", this.xpCount);
		}
	}

	public virtual void Main()
	{
	}
}
