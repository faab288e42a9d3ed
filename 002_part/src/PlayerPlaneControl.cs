/*
 * Flies the player's plane. Each Update turns joystick, keyboard or mouse input into two clamped
 * steering values. It then banks the visual model, yaws and pitches the transform, and levels the
 * roll when there is no input. If the plane strays too far it is turned back toward the Origem
 * object, and the frame ends with shoot. Other scripts reach the plane through sharedInstance,
 * which is set in Awake, and add pickups with setArmorCount and setMissileCount. UI buttons feed
 * shoot through the missile and machine-gun flags. The static seekerLaunchTime limits launches to
 * one seeker per seekerWaitTime.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class PlayerPlaneControl : MonoBehaviour
{
	public GameObject model;

	/// <summary>
	/// Steering value kept within −0.5..0.5; a positive value lowers the yaw angle.
	/// </summary>
	public float movementLeftRight;

	/// <summary>
	/// Pitch value kept within −1.5..1.5; it returns to 0 whenever no pitch input is held.
	/// </summary>
	public float movementUpDown;

	public float speedRotation;

	public float turnLeftRightSpeed;

	public float moveUpDownSpeed;

	public GameObject bullet;

	public GameObject seeker;

	public float bulletWaitTime;

	public float seekerWaitTime;

	public GameObject[] listOfFighters;

	public float originalZ;

	public HealthScript healthScript;

	public Text armorCountLabel;

	public Text missileCountLabel;

	public int missileCount;

	/// <summary>
	/// Time of the last missile launch, or −1 when a launch is allowed; being static, it is one
	/// cooldown for every instance.
	/// </summary>
	[NonSerialized]
	public static float seekerLaunchTime = -1;

	public bool isMouse;

	public bool isMobile;

	public AudioSource shootaudio;

	public Transform leftGunPos;

	public Transform rightGunPos;

	[NonSerialized]
	public static Transform playerTransform;

	[NonSerialized]
	public static GameObject fighter;

	public Transform[] listMissileSpawnPoint;

	public GUITexture buttonSeekerMissile;

	public GUITexture buttonMachine;

	public float maxDistanceFromOrigem;

	public float movementSpeed;

	private float smoothVelocity;

	private float startShootingTime;

	private int machinegunFingerId;

	private bool missileRequested;

	private bool machineGunHeld;

	/// <summary>
	/// Incremented before use, so with two or more spawn points the first launch uses index 1.
	/// </summary>
	private int missileSpawnPointIndex;

	private float inclinationX;

	private float inclinationZ;

	private float smoothBackToOriginalX;

	private GameObject origem;

	[NonSerialized]
	private static PlayerPlaneControl instance;

	public PlayerPlaneControl()
	{
		this.bulletWaitTime = 0.04f;
		this.seekerWaitTime = 1;
		this.movementSpeed = 0.01f;
	}

	public virtual void Awake()
	{
		// A later instance overwrites this, and sharedInstance returns null until some Awake has
		// run.
		PlayerPlaneControl.instance = this;
	}

	public static PlayerPlaneControl sharedInstance()
	{
		return PlayerPlaneControl.instance;
	}

	public virtual void Start()
	{
		// Requires scene objects named AdController and Origem; GameObject.Find returns null
		// otherwise.
		GameObject.Find("AdController").SendMessage("ShowBanner");
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		this.origem = GameObject.Find("Origem");
		// An unset key reads as 0, and the index must lie within listOfFighters.
		int currentFighter = PlayerPrefs.GetInt("currentFighter");
		PlayerPlaneControl.fighter = this.listOfFighters[currentFighter];
		PlayerPlaneControl.fighter.SetActive(true);
	}

	public virtual void setMissileCount( int missileNumber)
	{
		// Adds rather than sets: pickups pass 5 and a launch passes −1.
		this.missileCount += missileNumber;
		this.missileCountLabel.text = RuntimeServices.op_Addition("Missile: ", this.missileCount);
	}

	public virtual void setArmorCount( int damageCount)
	{
		// Adds and caps at 100, so 80 + 50 gives 100; there is no lower bound here.
		this.healthScript.health = this.healthScript.health + damageCount;
		if (this.healthScript.health > 100)
		{
			this.healthScript.health = 100;
		}
		this.armorCountLabel.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Armor: ", this.healthScript.health), "%");
	}

	public virtual void Update()
	{
		// Refreshed every frame so seekers that target the player follow this transform.
		PlayerPlaneControl.playerTransform = this.transform;
		if (Application.isMobilePlatform)
		{
			// Joystick right lowers the value at movementSpeed per second, mirroring the
			// RightArrow key. A centred stick resets it to 0 at once.
			if (!(CustomJoystick.position.x <= 0))
			{
				this.movementLeftRight -= this.movementSpeed * Time.deltaTime;
				if (!(this.movementLeftRight >= -0.5f))
				{
					this.movementLeftRight = -0.5f;
				}
			}
			else
			{
				if (!(CustomJoystick.position.x >= 0))
				{
					this.movementLeftRight += this.movementSpeed * Time.deltaTime;
					if (!(this.movementLeftRight <= 0.5f))
					{
						this.movementLeftRight = 0.5f;
					}
				}
				else
				{
					this.movementLeftRight = 0;
				}
			}
			if (!(CustomJoystick.position.y <= 0))
			{
				this.movementUpDown += this.movementSpeed * Time.deltaTime;
				if (!(this.movementUpDown <= 1.5f))
				{
					this.movementUpDown = 1.5f;
				}
			}
			else
			{
				if (!(CustomJoystick.position.y >= 0))
				{
					this.movementUpDown -= this.movementSpeed * Time.deltaTime;
					if (!(this.movementUpDown >= -1.5f))
					{
						this.movementUpDown = -1.5f;
					}
				}
				else
				{
					this.movementUpDown = 0;
				}
			}
		}
		else
		{
			if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
			{
				this.movementLeftRight += this.movementSpeed * Time.deltaTime;
				if (!(this.movementLeftRight <= 0.5f))
				{
					this.movementLeftRight = 0.5f;
				}
			}
			else
			{
				if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
				{
					this.movementLeftRight -= this.movementSpeed * Time.deltaTime;
					if (!(this.movementLeftRight >= -0.5f))
					{
						this.movementLeftRight = -0.5f;
					}
				}
				else
				{
					this.movementLeftRight = 0;
				}
			}
			// Rolls the transform only while the value is strictly between the limits, so the roll
			// stops once it is clamped at ±0.5. The mobile branch never reaches this roll.
			if (this.movementLeftRight == 0 || !(this.movementLeftRight <= -0.5f) && !(this.movementLeftRight >= 0.5f))
			{
				this.transform.Rotate(Vector3.forward * this.movementLeftRight * Time.deltaTime * this.speedRotation);
			}
			if (Input.GetKey(KeyCode.UpArrow))
			{
				this.movementUpDown += this.movementSpeed * Time.deltaTime;
				if (!(this.movementUpDown <= 1.5f))
				{
					this.movementUpDown = 1.5f;
				}
			}
			else
			{
				if (Input.GetKey(KeyCode.DownArrow))
				{
					this.movementUpDown -= this.movementSpeed * Time.deltaTime;
					if (!(this.movementUpDown >= -1.5f))
					{
						this.movementUpDown = -1.5f;
					}
				}
				else
				{
					this.movementUpDown = 0;
				}
			}
			if (this.isMouse)
			{
				// The cursor position replaces the key result: the left edge gives −0.5, the
				// centre 0 and the right edge 0.5.
				this.movementLeftRight = Input.mousePosition.x / Screen.width - 0.5f;
			}
			if (this.isMobile)
			{
				this.isMouse = false;
			}
		}
		// Eases the model's quaternion z component toward the steering value plus ±0.015 of random
		// jitter, over roughly 0.2 seconds.
		float modelRollZ = Mathf.SmoothDampAngle(this.model.transform.localRotation.z, this.movementLeftRight + UnityEngine.Random.Range(-0.015f, 0.015f), ref this.smoothVelocity, 0.2f);
		this.model.transform.localRotation = new Quaternion(this.model.transform.localRotation.x, this.model.transform.localRotation.y, modelRollZ, this.model.transform.localRotation.w);
		if (this.movementLeftRight != 0)
		{
			// The yaw changes by turnLeftRightSpeed × value degrees per second; at a speed of 60
			// and a value of 0.5, y drops 30 degrees per second.
			float yaw = this.transform.rotation.eulerAngles.y - this.turnLeftRightSpeed * this.movementLeftRight * Time.deltaTime;
			Quaternion quaternion = this.transform.rotation;
			Vector3 eulerAngles = quaternion.eulerAngles;
			eulerAngles.y = yaw;
			quaternion.eulerAngles = eulerAngles;
			this.transform.rotation = quaternion;
		}
		if (this.movementUpDown != 0)
		{
			this.transform.Rotate(this.moveUpDownSpeed * this.movementUpDown * Time.deltaTime, 0, 0);
		}
		// With no input, an iTween brings the roll to 0 over 0.2 s. Any input stops that tween so
		// it does not fight the steering.
		if (this.movementLeftRight == 0 && this.movementUpDown == 0)
		{
			if (this.transform.rotation.eulerAngles.z != 0)
			{
				Hash rotateArgs = new Hash();
				rotateArgs.Add("z", 0);
				rotateArgs.Add("time", 0.2f);
				rotateArgs.Add("easetype", iTween.EaseType.linear);
				iTween.RotateTo(this.gameObject, rotateArgs);
			}
		}
		else
		{
			iTween.Stop(this.gameObject);
		}
		// Beyond maxDistanceFromOrigem the plane is snapped to face Origem each frame until it is
		// back in range.
		if (!(Vector3.Distance(this.transform.position, this.origem.transform.position) <= this.maxDistanceFromOrigem))
		{
			this.transform.LookAt(this.origem.transform);
		}
		this.shoot();
	}

	public virtual void OnButtonMissileClicked()
	{
		this.missileRequested = true;
	}

	public virtual void OnButtonMachineGunDown()
	{
		this.machineGunHeld = true;
	}

	public virtual void OnButtonMachineGunUp()
	{
		this.machineGunHeld = false;
	}

	public virtual void shoot()
	{
		// Fires a bullet from each gun at most once per bulletWaitTime, which at 0.04 s is about
		// 25 pairs a second. Releasing the trigger pauses the sound.
		if (Input.GetKey(KeyCode.Space) || this.machineGunHeld)
		{
			float sinceLastVolley = Time.time - this.startShootingTime;
			if (!(this.bulletWaitTime >= sinceLastVolley))
			{
				if (!this.shootaudio.isPlaying)
				{
					this.shootaudio.Play();
				}
				this.startShootingTime = Time.time;
				UnityEngine.Object.Instantiate(this.bullet, this.leftGunPos.position, this.transform.rotation);
				UnityEngine.Object.Instantiate(this.bullet, this.rightGunPos.position, this.transform.rotation);
			}
		}
		else
		{
			this.shootaudio.Pause();
		}
		if (Input.GetKey(KeyCode.W) || this.missileRequested)
		{
			if (this.missileCount > 0)
			{
				// During the cooldown, a button request stays pending in missileRequested and
				// fires once the cooldown clears; the W key must be held instead.
				if (PlayerPlaneControl.seekerLaunchTime == -1)
				{
					this.missileRequested = false;
					this.missileSpawnPointIndex++;
					if (this.missileSpawnPointIndex >= this.listMissileSpawnPoint.Length)
					{
						this.missileSpawnPointIndex = 0;
					}
					UnityEngine.Object.Instantiate(this.seeker, this.listMissileSpawnPoint[this.missileSpawnPointIndex].position, this.transform.rotation);
					PlayerPlaneControl.seekerLaunchTime = Time.time;
					this.setMissileCount(-1);
				}
			}
		}
		// Returns early when no launch is being timed.
		if (PlayerPlaneControl.seekerLaunchTime <= 0)
		{
			return;
		}
		// The cooldown clears on the first frame more than seekerWaitTime after launch; a launch
		// at 10.0 with a wait of 1 clears just after 11.0.
		if (!(Time.time - PlayerPlaneControl.seekerLaunchTime <= this.seekerWaitTime))
		{
			PlayerPlaneControl.seekerLaunchTime = -1;
		}
	}

	public virtual void Main()
	{
	}
}
