using UnityEngine;

/// <summary>
/// On the missile prefab.
/// </summary>
public class MissileController : MonoBehaviour
{
	// A fake missile, like the one that FireTouch launches at start, is not collidable.
	public bool isFake = false;
	
	public virtual void setFake(bool fake)
	{
		isFake = fake;
	}
}
