using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// PlayerPrefs and the managers are shared static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The game played as the start plays it: its scene and its commands.
public class GameTests
{
	/// <summary>
	/// One writer for the whole test, so Shown counts lines from every launch in it.
	/// </summary>
	StringWriter output = new StringWriter ();
	CharacterManager character;

	// A fresh scene on empty prefs, but for the saved values given.
	void Launch (params string[] prefs)
	{
		// PlayerPrefs outlive launches, so each test clears them first.
		PlayerPrefs.DeleteAll ();
		foreach (string pref in prefs)
			Host.Run ("pref " + pref);
		Console.SetOut (output);
		Host.Launch ();
		// Read after Launch, since Managers sets it in Awake.
		character = Managers.characterManager;
	}

	static void Play (params string[] commands)
	{
		foreach (string command in commands)
			Host.Run (command);
	}

	int Shown (string line)
	{
		return output.ToString ().Split ('\n').Count (l => l == line);
	}

	/// <summary>
	/// Read back in 0..360, so a turn of -90 shows as 270.
	/// </summary>
	static float CarAngle { get { return Host.car.transform.eulerAngles.z; } }
	float WheelAngle { get { return character.steeringWheelTransform.eulerAngles.z; } }

	// A run with the finger moved a quarter turn round the wheel from its right: to y 460 is
	// anticlockwise, to y 60 clockwise.
	void Steer (int y)
	{
		// Ten frames first so the car has appeared. The finger starts 200 right of (540, 260) and
		// moves to 200 above or below it.
		Launch ();
		Play ("click Play", "frames 10", "touch began 740 260", "frames 1", "touch moved 540 " + y, "frames 1");
	}

	static string HoursAgo (int hours)
	{
		// Not an integer, so the pref stores this text as a string.
		return DateTime.Now.AddHours (-hours).ToString ();
	}

	[Fact]
	public void LaunchRestoresTheSavedGame ()
	{
		Launch ("CurrentDay 6", "Gem 250", "CurrentCharacter 5", "CharacterUnlocked5 1");

		Assert.Equal ("Menu", SceneManager.gameState);
		Assert.Equal ("250", character.gemText.text);
		Assert.Equal ("250", Managers.sceneManager.gemText.text);
		Assert.Equal ("250", Managers.missionManager.gemText.text);
		Assert.Same (character.carImgSprites [5], character.carImgSprite.sprite);
		Assert.Equal (0, character.lockIconRects [5].localScale.x);
		Assert.Equal (1, character.charIcons [5].transform.localScale.x);
		Assert.Equal (1, character.lockIconRects [4].localScale.x);
	}

	[Fact]
	public void FirstLaunchPaysTheFirstDailyBonus ()
	{
		Launch ();

		// Day 1 pays the first of dailyBonusGems, 10.
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentDay"));
		Assert.Equal (10, PlayerPrefs.GetInt ("Gem"));
		Assert.Equal ("10", character.gemText.text);
		Assert.NotEqual ("", PlayerPrefs.GetString ("LastVisitTime"));
		Assert.Equal (1, Shown ("dailyBonusPopupAnim: Appear"));
	}

	[Theory]
	[InlineData (10, 3, 3, 0)]	//within 24 hours: nothing
	[InlineData (30, 3, 4, 40)]	//24 to 48 hours: the next day
	[InlineData (50, 3, 1, 10)]	//over 48 hours: day 1 again
	[InlineData (100, 6, 6, 0)]	//day 6 reached: nothing more
	public void DailyBonusFollowsTheHoursSinceTheLastVisit (int hours, int day, int newDay, int gems)
	{
		string visit = HoursAgo (hours);
		Launch ("CurrentDay " + day, "LastVisitTime " + visit);

		Assert.Equal (newDay, PlayerPrefs.GetInt ("CurrentDay"));
		// A new day n pays dailyBonusGems [n - 1]: day 4 gives 40, day 1 gives 10.
		Assert.Equal (gems, PlayerPrefs.GetInt ("Gem"));
		// LastVisitTime is rewritten only when a bonus is paid.
		Assert.Equal (newDay == day, PlayerPrefs.GetString ("LastVisitTime") == visit);
		Assert.Equal (newDay == day ? 0 : 1, Shown ("dailyBonusPopupAnim: Appear"));
	}

	[Fact]
	public void PlayStartsARunThatIsReadyOnceTheCarHasAppeared ()
	{
		Launch ();
		// The car has not appeared after 4 frames; the 5th frame shows it.
		Play ("click Play", "frames 4");

		Assert.Equal ("Scene", SceneManager.gameState);
		Assert.True (CharacterManager.isAlive);
		Assert.False (CharacterManager.isReady);

		Play ("frames 1");
		Assert.Equal (1, Shown ("car: Appear"));
		Assert.Equal (1, Shown ("wheelAnim: Appear"));
		Assert.True (CharacterManager.isReady);
	}

