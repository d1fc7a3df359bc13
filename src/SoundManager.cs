using UnityEngine;

public class SoundManager : MonoBehaviour
{

	/// <summary>
	/// In the start, each source's name is its field name, which tests match as "gemSound: play".
	/// </summary>
	public AudioSource crashSound, engineSound, unlockSound, charSelectSound, wrongClickSound, gemSound, clickSound;

	public void PlayCrashSound ()
	{
		crashSound.Play ();
	}

	public void StopEngineSound ()
	{
		engineSound.Stop ();
	}

	public void PlayUnlockSound ()
	{
		unlockSound.Play ();
	}

	public void PlayCharSelectSound ()
	{
		charSelectSound.Play ();
	}

	public void PlayWrongClickSound ()
	{
		wrongClickSound.Play ();
	}

	public void PlayGemSound ()
	{
		gemSound.Play ();
	}

	public void PlayClickSound ()
	{
		clickSound.Play ();
	}
}
