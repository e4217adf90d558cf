using UnityEngine;

/// <summary>
/// On "ResultBg": its GUITexture and GUIText show this run's results once the game ends.
/// </summary>
public class ResultPresenter : MonoBehaviour
{
	public void hideAllOtherGUILayers()
	{
		foreach (GUIElement layer in FindObjectsOfType(typeof(GUIElement)))
		{
			if (layer.gameObject != gameObject)
				layer.enabled = false;
		}
	}
	
	public void showResults()
	{
		guiTexture.enabled = true;
		guiText.enabled = true;
		guiText.text = "Points: " + (int)Score.getCurrentScore() + "\nTime: " + (int)Score.survivedTime + " s"
			+ "\nSoldiers: " + Score.soldiersHit + "  Parachutes: " + Score.parachutesHit + "  Helicopters: " + Score.helisHit
			+ "  Bombers: " + Score.bombersHit + "  Bombs: " + Score.bombsHit + "\nDouble kills: " + Score.doubleHits;
	}
}
