/*
 * Shows an overheat warning that grows as ammo runs low. It fades a GUIText in and tints six
 * cannon overlay materials red with matching transparency. FireTouch supplies the ammo count
 * through setBuffer, which sets a target alpha. Update eases the displayed alpha toward that
 * target and writes colours only when the alpha changed. Start must run first to cache the
 * materials.
 */
using UnityEngine;

public class CannonOverHeatController : MonoBehaviour
{
	
	public GUIText mguiText;
	public int ammoCount = 10000;
	public int lastAmmoCount;
	public Color c;
	public float talpha = 0;
	public float alpha = 0;
	public float lastAlpha = 1;
	public Material cannonMaterial;
	public Material cannonMaterial2;
	public Material cannonMaterial3;
	public Material cannonMaterial4;
	public Material cannonMaterial5;
	public Material cannonMaterial6;
	public GameSound gameSoundScript;
	
	public CannonOverHeatController ()
	{
		lastAmmoCount = (ammoCount+1);
	}
	
	public virtual void  Start ()
	{
		mguiText = (GUIText) GetComponent(typeof(GUIText));
		
		//material
		GameObject go = GameObject.Find("canhaoOverlay/canhaoBase/baseFrente/baseGrande1");
		// Accessing renderer.material gives each object its own material instance, so the tint
		// does not spread to other objects sharing the asset.
		cannonMaterial = go.renderer.material;
		go = GameObject.Find("canhaoOverlay/canhaoBase/baseFrente/basePequena");
		cannonMaterial2 = go.renderer.material;
		go = GameObject.Find("canhaoOverlay/canhaoBase/baseTraseira/baseGrande2");
		cannonMaterial3 = go.renderer.material;
		go = GameObject.Find("canhaoOverlay/canhaoPontaJ1/canhaoPontaJ2/canhaoBase 1");
		cannonMaterial4 = go.renderer.material;
		go = GameObject.Find("canhaoOverlay/canhaoPontaJ1/canhaoPontaJ2/canhaoBase 1/canhaoMeio");
		cannonMaterial5 = go.renderer.material;
		go = GameObject.Find("canhaoOverlay/canhaoPontaJ1/canhaoPontaJ2/canhaoBase 1/canhaoMeio/canhaoPonta");
		cannonMaterial6 = go.renderer.material;
		
		
		go = GameObject.Find("God");
		gameSoundScript = ((GameSound)(go.GetComponent(typeof(GameSound))));
		return;
	}
	
	public virtual void  Update ()
	{
		if (!Score.isShowingScore())
		{
			// moves towards target alpha
			alpha = Mathf.Lerp(alpha, talpha, Time.deltaTime*4);
			
		}
		else
		{
			// The score screen removes the warning at once instead of fading it.
			alpha = 0;
			talpha = 0;
		}
		// Skips the material writes on frames where the alpha is unchanged.
		if (alpha != lastAlpha)
		{
			c = mguiText.material.color;
			c.a = alpha;
			mguiText.material.color = c;
			c = cannonMaterial.color;
			// The overlay is forced to pure red at three quarters of the text's alpha.
			c.a = alpha * 0.75f;
			c.r = 1;
			c.g = 0;
			c.b = 0;
			cannonMaterial.color = c;
			cannonMaterial2.color = c;
			cannonMaterial3.color = c;
			cannonMaterial4.color = c;
			cannonMaterial5.color = c;
			cannonMaterial6.color = c;
		}
		lastAlpha = alpha;
		lastAmmoCount = ammoCount;
		return;
	}
	/// <summary>
	/// Ammo 0 gives a target of 1, 3 gives 0.5, 5 gives about 0.17, and 6 or more gives 0.
	/// </summary>
	public virtual void  setBuffer(int ammo)
	{
		ammoCount = ammo;
		
		// set visual warning level
		if(ammoCount<6) 
			talpha = 1-ammoCount/6f;
		else
			talpha = 0;
			
		return;
	}
	public virtual void  Main ()
	{
	}
}
