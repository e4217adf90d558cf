using UnityEngine;

/// <summary>
/// On each landed soldier: Score sends it to attack the cannon from a spot, and makes one of them
/// the master.
/// </summary>
public class SoldierController : MonoBehaviour
{
	public float attackX, attackZ;
	public bool attacking = false;
	public bool master = false;
	
	public void attackCannon(float x, float z)
	{
		attackX = x;
		attackZ = z;
		attacking = true;
	}
	
	public bool isAttackingCannon()
	{
		return attacking;
	}
	
	public void setMaster()
	{
		master = true;
	}
}
