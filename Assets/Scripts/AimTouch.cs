/*
 * Turns touch, axis and mouse input into one shared cannon angle, ANGLE, in degrees and kept
 * within ±66. On mobile, a stick area under the button steers ANGLE, and taps in the top quarter
 * of the screen set targetANGLE and pendingShot. rotateCannonWithPendingShot then eases ANGLE onto
 * that target, and FireTouch polls shouldFire and calls didFire to take the next queued tap. On
 * desktop, ANGLE points straight at the mouse. Start must run before Update, because it caches the
 * textures, the screen point of the cannon and the scroll sensitivity.
 */
using UnityEngine;

public class AimTouch : MonoBehaviour
{
	/// <summary>
	/// Screen-space x span of the stick's travel. It is rebuilt from the button texture for each
	/// touch, and setStickPosition clamps the knob into it.
	/// </summary>
	[System.NonSerializedAttribute]public static float aimX1 = -35f;
	[System.NonSerializedAttribute]public static float aimX2 = -17.5f;
	[System.NonSerializedAttribute]public static float aimY1 = 5f;
	[System.NonSerializedAttribute]public static float aimY2 = 25f;
	[System.NonSerializedAttribute]public static int MAX_ANGLE = 66;
	[System.NonSerializedAttribute]public static int MIN_ANGLE = -66;
	/// <summary>
	/// Shared aim angle, read by CannonRoller for rotation and by FireTouch for missile direction.
	/// Each writer either clamps it to MIN_ANGLE..MAX_ANGLE or eases it toward a value already
	/// clamped.
	/// </summary>
	[System.NonSerializedAttribute]public static float ANGLE;
	public Ray ray;
	public Vector3 touchPoint;
	[System.NonSerializedAttribute]public static float AIM_X;
	[System.NonSerializedAttribute]public static bool INCREMENTAL_CONTROL;
	public float incSpeed;
	public GUITexture guiTxt;
	public bool on;
	public GUITexture joyOff;
	public GUITexture joyOffReal;
	public GUITexture joyOn;
	public GUITexture joyStick;
	public GUITexture fire;
	public GUITexture fireOn;
	public GameObject stickObj;
	public float joyCenterXFraction;
	public float joyCenterYFraction;
	public bool isScrolling = false;
	public GameObject cannon;
	public Vector3 cannonCenter;
	public float scrollSensitivity;
	public bool mobileVersion;
	public bool isTouched = false;
	public float angleTmp;
	public float xbound1;
	public float xbound2;
	public float offsetHelp;
	public int lastAimX;
	public int lastAimXTime = 0;
	/// <summary>
	/// FIFO of clamped angles from taps that end while a shot is still pending. didFire takes them
	/// from the front.
	/// </summary>
	[System.NonSerializedAttribute]public static UnityScript.Lang.Array queuedTANGLES = new UnityScript.Lang.Array();
	[System.NonSerializedAttribute]public static bool pendingShot = false;
	[System.NonSerializedAttribute]public static float targetANGLE = 0;
	[System.NonSerializedAttribute]public static float initialANGLE;
	[System.NonSerializedAttribute]public static object initSwipePoint = null;
	public float ptrXOffset = 0;
	public float ptrYOffset = 0;
	public float joyAngle;
	public Vector3 pos;
	
	public AimTouch ()
	{
		// 12 * 66 = 792 degrees per second, so in incremental mode a held stick sweeps the full
		// 132-degree range in about 0.17 s.
		incSpeed = (12 * MAX_ANGLE);
		return;
	}
	
	public virtual void  Start ()
	{
		guiTxt = ((GUITexture)(GetComponent(typeof(GUITexture))));
		joyOff = guiTxt;
		joyOffReal = ((GUITexture)(GameObject.Find("JoyArea").GetComponent(typeof(GUITexture))));
		joyOn = ((GUITexture)(GameObject.Find("JoyAreaPressed").GetComponent(typeof(GUITexture))));
		GameObject joyStickObject = GameObject.Find("JoyStick");
		joyStick = ((GUITexture)(joyStickObject.GetComponent(typeof(GUITexture))));
		joyCenterXFraction = joyStickObject.transform.position.x;
		joyCenterYFraction = joyStickObject.transform.position.y;
		stickObj = GameObject.Find("JoyStick");
		fire = ((GUITexture)(GameObject.Find("FireArea").GetComponent(typeof(GUITexture))));
		fireOn = ((GUITexture)(GameObject.Find("FireAreaPressed").GetComponent(typeof(GUITexture))));
		mobileVersion = ((Application.platform==RuntimePlatform.Android) || (Application.platform==RuntimePlatform.IPhonePlayer));
		cannon = GameObject.Find("canhao");
		// Captured once, 5 units above the cannon. Later camera or screen-size changes do not move
		// this origin for tap and mouse aiming.
		cannonCenter = Camera.main.WorldToScreenPoint(cannon.transform.position + new Vector3(0, 5, 0));
		float width = Screen.width;
		float height = Screen.height;
		// A 1024x768 screen (1.33) gets 1.1, and 1920x1080 (1.78) gets 0.94. The value divides the
		// stick span in non-incremental mode, so a larger value needs a longer finger travel for
		// the same angle.
		if (width / height < 1.55f)
		{
			scrollSensitivity = 1.1f;
		}
		else
		{
			scrollSensitivity = 0.94f;
		}
		return;
	}
	