	[Fact]
	public void SteeringTurnsTheWheelAndTheCarThatDrivesForward ()
	{
		Steer (460);
		Play ("frames 30");

		Assert.Equal (90, WheelAngle, 1);
		Assert.InRange (CarAngle, 20, 90);
		Assert.True (Host.car.transform.position.y > 0);
		Assert.True (CharacterManager.currentSpeed > character.minSpeed);

		Play ("touch ended 540 460", "frames 1");
		// After release the wheel eases back, still near 90 one frame later.
		Assert.InRange (WheelAngle, 80, 90);
		Play ("frames 120");
		Assert.InRange (WheelAngle, 0, 1);
	}

	[Fact]
	public void SteeringClockwiseTurnsRightAndTheWheelGoesBackThroughThreeSixty ()
	{
		Steer (60);
		Play ("frames 30");

		// A clockwise quarter turn is -90, read as 270; on return it nears 360, not 0.
		Assert.Equal (270, WheelAngle, 1);
		Assert.InRange (CarAngle, 270, 340);

		Play ("touch ended 540 60", "frames 1");
		Assert.InRange (WheelAngle, 270, 280);
		Play ("frames 120");
		Assert.InRange (WheelAngle, 359, 360);
	}

	[Fact]
	public void SteeringIsClampedAndWaitsForReadyAndForAFreshTouch ()
	{
		Steer (460);
		Assert.InRange (CharacterManager.rotAngle, 0, character.maxAngle);

		// before the car has appeared only the wheel turns
		Launch ();
		Play ("click Play", "touch began 740 260", "frames 1", "touch moved 540 460", "frames 1");
		Assert.Equal (90, WheelAngle, 1);
		Assert.Equal (0, CarAngle);

		// a finger already down at the start turns the car but not the wheel
		Launch ();
		// The finger is down before Play, so it never begins during the run.
		Play ("touch began 740 260", "frames 1", "click Play", "frames 10", "touch moved 540 60", "frames 1");
		Assert.Equal (0, WheelAngle);
		Assert.InRange (CarAngle, 300, 360);
	}

	[Fact]
	public void SecondSpeedStageStartsOnlyAfterTimeToStartSpeedUp ()
	{
		Launch ();
		// 290 frames is about 4.83 s, just under timeToStartSpeedUp 5, so speed stays near
		// maxSpeed1 4.
		Play ("click Play", "frames 290");
		Assert.InRange (CharacterManager.currentSpeed, character.maxSpeed1, character.maxSpeed1 + 0.1f);

		// 410 frames is about 6.83 s, into the second stage.
		Play ("frames 120");
		Assert.InRange (CharacterManager.currentSpeed, character.maxSpeed1 + 0.5f, character.maxSpeed2);
	}

	[Fact]
	public void GemIsCountedOnceAndOnlyWhileDriving ()
	{
		// Day 6 pays no bonus, so the gem count starts at 0.
		Launch ("CurrentDay 6");
		// gem1 before Play and the second hit on gem2 both count nothing.
		Play ("hit gem1", "click Play", "frames 10", "hit gem2", "hit gem2");

		Assert.Equal (1, CharacterManager.gem);
		Assert.Equal (1, PlayerPrefs.GetInt ("Gem"));
		Assert.Equal ("1", character.gemText.text);
		Assert.Equal ("1", Managers.sceneManager.gemText.text);
		Assert.Equal ("1", Managers.missionManager.gemText.text);
		Assert.Equal (1, Shown ("gemSound: play"));

		// After the crash a gem counts nothing.
		Play ("hit wallLeft", "hit gem3");
		Assert.Equal (1, PlayerPrefs.GetInt ("Gem"));
	}

	[Fact]
	public void ShieldTurnsCollidersSolidUntilProtectTimeAfterACollision ()
	{
		Launch ();
		Play ("click Play", "frames 10", "hit shield");
		var colliders = new [] { "wallLeft", "wallRight", "obstacle", "car" }.Select (n => GameObject.Find (n).GetComponent<Collider2D> ()).ToList ();
		colliders.Add (character.wrongWayLeftCollider);
		colliders.Add (character.wrongWayRightCollider);

		Assert.True (CharacterManager.protectMode);
		Assert.All (colliders, c => Assert.False (c.isTrigger));
		Assert.False (character.carRigidBody2D.isKinematic);

		// 170 frames after the collision is about 2.83 s, under protectTime 3.
		Play ("frames 600", "hit wallLeft", "frames 170");
		Assert.True (CharacterManager.isAlive);
		Assert.True (CharacterManager.protectMode);

		// 185 frames is about 3.08 s, past protectTime, so the colliders are triggers again.
		Play ("frames 15");
		Assert.False (CharacterManager.protectMode);
		Assert.All (colliders, c => Assert.True (c.isTrigger));
		Assert.True (character.carRigidBody2D.isKinematic);
	}

