using UnityEngine;

public class Shield : MonoBehaviour {

	public bool isActive;
	public Animator anim;

	void OnTriggerEnter2D (Collider2D other)
	{
		// isActive drops on pickup, so the same shield cannot be taken twice.
		if (isActive && SceneManager.gameState == "Scene" && CharacterManager.isAlive && other.tag == "Character") {	// shield collected
			isActive = false;
			anim.SetTrigger ("Disappear");
			Managers.characterManager.EnableProtectMode ();
		}
	}
}
