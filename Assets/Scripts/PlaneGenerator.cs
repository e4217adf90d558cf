using UnityEngine;

/// <summary>
/// On "God": sends the planes over, until Score stops them.
/// </summary>
public class PlaneGenerator : MonoBehaviour
{
	public bool planesStopped = false;
	
	public void stopPlanes()
	{
		planesStopped = true;
	}
}
