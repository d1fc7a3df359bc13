using UnityEngine;

public class CameraManager : MonoBehaviour
{

	public Animator cameraAnim;

	/// <summary>
	/// cameraAnim must be set first; Fill supplies one.
	/// </summary>
	public void Shake ()
	{
		cameraAnim.SetTrigger ("Shake");
	}
}
