/*
 * Turns a gem pickup into one gem for the player when the car's collider enters it during a live
 * run.
 */
using UnityEngine;

public class Gem : MonoBehaviour {

	public bool isActive;
	public Animator anim;

	void OnTriggerEnter2D (Collider2D other)
	{
		// Clearing isActive makes each gem count at most once, even if the trigger fires again
		// before the "Disappear" animation ends.
		if (isActive && SceneManager.gameState == "Scene" && CharacterManager.isAlive && other.tag == "Character") {	// gem collected
			//stop calculating
			isActive = false;
			anim.SetTrigger ("Disappear");

			//count
			CharacterManager.gem += 1;
			PlayerPrefs.SetInt ("Gem", CharacterManager.gem);
			Managers.sceneManager.gemText.text = Managers.characterManager.gemText.text = Managers.missionManager.gemText.text = CharacterManager.gem.ToString ();
			Managers.soundManager.PlayGemSound ();
			CharacterManager.lastGemCollected++;
		}
	}
}
