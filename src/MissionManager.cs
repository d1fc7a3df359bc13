using UnityEngine;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour
{

	/// <summary>
	/// Shows the gem total, like the other gem texts.
	/// </summary>
	public Text gemText;
}
