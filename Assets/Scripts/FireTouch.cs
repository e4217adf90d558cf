/*
 * Spawns missiles from the cannon tip along AimTouch.ANGLE. A shot starts from a new touch on the
 * fire button in the lower screen half, from the Jump button, or from a tap-aimed shot that
 * AimTouch reports as ready. Ammo works as a token bucket refilled one at a time up to MAX_AMMO.
 * Outside alternate mode, each Update passes the count to CannonOverHeatController. A fire attempt
 * that finds no ammo plays the overheat sound. Start caches scene objects and launches one
 * harmless missile so the first real shot does not stall.
 */
using UnityEngine;

public class FireTouch : MonoBehaviour
{
	public Transform missilePrefab;
	public int missileSpeed = 400000;
	/// <summary>
	/// Its x component sets both the spawn distance from the tip and the divisor that turns the
	/// spawn offset into a direction in fire.
	/// </summary>
	public Vector3 missileOffset = new Vector3(-14, 0, 0);
	public Vector3 missileRotationOffset = new Vector3(0, 0, 90);
	public GUITexture guiTxt;
	public GUIText cannonOverheatTitleText;
	public CannonOverHeatController cannonOverheatTitleScript;
	public GUIText cannonOverheatText;
	public CannonOverHeatController cannonOverheatScript;
	public bool on = false;
	public GUITexture fireOff;
	public GUITexture fireOn;
	public GameSound gameSoundScript;
	
	public Transform cannonTipTransform;
	public Transform cannonTransform;
	public Transform cannonOverlayTransform;
	
	public bool mobileVersion;
	
	public bool isTouched = false;
	public float aimX1;
	public float aimX2;
	public int count = 0;
	public int MAX_AMMO = 10;
	public int ammoCount;
	public float lastAmmoIncreaseTime = 0;
	
	public AnimationState fireState;
	public float lastFireTime = 0;
	
	public Vector3 auxV;
	
	public FireTouch ()
	{
		// Field initializers run before this body, so the bucket starts full at 10.
		ammoCount = MAX_AMMO;
	}
	
	public virtual void  Start ()
	{
		GameObject go = GameObject.Find("CannonOverHeating");
		cannonOverheatText = ((GUIText) go.GetComponent(typeof(GUIText)));
		cannonOverheatScript = ((CannonOverHeatController) go.GetComponent(typeof(CannonOverHeatController)));
		
		guiTxt = ((GUITexture) GetComponent(typeof(GUITexture)));
		fireOff = guiTxt;
		fireOn = ((GUITexture) GameObject.Find("FireAreaPressed").GetComponent(typeof(GUITexture)));
		
		go = GameObject.Find("God");
		gameSoundScript = ((GameSound)(go.GetComponent(typeof(GameSound))));
		
		
		cannonTipTransform = GameObject.Find("canhao/canhaoPontaJ1").transform;
		cannonTransform = GameObject.Find("canhao").transform;
		cannonOverlayTransform = GameObject.Find("canhaoOverlay").transform;
		
		mobileVersion = ((Application.platform==RuntimePlatform.Android) || (Application.platform==RuntimePlatform.IPhonePlayer));
		
		
		preInitShot();
		
	}
	
	virtual public void preInitShot()
	{
		// pre-shooting, trigger final shader compilation, to prevent stutter (needs to compile depth here)
		Transform Missile = (Transform) Instantiate(missilePrefab, cannonTipTransform.position + cannonTipTransform.TransformDirection(missileOffset), Quaternion.identity);
		
		Missile.rigidbody.AddForce(cannonTipTransform.right * -10 * missileSpeed);
		Missile.rotation = cannonTipTransform.rotation;
		Missile.Rotate(missileRotationOffset);
		
		MissileController missileScript = (MissileController) Missile.gameObject.GetComponent(typeof(MissileController));
		// The warm-up missile is flagged so it cannot hit anything.
		missileScript.setFake(true); // make it not collidable
		
	}
	
	public virtual void  setFireOn()
	{
		// Button textures are left alone while the score screen is shown.
		if ((Score.isShowingScore() == false) && !(on))
		{
			fireOff.enabled = false;
			fireOn.enabled = true;
			on = true;
		}
		return;
	}
	
	public virtual void  setFireOff()
	{
		if ((Score.isShowingScore() == false) && on)
		{
			fireOff.enabled = true;
			fireOn.enabled = false;
			on = false;
		}
		return;
	}
	
