using UnityEngine;

public class Car : MonoBehaviour
{

	// Without the shield, walls and obstacles are triggers and touching one ends the run.
	void OnTriggerEnter2D (Collider2D other)
	{
		if (SceneManager.gameState == "Scene" && CharacterManager.isAlive && (other.tag == "Road" || other.tag == "Obstacle")) {
			Managers.characterManager.Die ();
			SceneManager.gameState = "GameOver";
		}
	}

	// With the shield they are solid; the first bump starts the shield timer in CharacterManager.Update.
	void OnCollisionEnter2D (Collision2D coll)
	{
		if (CharacterManager.protectMode)
			CharacterManager.justCollided = true;
	}
}