	public virtual void  OnMouseDown ()
	{
		return;
	}
	
	public virtual void  OnMouseUp ()
	{
		return;
	}
	
	
	public virtual void  OnMouseDrag ()
	{
		return;
	}
	
	
	
	/// <summary>
	/// Guarded by on, so the textures are swapped only when the state changes, not on every frame a
	/// touch is held.
	/// </summary>
	public virtual void  setJoyOn ()
	{
		if (!(on))
		{
			joyOff.enabled = false;
			joyOn.enabled = true;
			on = true;
		}
	}
	
	
	public virtual void  setJoyOff ()
	{
		if (on)
		{
			joyOff.enabled = true;
			joyOn.enabled = false;
			on = false;
		}
	}
	
	
	/// <summary>
	/// Called every desktop frame, so the touch controls stay hidden even if something re-enables
	/// them.
	/// </summary>
	public virtual void  hideAllControlsIfNeeded ()
	{
		if(joyOff.enabled) joyOff.enabled = false;
		if(joyOffReal.enabled) joyOffReal.enabled = false;
		if(joyOn.enabled) joyOn.enabled = false;
		
		if(joyStick.enabled) joyStick.enabled = false;
		
		if(fire.enabled) fire.enabled = false;
		if(fireOn.enabled) fireOn.enabled = false;
	}
	
	public virtual void  Update ()
	{
		// Input is ignored while the score screen is up or the game is paused, which freezes
		// ANGLE.
		if ((!(Score.isShowingScore()) && (Time.timeScale != 0)))
		{
			if(mobileVersion)
			{
				detectAimByTouch();
				detectFireAimedByTouch();
				// Runs after stick handling, so a pending tap target overrides stick input in the
				// same frame.
				if (pendingShot)
					rotateCannonWithPendingShot();
			}
			else
			{
				detectAimByLooseMouse();
				hideAllControlsIfNeeded();
			}
		}
		
		return;
	}
	
