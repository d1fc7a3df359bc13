using UnityEngine;
using UnityEngine.UI;

public class SceneManager : MonoBehaviour
{

	public static string gameState;	//Menu, Scene, GameOver
	public static bool alreadyContinued;
	public Animator startTriggerAnim, instructionAnim, dailyBonusPopupAnim;
	public Text gemText;
	public string facebookURL, instagramURL;

	void Start ()
	{
		// Every launch starts in the menu and checks the daily bonus. States are compared as
		// strings, as Shield does with "Scene".
		gameState = "Menu";
		Managers.dailyBonusManager.GetDailyBonusInfo ();
	}

	//OnClicks

	public void Play ()
	{
		gameState = "Scene";
		Managers.characterManager.Init ();
	}

	// Following the page is what unlocks its car.
	public void FollowFacebook ()
	{
		Application.OpenURL (facebookURL);
		Managers.characterManager.UnlockCharacterFacebook ();
	}

	public void FollowInstagram ()
	{
		Application.OpenURL (instagramURL);
		Managers.characterManager.UnlockCharacterInstagram ();
	}

	public void ShowDailyBonusPopup ()
	{
		dailyBonusPopupAnim.SetTrigger ("Appear");
	}
}