	public virtual void  Update()
	{
		if (Score.isShowingScore())
			return;
		ammoTokenBucket();
		 
		isTouched = false;

		// Only Began fires. Moved only keeps the button pressed, and Ended counts as not touching,
		// so the button releases.
		for (int i = 0; i < Input.touchCount; i++)
		{
			if ((Input.GetTouch(i).phase.Equals(TouchPhase.Began) || Input.GetTouch(i).phase.Equals(TouchPhase.Moved) || Input.GetTouch(i).phase.Equals(TouchPhase.Ended)))
			{
				if (!((Time.timeScale <= 0)))
				{
					// Unlike AimTouch, these bounds span the full texture width.
					aimX1 = ((Screen.width * transform.position.x) - (guiTxt.pixelInset.width * 0.5f));
					aimX2 = aimX1 + (guiTxt.pixelInset.width);
					if (!((Input.GetTouch(i).position.x <= aimX1)))
					{
						if (!((Input.GetTouch(i).position.x >= aimX2)))
						{
							// Only touches in the lower half of the screen count.
							if (!((Input.GetTouch(i).position.y >= (Screen.height * 0.5f))))
							{
								
								if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
								{
									setFireOn();
									fire();
									isTouched = true;
								}
								else if (Input.GetTouch(i).phase.Equals(TouchPhase.Moved))
									isTouched = true;
								
							}
						}
					}
					
				}
				
			}
			// Checked after the last touch, so the button releases only when no finger is on it.
			if (((i == Input.touchCount - 1) && !(isTouched) && on))
				setFireOff();
			
		}
		// A tap-aimed shot fires once the cannon has turned onto it.
		if (AimTouch.shouldFire())
		{
			// didFire runs whether or not fire actually spawned a missile.
			fire();
			AimTouch.didFire();
		}
		if (Input.GetButton("Jump") && Config.IS_ALTERNATE_MODE)
		{
			// count is reset to 0 and then incremented, so holding Jump repeats a shot every 7
			// frames.
			if (count > 6)
			{
				fire();
				setFireOn();
				count = 0;
			}
		}
		else if (!(isTouched))
		{
			setFireOff();
		}
		
		count++;

		// A Jump press fires once in every mode, still subject to the 0.033 s gap in fire.
		if (Input.GetButtonDown("Jump"))
		{
			fire();
			setFireOn();
		}
		else if (!(isTouched))
		{
			setFireOff();
		}
		return;
	}
	
	public virtual void  ammoTokenBucket()
	{
		// The timer restarts even when the bucket is full, so refill time cannot be banked. With a
		// 0.5 s interval, an empty bucket refills in about 5 s.
		if (Time.time - lastAmmoIncreaseTime > DifficultyController.ammoIncreaseItvl)
		{
			if (ammoCount < MAX_AMMO)
				ammoCount++;
			lastAmmoIncreaseTime = Time.time;
		}
		if (!Config.IS_ALTERNATE_MODE)
			cannonOverheatScript.setBuffer(ammoCount);
		return;
	}
	
	virtual public bool hasAmmo()
	{
		// In alternate mode fire never runs dry, and ammoTokenBucket stops updating the overheat
		// display.
		return Config.IS_ALTERNATE_MODE ? true : ammoCount > 0;
	}
	
	virtual public void setHotCannonWarningLevel()
	{
		return;
	}
	
	public virtual bool  fire()
	{
		if (!(hasAmmo()))
		{
			setHotCannonWarningLevel();
			gameSoundScript.playOverheat();
		}
		else
		{
			// A second shot within 0.033 s returns false and spends no ammo.
			if ((Time.time - lastFireTime > 0.033f))
			{
				ammoCount--;
				setHotCannonWarningLevel();
			}
			else
				return false; // prevents missile squeezing
			lastFireTime = Time.time;
			
			// overlays are not precise
			auxV.x = missileOffset.x * Mathf.Sin(Mathf.Deg2Rad*AimTouch.ANGLE);
			auxV.y = -missileOffset.x * Mathf.Cos(Mathf.Deg2Rad*AimTouch.ANGLE);
			auxV.z = 0;
			Transform Missile = (Transform) Instantiate(missilePrefab, cannonTipTransform.position + auxV, Quaternion.identity);
			
			// Dividing by -14 and multiplying by -missileSpeed gives auxV / 14 * missileSpeed, a
			// push away from the tip.
			Missile.rigidbody.AddForce((auxV/missileOffset.x) * -missileSpeed);
			Missile.rotation = cannonTipTransform.rotation;
			Missile.Rotate(missileRotationOffset);
			// The fire animation restarts from 10% at 1.66x speed, so rapid shots each show a
			// recoil.
			if (cannonTransform.animation.isPlaying)
				cannonTransform.animation.Stop();
			fireState = cannonTransform.animation["fire"];
			fireState.speed = 1.66f;
			fireState.normalizedTime = 0.1f;
			cannonTransform.animation.Play("fire", PlayMode.StopAll);
			
			// The overlay recoils only when fewer than 5 shots remain, which is when its overheat
			// tint is visible.
			if (ammoCount < 5)
			{
				if (cannonOverlayTransform.animation.isPlaying)
					cannonOverlayTransform.animation.Stop();
				fireState = cannonOverlayTransform.animation["fire"];
				fireState.speed = 1.66f;
				fireState.normalizedTime = 0.1f;
				cannonOverlayTransform.animation.Play("fire", PlayMode.StopAll);
			}
			Score.shot(Missile);
			return true;
		}
		return false;
	}
	public virtual void  Main ()
	{
	}
}
