using UnityEngine;
using System.Collections.Generic;

public class RoadManager : MonoBehaviour
{

	public static List<Road> allRoads;
	public static List<GameObject> allObstacles;
	public Animator circleFXAnim;

	void Awake ()
	{
		// Both lists are filled once, from active objects; ones added or activated later are
		// missing.
		allRoads = new List<Road> (FindObjectsOfType<Road> ());
		allObstacles = new List<GameObject> (GameObject.FindGameObjectsWithTag ("Obstacle"));
	}

	public void VanishAllGemsAndShields ()
	{
		// Only active pickups fire Disappear, so a second call fires nothing.
		foreach (Gem gem in FindObjectsOfType<Gem> ()) {
			if (gem.isActive) {
				gem.isActive = false;
				gem.anim.SetTrigger ("Disappear");
			}
		}
		foreach (Shield shield in FindObjectsOfType<Shield> ()) {
			if (shield.isActive) {
				shield.isActive = false;
				shield.anim.SetTrigger ("Disappear");
			}
		}
	}

	public void PlayCircleFX (Vector3 pos)
	{
		circleFXAnim.transform.position = pos;
		circleFXAnim.SetTrigger ("Play");
	}
}