	[Fact]
	public void CrashingEndsTheRun ()
	{
		Launch ();
		Play ("click Play", "frames 60", "hit wallLeft");

		Assert.Equal ("GameOver", SceneManager.gameState);
		Assert.False (CharacterManager.isAlive);
		foreach (string line in new [] { "crashSound: play", "engineSound: stop", "gem1: Disappear", "shield: Disappear", "dieParticle: play", "cameraAnim: Shake" })
			Assert.Equal (1, Shown (line));
		Play ("frames 20");
		// 20 frames after the crash the car is back at startPos.y.
		Assert.Equal (CharacterManager.startPos.y, Host.car.transform.position.y);

		Play ("click Play", "frames 10", "hit obstacle");
		Assert.Equal ("GameOver", SceneManager.gameState);
	}

	[Fact]
	public void ShopUnlocksALockedCarForCharPriceAndSelectsAnUnlockedOneForFree ()
	{
		// Day 6 pays no bonus, so 150 gems minus charPrice 100 leaves 50.
		Launch ("CurrentDay 6", "Gem 150");
		Play ("click SelectCharacter03");

		Assert.Equal (50, PlayerPrefs.GetInt ("Gem"));
		Assert.Equal ("50", Managers.missionManager.gemText.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("CharacterUnlocked3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentCharacter"));
		Assert.Same (character.carImgSprites [3], character.carImgSprite.sprite);

		// An unlocked car is selected for free; the unlock sound played only once.
		Play ("click SelectCharacter00", "click SelectCharacter03");
		Assert.Equal (50, PlayerPrefs.GetInt ("Gem"));
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentCharacter"));
		Assert.Equal (1, Shown ("unlockSound: play"));
	}

	[Fact]
	public void FollowingFacebookOrInstagramUnlocksItsCar ()
	{
		Launch ();
		// The second Facebook click only selects the car; the page opened once.
		Play ("click SelectCharacterFacebook", "click SelectCharacter00", "click SelectCharacterFacebook");

		Assert.Equal (1, Shown ("open page: " + Managers.sceneManager.facebookURL));
		// The Facebook car is number 18 and the Instagram car 19.
		Assert.Equal (1, PlayerPrefs.GetInt ("CharacterUnlocked18"));
		Assert.Equal (18, PlayerPrefs.GetInt ("CurrentCharacter"));

		Play ("click SelectCharacterInstagram");
		Assert.Equal (1, Shown ("open page: " + Managers.sceneManager.instagramURL));
		Assert.Equal (19, PlayerPrefs.GetInt ("CurrentCharacter"));
	}

	[Fact]
	public void UfoIsRefusedUntilTheSixthDailyBonusUnlocksIt ()
	{
		Launch ();
		Play ("click SelectSpecialCharacter");
		Assert.Equal (1, Shown ("wrongClickSound: play"));
		Assert.Equal (1, Shown ("charUFOWarningAnim: Blink"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentCharacter"));

		// Day 5 plus 30 hours pays day 6, which unlocks the UFO.
		Launch ("CurrentDay 5", "LastVisitTime " + HoursAgo (30));
		Assert.Equal (1, Shown ("congratAnim: Congrat"));
		Assert.Equal (Managers.localizationManager.localizedTexts [0], Managers.dailyBonusManager.bonusText.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("SpecialCharUnlocked"));

		Play ("click SelectCharacter00", "launch", "click SelectSpecialCharacter");
		var relaunched = Managers.characterManager;
		// 999 stands for the UFO in CurrentCharacter.
		Assert.Equal (999, PlayerPrefs.GetInt ("CurrentCharacter"));
		Assert.Same (relaunched.charUFOSprite, relaunched.carImgSprite.sprite);
	}

	[Fact]
	public void LeaderboardShowsTheSavedHiScore ()
	{
		Launch ("CurrentDay 6", "HiScore 42");
		Play ("click ShowGameCenter");

		Assert.Equal (1, Shown ("signed in"));
		Assert.True (Shown ("leaderboard " + GameCenterManager.leaderboardID + ": 42") > 0);

		// Signed in already, a second press reports the new score and shows the leaderboard.
		Play ("pref HiScore 50", "click ShowGameCenter");
		// Still one "signed in": the second press does not sign in again.
		Assert.Equal (1, Shown ("signed in"));
		Assert.True (Shown ("leaderboard " + GameCenterManager.leaderboardID + ": 50") > 0);
	}

	[Fact]
	public void LeaderboardIsRefusedWhileDriving ()
	{
		Launch ();
		Play ("click Play", "click ShowGameCenter");
		Assert.Equal (0, Shown ("signed in"));

		// After the crash the leaderboard opens.
		Play ("hit wallLeft", "click ShowGameCenter");
		Assert.Equal (1, Shown ("signed in"));
	}
}
