/*
 * Grants a six-day streak of daily rewards. Each entry in dailyBonusGems is the gem payout for one
 * of days 1 to 5, and day 6 unlocks the UFO character instead. GetDailyBonusInfo compares the
 * saved visit time with now, moves the streak forward or resets it, saves both values, marks the
 * finished days in the popup, pays the reward and shows the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyBonusManager : MonoBehaviour {

	public static int currentDay;
	public Image[] borderImgs, bgImgs, numberCircleImgs;
	public Text[] numberTexts, number2Texts;
	public GameObject[] checkedIconObjs;
	public GameObject lastDayBGObj;
	public Animator congratAnim;
	public Text bonusText;
	public Color finishColor;
	public int[] dailyBonusGems;
    
    private double hourCount;
	private int gem;
	private DateTime lastVisitTime;

    public void GetDailyBonusInfo ()
	{
		// Once the stored day reaches 6, the streak is finished and nothing more is granted.
		if (PlayerPrefs.GetInt ("CurrentDay") < 6) {
			if (PlayerPrefs.GetString ("LastVisitTime") != string.Empty) {
				lastVisitTime = DateTime.Parse (PlayerPrefs.GetString ("LastVisitTime"));
				hourCount = (DateTime.Now - lastVisitTime).TotalHours;
			} else {
                // With no saved visit, 25 hours are used, which counts as a new day. A stored day
                // of 0 then becomes day 1.
                hourCount = 25;
            }

			// Within 24 hours nothing happens. Between 24 and 48 hours the streak advances, and at
			// 48 hours or more it restarts at day 1.
			if (hourCount > 24) {
				if (hourCount < 48) {	//total 6 days
					currentDay = PlayerPrefs.GetInt ("CurrentDay");
					currentDay++;
				} else {
					currentDay = 1;
				}

				//save info
				PlayerPrefs.SetString ("LastVisitTime", DateTime.Now.ToString ());
				PlayerPrefs.SetInt ("CurrentDay", currentDay);

				//show popup starting by current day
				if (currentDay > 1) {
					// Slots 0 to currentDay - 2 are marked as finished. For example, on day 4 the
					// slots for days 2 to 4 (indices 0 to 2) get the finish colour and a check.
					for (int i = 2; i < currentDay + 1; i++) {
						borderImgs [i - 2].color = finishColor;
						bgImgs [i - 2].color = finishColor;
						numberCircleImgs [i - 2].color = Color.white;
						numberTexts [i - 2].color = finishColor;
						number2Texts [i - 2].color = finishColor;
						checkedIconObjs [i - 2].SetActive (true);
					}

					if (currentDay == 6) {
						lastDayBGObj.SetActive (false);
						congratAnim.SetTrigger ("Congrat");
						bonusText.text = Managers.localizationManager.GetLocalizedString ("Congratulation!\nYou've unlocked character UFO");
					}
				}

				//give gem
				if (currentDay == 6) {	//final day, unlock char instead of gift
					Managers.characterManager.UnlockSpecialCharacter ();
				} else {
					gem = PlayerPrefs.GetInt ("Gem");
					// Days 1 to 5 map to indices 0 to 4. The new total is written to the static
					// balance, PlayerPrefs and all three gem labels.
					gem += dailyBonusGems [currentDay - 1];
                    CharacterManager.gem = gem;
					PlayerPrefs.SetInt ("Gem", gem);
					Managers.sceneManager.gemText.text = gem.ToString ();

					Managers.missionManager.gemText.text = gem.ToString ();
					Managers.characterManager.gemText.text = gem.ToString ();
				}

				Managers.sceneManager.ShowDailyBonusPopup ();
			}
		}
	}
}
