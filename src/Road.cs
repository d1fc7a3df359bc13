using UnityEngine;

/// <summary>
/// RoadManager finds roads only in its Awake.
/// </summary>
public class Road : MonoBehaviour
{

	public Collider2D[] allColliders;	//the road's walls, tagged "Road"
}
