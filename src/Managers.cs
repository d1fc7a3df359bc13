using UnityEngine;

public class Managers : MonoBehaviour
{

	/// <summary>
	/// Each launch overwrites these, so a reference taken before a relaunch still points to the old
	/// scene.
	/// </summary>
	public static SceneManager sceneManager;
	public static CharacterManager characterManager;
	public static RoadManager roadManager;
	public static SoundManager soundManager;
	public static CameraManager cameraManager;
	public static MissionManager missionManager;
	public static LocalizationManager localizationManager;
	public static DailyBonusManager dailyBonusManager;

	// Every manager sits on this object; Managers wakes first so the others can reach each other.
	void Awake ()
	{
		sceneManager = GetComponent<SceneManager> ();
		characterManager = GetComponent<CharacterManager> ();
		roadManager = GetComponent<RoadManager> ();
		soundManager = GetComponent<SoundManager> ();
		cameraManager = GetComponent<CameraManager> ();
		missionManager = GetComponent<MissionManager> ();
		localizationManager = GetComponent<LocalizationManager> ();
		dailyBonusManager = GetComponent<DailyBonusManager> ();
	}
}