	public virtual void  detectAimByTouch ()
	{
		isTouched = false;
		for (int i = 0; i < Input.touchCount; i++)
		{
			// xbound is the full texture width centred at transform.x times the screen width,
			// while the aim span is only its middle 30%, shifted right by half its own width.
			// Example: on a 1000 px screen with x = 0.5 and a 200 px texture, the aim span is
			// 470..530 before the shift and 500..560 after it.
			xbound1 = ((Screen.width * transform.position.x) - (guiTxt.pixelInset.width * 0.5f));
			xbound2 = xbound1 + guiTxt.pixelInset.width;
			aimX1 = ((Screen.width * transform.position.x) - (guiTxt.pixelInset.width * 0.15f));
			aimX2 = aimX1 + (guiTxt.pixelInset.width * 0.3f);
			
			offsetHelp = (aimX2 - aimX1)*0.5f;
			aimX1 += offsetHelp;
			aimX2 += offsetHelp;
			if (!((Input.GetTouch(i).position.x <= xbound1)))
			{
				if (!((Input.GetTouch(i).position.x >= xbound2)))
				{
					// Accepts only touches less than half a screen height above the button's
					// anchor height.
					if (!((((Input.GetTouch(i).position.y - (Screen.height * transform.position.y))) >= (Screen.height * 0.5f))))
					{
						// A touch's first frame does not move the angle. It only presses the
						// stick.
						if (!(Input.GetTouch(i).phase.Equals(TouchPhase.Began)))
						{
							if (INCREMENTAL_CONTROL)
							{
								joyAngle = -(AimTouch.MIN_ANGLE + (((AimTouch.MAX_ANGLE - AimTouch.MIN_ANGLE) * (((Input.GetTouch(i).position.x + offsetHelp) - aimX1))) / ((aimX2 - aimX1))));
								// Only the sign of joyAngle is used, so the turn rate is constant.
								// With the example span, a touch left of x = 500 raises ANGLE and
								// a touch right of it lowers ANGLE.
								ANGLE = Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, (ANGLE + ((Mathf.Sign(joyAngle) * incSpeed) * Time.deltaTime))));
							}
							else
							{
								// With sensitivity 1 and the example span, x = 470 gives 66, x =
								// 500 gives 0 and x = 530 gives -66. With 1.1, x = 500 gives 6,
								// because the span is stretched.
								angleTmp = Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, -((AimTouch.MIN_ANGLE) + (((AimTouch.MAX_ANGLE - AimTouch.MIN_ANGLE) * (((Input.GetTouch(i).position.x + offsetHelp) - aimX1))) / (scrollSensitivity * ((aimX2 - aimX1)))))));
								
								// Eases rather than jumps. At 60 fps it closes about a sixth of
								// the remaining gap each frame.
								ANGLE = Mathf.Lerp(ANGLE, angleTmp, 10 * Time.deltaTime);
							}
						}
						lastAimX = (int)(Input.GetTouch(i).position.x);
						lastAimXTime = (int)Time.time;
						// offsetHelp is added again here so the knob lines up with the shifted aim
						// span.
						setStickPosition(Input.GetTouch(i).position.x+offsetHelp, Input.GetTouch(i).position.y);
						
						isTouched = true;
						
						if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
							setJoyOn();
						else if(Input.GetTouch(i).phase.Equals(TouchPhase.Ended))
						{
							setJoyOff();
							resetStick();
						}
					}
				}
			}
			// Runs after the last touch, so the stick is released only when no finger is on it.
			if (((i == Input.touchCount - 1) && !(isTouched) && on))
			{
				setJoyOff();
				resetStick();
			}
		}
		// Axis input turns at 0.2 * incSpeed, about 158 degrees per second at full tilt. It is
		// negated so that right lowers ANGLE, as a touch on the right does.
		if (!((Mathf.Abs(Input.GetAxis("Horizontal")) <= 0)))
		{
			ANGLE = Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, (ANGLE + ((((-(Input.GetAxis("Horizontal"))) * 0.2f) * incSpeed) * Time.deltaTime))));
			setJoyOn();
			isScrolling = true;
		}
		else
		{
			if(!(Mathf.Abs(Input.GetAxis("Horizontal"))>0)) 
				isScrolling = false;
			// With no axis input and no finger on the stick, the stick is released every frame.
			if (!(isTouched)) 
			{
				setJoyOff();
				resetStick();
			}
		}
		return;
	}
	
	/// <summary>
	/// Called by FireTouch after a tap-aimed shot. It starts the next queued angle, or clears
	/// pendingShot when the queue is empty.
	/// </summary>
	public static  void  didFire ()
	{
		if (queuedTANGLES.length > 0)
		{
			targetANGLE = System.Convert.ToSingle(queuedTANGLES[0]);
			initialANGLE = ANGLE;
			queuedTANGLES.RemoveAt(0);
			pendingShot = true;
		}
		else
		{
			pendingShot = false;
		}
		return;
	}
	
	/// <summary>
	/// Exact float equality can hold because rotateCannonWithPendingShot snaps ANGLE onto
	/// targetANGLE once they are within 6 degrees.
	/// </summary>
	public static  bool shouldFire ()
	{
		return pendingShot && ANGLE == targetANGLE;
	}
	
	public virtual void  rotateCannonWithPendingShot ()
	{
		// At 60 fps a 60-degree turn moves about 9 degrees in the first frame. The snap below ends
		// the slow tail of the Lerp.
		ANGLE = Mathf.Lerp(ANGLE, targetANGLE, 9.2f*Time.deltaTime);
		if (Mathf.Abs(ANGLE - targetANGLE) < 6)
			ANGLE = targetANGLE;
		return;
	}
	
	public virtual void  detectFireAimedByTouch ()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			// Tap zone is the middle half of the screen width and its top quarter. Stationary
			// touches are skipped, so a finger held still does not update the target.
			if ((Input.GetTouch(i).phase.Equals(TouchPhase.Began) || Input.GetTouch(i).phase.Equals(TouchPhase.Moved) || Input.GetTouch(i).phase.Equals(TouchPhase.Ended)) && !((Input.GetTouch(i).position.x < (Screen.width * 0.25f)) || !((Input.GetTouch(i).position.x <= (Screen.width * 0.75f)))) && (Input.GetTouch(i).position.y > (Screen.height * 0.75f)))
			{
				ptrXOffset = Input.GetTouch(i).position.x - cannonCenter.x;
				ptrYOffset = Input.GetTouch(i).position.y - cannonCenter.y;
				if (!(pendingShot))
				{
					
					if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
						initialANGLE = ANGLE;
					// atan2(dx, dy) measures from straight up. A tap at dx = 100, dy = 100 gives
					// -45, and taps further to the side clamp at ±66.
					targetANGLE = Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, -(Mathf.Atan2(ptrXOffset, ptrYOffset) * Mathf.Rad2Deg)));
					// While the finger moves, the target follows it. The shot is committed only
					// when the finger lifts.
					if (Input.GetTouch(i).phase.Equals(TouchPhase.Ended))
						pendingShot = true;
					
				}
				else
				{
					
					// A tap that ends during a pending shot is queued instead of replacing the
					// current target.
					if(Input.GetTouch(i).phase.Equals(TouchPhase.Ended))
						queuedTANGLES.Push(Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, -(Mathf.Atan2(ptrXOffset, ptrYOffset) * Mathf.Rad2Deg))));
				}
			}
		}
		return;
	}
	
	/// <summary>
	/// Sets ANGLE directly with no easing, using the same upward-zero, right-negative mapping as
	/// tap aiming.
	/// </summary>
	public virtual void  detectAimByLooseMouse ()
	{
		if ((Input.mousePosition != null))
		{
			
			ptrXOffset = Input.mousePosition.x - cannonCenter.x;
			ptrYOffset = Input.mousePosition.y - cannonCenter.y;
			ANGLE = Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, -(Mathf.Atan2(ptrXOffset, ptrYOffset) * Mathf.Rad2Deg)));
		}
		return;
	}
	
	/// <summary>
	/// Maps mouse x across a 40% span centred on the button, without the half-span shift used for
	/// touches.
	/// </summary>
	public virtual void  detectAimByPointer ()
	{
		if ((Input.mousePosition != null))
		{
			aimX1 = ((Screen.width * transform.position.x) - (guiTxt.pixelInset.width * 0.2f));
			aimX2 = aimX1 + (guiTxt.pixelInset.width * 0.4f);
			if (INCREMENTAL_CONTROL)
			{
				joyAngle = -(AimTouch.MIN_ANGLE + (((AimTouch.MAX_ANGLE - AimTouch.MIN_ANGLE) * ((Input.mousePosition.x - aimX1))) / ((aimX2 - aimX1))));
				ANGLE = Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, (ANGLE + ((Mathf.Sign(joyAngle) * incSpeed) * Time.deltaTime))));
			}
			else
			{
				ANGLE = Mathf.Max(AimTouch.MIN_ANGLE, Mathf.Min(AimTouch.MAX_ANGLE, -((AimTouch.MIN_ANGLE) + (((AimTouch.MAX_ANGLE - AimTouch.MIN_ANGLE) * ((Input.mousePosition.x - aimX1))) / ((aimX2 - aimX1))))));
			}
			setStickPosition(Input.mousePosition.x, Input.mousePosition.y);
		}
		return;
	}
	
	/// <summary>
	/// pixelInset.x is relative to the stick's anchor. Clamping to the span and subtracting its
	/// midpoint keeps the knob within ±half-span. Example: span 500..560 with x = 600 gives px =
	/// -w/2 + 30.
	/// </summary>
	public virtual void  setStickPosition(float xPos, float yPos)
	{
		float w = stickObj.guiTexture.pixelInset.width;
		float px = -w / 2 + (Mathf.Min(aimX2,Mathf.Max(xPos, aimX1))-(aimX2+aimX1)/2);
		var pos = stickObj.guiTexture.pixelInset;
		pos.x = px;
		stickObj.guiTexture.pixelInset = pos;
	}
	
	/// <summary>
	/// Puts the knob back at the centre, which matches setStickPosition at the span midpoint.
	/// </summary>
	public virtual void  resetStick()
	{
		float w = stickObj.guiTexture.pixelInset.width;
		float px = -w / 2;
		var pos = stickObj.guiTexture.pixelInset;
		pos.x = px;
		stickObj.guiTexture.pixelInset = pos;
	}
	public virtual void  Main ()
	{
	}
}
