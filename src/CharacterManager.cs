/*
 * Drives the player's car during a run and manages which character skin it wears. Static fields
 * hold run state (alive, ready, speed, pending turn, gem count, protect mode) that other scripts
 * such as Gem read and write. Init resets a run and starts SlowlyAppear, which sets isReady after
 * a short delay. While the scene state is "Scene" and the car is alive, Update reads steering
 * through CheckTouch, raises speed in two stages and moves the car along its up axis until Die
 * clears isAlive. The select and unlock methods keep the sprites, the selector highlight and
 * PlayerPrefs in step with each other.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterManager : MonoBehaviour
{

	public static bool isAlive;
	public static bool isReady;
	public static int currentCar;
	public static float currentSpeed;
	/// <summary>
	/// These are touch positions relative to wheelPos, in screen pixels; CheckTouch turns the angle
	/// between successive values into steering.
	/// </summary>
	public static Vector2 lastVector, currentVector;
	public static Vector3 startPos;
	/// <summary>
	/// This is the screen-pixel centre of the steering wheel, computed once in Awake and used as
	/// the pivot for every touch vector.
	/// </summary>
	public static Vector2 wheelPos;
	/// <summary>
	/// This is the pending turn in degrees. CheckTouch adds to it, and Update applies part of it
	/// each frame while decaying it toward zero.
	/// </summary>
	public static float rotAngle;
	public static bool instructionHide;
	public static bool isTouching;
	/// <summary>
	/// This counts touch-began events since Init. Only the first one hides the instruction
	/// animation.
	/// </summary>
	public static int firstTouch;
	public static int lastGemCollected;
	public static bool protectMode, protectModeWarning;
	public static int collideCount;
	public static bool slowedDown, justCollided;
	/// <summary>
	/// This is an index into the sprite arrays, or 999 for the special UFO character.
	/// </summary>
	public static int currentCharacter;
	/// <summary>
	/// This is the in-memory gem balance; each change to it is also written to PlayerPrefs "Gem"
	/// and shown in three gem labels.
	/// </summary>
	public static int gem;

	[Header ("Car, light, shadow sprites ---------------------------")]
	public Animator charAnim;
	public SpriteRenderer carImgSprite, carShadowSprite, carLightSprite;	//shadow:	29 140 140 110
	public Image steeringWheelImg, steeringWheelIcon, selectCharBtnCarIcon;
	public float shadowOffset;
	public Animator wheelIconAnim;

	public Sprite[] carImgSprites, carLightSprites, steeringWheelsSprites;
	public Sprite charUFOSprite, charUFOLightSprite, charUFOWheelSprite;

	[Header ("Particles ---------------------------")]
	public ParticleSystem dieParticle;
	public ParticleSystem smokeParticle;
	public TrailRenderer trailRenderer;
	public Animator explodeCircleAnim;

	[Header ("Speed ---------------------------")]
	public float minSpeed;
	/// <summary>
	/// Speed rises toward maxSpeed1 at speedStep1 from the start, and toward maxSpeed2 at
	/// speedStep2 once timeToStartSpeedUp seconds of driving have passed.
	/// </summary>
	public float maxSpeed1, maxSpeed2;
	public float speedStep1, speedStep2;
	public float timeToStartSpeedUp;

	[Header ("Control ---------------------------")]
	public RectTransform wheelRect;
	public float angleMultiplier;
	/// <summary>
	/// While the finger is down, rotAngle is clamped to plus or minus maxAngle. On the frame the
	/// touch ends, it is clamped to maxAngleWhenRelease instead.
	/// </summary>
	public float rotateLerpSpeed, maxAngle, maxAngleWhenRelease;
	public float wheelReturnLerpSpeed;
	public Collider2D carCollider;
	public Rigidbody2D carRigidBody2D;
	public Transform steeringWheelTransform;

	[Header ("Skins ---------------------------")]
	public Animator selectorAnim;
	public RectTransform selectorRect;
	public RectTransform[] lockIconRects;
	public GameObject[] charIcons;
	public Text[] charPriceTexts;
	public Text gemText, unlockCostText, videoRewardText;
	public Animator[] charGameOverAnims;
	public Animator wheelAnim;
	public Animator unlockCharGemAnim;
	public int charPrice;
	public RectTransform charUFOLockIconRect;
	public Animator charUFOWarningAnim;

	[Header ("Protect Mode ---------------------------")]
	public float protectTime;
	public ParticleSystem crashParticle;
	public Animator shieldAnim;
	public float protectModeSpeedMultiplier, protectModeSpeedUpTime;
	public float angleToFixDirection, fixAngle, stepBackDistance;
	public GameObject wrongWayObj;
	public Collider2D wrongWayLeftCollider, wrongWayRightCollider;
	/// <summary>
	/// This counts seconds of protect mode, but only after justCollided is set. It ends protect
	/// mode at protectTime.
	/// </summary>
	private float protectModeTimer;

	private float speedUpTimer;

	/// <summary>
	/// This is driving time since Init, used to gate the second speed stage.
	/// </summary>
	private float driveTime;

	void Awake ()
	{
		currentCar = PlayerPrefs.GetInt ("CurrentCar");
		// The x value is half the screen width. The y value treats the wheel's anchoredPosition.y
		// as an offset from the middle of a 1920-unit-tall layout and scales it to pixels. For
		// example, y = -700 gives (960 - 700) / 1920 = 0.135 of Screen.height, which is 260 px on
		// a 1920 px screen.
		wheelPos = Screen.width * 0.5f * Vector2.right + (960 + wheelRect.anchoredPosition.y) / 1920 * Screen.height * Vector2.up;
		startPos = charAnim.transform.position;
		unlockCostText.text = "-" + charPrice.ToString ();
		ReadCharacterInfo ();
	}

	void Update ()
	{
		if (!isTouching) {	//revert back the wheel when no touching
			// eulerAngles.z is reported in the range 0 to 360, so angles under 180 lerp back to 0
			// and larger ones lerp to 360. A wheel at 350° therefore returns the short way, 10°,
			// instead of sweeping back through 180.
			if (steeringWheelTransform.eulerAngles.z < 180)
				steeringWheelTransform.eulerAngles = Vector3.Lerp (steeringWheelTransform.eulerAngles, Vector3.zero, wheelReturnLerpSpeed * Time.deltaTime);
			else
				steeringWheelTransform.eulerAngles = Vector3.Lerp (steeringWheelTransform.eulerAngles, Vector3.forward * 360, wheelReturnLerpSpeed * Time.deltaTime);
		}


		if (SceneManager.gameState == "Scene" && isAlive) {	//driving
			// The protect timer only starts once a collision has set justCollided, so the shield
			// lasts until protectTime seconds after the first hit.
			if (protectMode && justCollided) {
				protectModeTimer += Time.deltaTime;
				if (protectModeTimer >= protectTime)
					DisableProtectMode ();
			}

			//user control steering wheel
			CheckTouch ();


			//smoke particle position
			smokeParticle.transform.position = charAnim.transform.position - charAnim.transform.up * 0.228f;	//24/100

			//hide instruction at first touch
			if (isReady && !instructionHide) {	
				Managers.sceneManager.startTriggerAnim.SetTrigger ("Disappear");
				instructionHide = true;
			}

			//speed up
			if (currentSpeed < maxSpeed1) {
				currentSpeed += Time.deltaTime * speedStep1;
			}
			driveTime += Time.deltaTime;
			// Both stages can add speed in the same frame while currentSpeed is still below
			// maxSpeed1 and driveTime has already passed the threshold.
			if (driveTime >= timeToStartSpeedUp && currentSpeed < maxSpeed2)
				currentSpeed += Time.deltaTime * speedStep2;

			//calculate and move
			charAnim.transform.Rotate (0, 0, rotAngle * rotateLerpSpeed * Time.deltaTime);
			rotAngle = Mathf.Lerp (rotAngle, 0, rotateLerpSpeed * Time.deltaTime);
			// Forward motion always follows the car's local up axis, so the rotation above sets
			// the heading.
			charAnim.transform.position += currentSpeed * charAnim.transform.up * Time.deltaTime;
			carShadowSprite.transform.position = charAnim.transform.position + Vector3.down * shadowOffset;
		}
	}

	/// <summary>
	/// Resets position, steering, speed and protect mode for a new run. The car stays kinematic and
	/// does not steer until SlowlyAppear sets isReady. lastGemCollected is kept when
	/// SceneManager.alreadyContinued is set.
	/// </summary>
	public void Init ()
	{	
		charAnim.transform.position = startPos;
		charAnim.transform.eulerAngles = Vector3.up;
		steeringWheelTransform.eulerAngles = Vector3.zero;
		isAlive = true;
		isReady = false;
		isTouching = false;
		protectMode = false;
		collideCount = 0;
		carRigidBody2D.isKinematic = true;
		firstTouch = 0;	// 1st one is the first after taking back UI control
        currentSpeed = minSpeed;
        driveTime = 0;
		wrongWayLeftCollider.isTrigger = true;
		wrongWayRightCollider.isTrigger = true;
		wrongWayObj.SetActive (false);
		if (!SceneManager.alreadyContinued)
			lastGemCollected = 0;
		smokeParticle.gameObject.SetActive (true);
        instructionHide = false;
        rotAngle = 0;
		StartCoroutine (SlowlyAppear (0.068f));
	}

	/// <summary>
	/// Only the first touch is read. Each frame's steering angle is the signed angle between the
	/// previous and current touch vectors around wheelPos.
	/// </summary>
	void CheckTouch ()
	{
		if (Input.touchCount > 0) {
			// Get direction
			isTouching = true;

			if (Input.touches [0].phase == TouchPhase.Began) {
				lastVector = Input.touches [0].position - wheelPos;
				firstTouch++;
				// Only the first touch since Init hides the instruction; later touches only steer.
				if (firstTouch == 1) {
					Managers.sceneManager.instructionAnim.SetTrigger ("Disappear");
				}
			} else {	//moving
				currentVector = Input.touches [0].position - wheelPos;

				// With z set to 0, cross.z is lx*cy - ly*cx, and its sign gives the turn
				// direction. For example, last (1,0) and current (0,1) give +1, so the 90° angle
				// stays positive, which is counter-clockwise.
				Vector3 cross = Vector3.Cross (lastVector, currentVector);

				float angle = Vector2.Angle (lastVector, currentVector);

				if (cross.z < 0)
					angle = -angle;

				if (firstTouch > 0) {
					steeringWheelTransform.Rotate (0, 0, angle);
				}

				// Before SlowlyAppear sets isReady, touches spin the wheel image but do not steer
				// the car.
				if (isReady) {
					rotAngle += angle * angleMultiplier; 

					//clamp
					if (Input.touches [0].phase == TouchPhase.Ended)
						rotAngle = Mathf.Clamp (rotAngle, -maxAngleWhenRelease, maxAngleWhenRelease);
					else
						rotAngle = Mathf.Clamp (rotAngle, -maxAngle, maxAngle);
				}

				// Storing the current vector makes the next frame measure only the new movement,
				// not the total since the touch began.
				lastVector = currentVector;

				if (Input.touches [0].phase == TouchPhase.Ended) {
					isTouching = false;
					// The expression re-expresses the wheel's z angle in the 0 to 360 range on
					// release, matching the 180° test Update uses to pick the return direction.
					steeringWheelTransform.eulerAngles += (-steeringWheelTransform.eulerAngles.z + (steeringWheelTransform.eulerAngles.z + 360) % 360) * Vector3.forward;
				}
			}
		}
	}

	/// <summary>
	/// Waits briefly, plays the appear animations for the car and the wheel, and only then enables
	/// steering.
	/// </summary>
	IEnumerator SlowlyAppear (float delay)
	{
		yield return new WaitForSeconds (delay);
		charAnim.SetTrigger ("Appear");
		wheelAnim.SetTrigger ("Appear");
		isReady = true;	//steering turns the car from now on
	}

	/// <summary>
	/// Applies a car index to the six sprite slots (car, shadow, light, select button icon, wheel,
	/// wheel icon) and persists it as "CurrentCar".
	/// </summary>
	void SetCar (int car)
	{
		carImgSprite.sprite = carImgSprites [car];
		carLightSprite.sprite = carLightSprites [car];
		carShadowSprite.sprite = carImgSprites [car];
		selectCharBtnCarIcon.sprite = carImgSprites [car];
		steeringWheelImg.sprite = steeringWheelsSprites [car];
		steeringWheelIcon.sprite = steeringWheelsSprites [car];
		PlayerPrefs.SetInt ("CurrentCar", car);
	}

	/// <summary>
	/// Moves the car back to startPos after a short delay, so the "Disappear" animation plays where
	/// the car crashed.
	/// </summary>
	IEnumerator GoToStartPosDelay ()
	{
		yield return new WaitForSeconds (0.286f);
		charAnim.transform.position = startPos;
	}

	/// <summary>
	/// Plays the crash effects at the car's current position before GoToStartPosDelay moves it. It
	/// also vanishes pickups, stops the engine sound, shakes the camera and hides the start prompts
	/// if they were never dismissed.
	/// </summary>
	public void Die ()
	{
		charAnim.SetTrigger ("Disappear");	//car
		StartCoroutine (GoToStartPosDelay ());
		smokeParticle.transform.position = Vector3.down * 86;	//smoke
		trailRenderer.gameObject.SetActive (false);
		crashParticle.transform.position = Vector3.down * 98;
		crashParticle.Stop ();
		explodeCircleAnim.transform.position = charAnim.transform.position;
		explodeCircleAnim.SetTrigger ("Explode");
		wheelAnim.SetTrigger ("Disappear");
		shieldAnim.SetTrigger ("Disappear");
		Managers.roadManager.VanishAllGemsAndShields ();
		Managers.soundManager.PlayCrashSound ();
		Managers.soundManager.StopEngineSound ();
		Managers.roadManager.PlayCircleFX (charAnim.transform.position);
		dieParticle.transform.position = charAnim.transform.position;
		dieParticle.Play ();
		crashParticle.Stop ();
		// Clearing isAlive stops Update from moving or steering the car, and it makes Gem ignore
		// further pickups.
		isAlive = false;	//buffer to stop moving
		if (!instructionHide) {
			Managers.sceneManager.instructionAnim.SetTrigger ("Disappear");
			Managers.sceneManager.startTriggerAnim.SetTrigger ("Disappear");
		}
		Managers.cameraManager.Shake ();
	}

	/// <summary>
	/// Loads the gem balance and the chosen character from PlayerPrefs, then shows the lock or icon
	/// state of every slot.
	/// </summary>
	void ReadCharacterInfo ()
	{
		for (int i = 0; i < charPriceTexts.Length; i++) {
			charPriceTexts [i].text = charPrice.ToString ();
		}

		gem = PlayerPrefs.GetInt ("Gem");
		gemText.text = gem.ToString ();
		Managers.sceneManager.gemText.text = gemText.text;
		Managers.missionManager.gemText.text = gemText.text;

		currentCharacter = PlayerPrefs.GetInt ("CurrentCharacter");
		// Values below 999 index the normal sprite arrays. The value 999 selects the separate UFO
		// sprites.
		if (currentCharacter < 999) {	//normal character
			carImgSprite.sprite = carImgSprites [currentCharacter];
			carShadowSprite.sprite = carImgSprites [currentCharacter];
			carLightSprite.sprite = carLightSprites [currentCharacter];
			selectCharBtnCarIcon.sprite = carImgSprites [currentCharacter];
			steeringWheelImg.sprite = steeringWheelsSprites [currentCharacter];
			steeringWheelIcon.sprite = steeringWheelsSprites [currentCharacter];
			selectorRect.anchoredPosition = lockIconRects [currentCharacter].anchoredPosition;
		} else {	//special character
			carImgSprite.sprite = charUFOSprite;
			carShadowSprite.sprite = charUFOSprite;
			carLightSprite.sprite = charUFOLightSprite;
			selectCharBtnCarIcon.sprite = charUFOSprite;
			steeringWheelImg.sprite = charUFOWheelSprite;
			steeringWheelIcon.sprite = charUFOWheelSprite;
			selectorRect.anchoredPosition = charUFOLockIconRect.anchoredPosition;
		}
		selectorAnim.SetTrigger ("Select");

		// The loop starts at 1 because slot 0 is free and its scale is never changed here. A slot
		// counts as unlocked only when "CharacterUnlocked" + index equals 1.
		for (int i = 1; i < charIcons.Length; i++) {	//0: free

			if (PlayerPrefs.GetInt ("CharacterUnlocked" + i.ToString ()) == 1) {	//normal unlocked characters
				charIcons [i].transform.localScale = Vector3.one;
				lockIconRects [i].transform.localScale = Vector3.zero;
			} else {	//locked
				charIcons [i].transform.localScale = Vector3.zero;
				lockIconRects [i].transform.localScale = Vector3.one;
			}
		}
			
		//special (UFO)
		if (PlayerPrefs.GetInt ("SpecialCharUnlocked") == 1) {
			charUFOLockIconRect.transform.localScale = Vector3.zero;
		}

	}

	/// <summary>
	/// Makes the car a dynamic, solid body and turns every listed road and obstacle collider solid,
	/// so hits push the car back instead of only firing triggers. DisableProtectMode reverses each
	/// of these settings.
	/// </summary>
	public void EnableProtectMode ()
	{
		protectMode = true;
		protectModeWarning = false;
		slowedDown = false;
		justCollided = false;
		protectModeTimer = 0;
		carCollider.isTrigger = false;
		carRigidBody2D.isKinematic = false;
		shieldAnim.SetTrigger ("Appear");
		for (int i = 0; i < RoadManager.allRoads.Count; i++) {
			for (int j = 0; j < RoadManager.allRoads [i].allColliders.Length; j++) {
				RoadManager.allRoads [i].allColliders [j].isTrigger = false;
			}
		}
		for (int i = 0; i < RoadManager.allObstacles.Count; i++) {
			RoadManager.allObstacles [i].GetComponent<Collider2D> ().isTrigger = false;
		}
			
		wrongWayLeftCollider.isTrigger = false;
		wrongWayRightCollider.isTrigger = false;
	}

	public void DisableProtectMode ()
	{
		protectMode = false;
		carCollider.isTrigger = true;
		carRigidBody2D.isKinematic = true;
		shieldAnim.SetTrigger ("Disappear");
		protectModeWarning = false;
		for (int i = 0; i < RoadManager.allRoads.Count; i++) {
			for (int j = 0; j < RoadManager.allRoads [i].allColliders.Length; j++) {
				RoadManager.allRoads [i].allColliders [j].isTrigger = true;
			}
		}

		for (int i = 0; i < RoadManager.allObstacles.Count; i++) {
			RoadManager.allObstacles [i].GetComponent<Collider2D> ().isTrigger = true;
		}

		wrongWayLeftCollider.isTrigger = true;
		wrongWayRightCollider.isTrigger = true;
	}

	/// <summary>
	/// Deducts charPrice from the balance, persists the unlock and the selection, and then shows
	/// the newly unlocked slot as selected.
	/// </summary>
	void UnlockCharacter (int charID)
	{
		
		// Unlocking costs charPrice gems, as the cost label ("-" plus charPrice) shows.
		gem -= charPrice;
		gemText.text = gem.ToString ();
		Managers.sceneManager.gemText.text = gemText.text;
		Managers.missionManager.gemText.text = gemText.text;

		PlayerPrefs.SetInt ("Gem", gem);
		PlayerPrefs.SetInt ("CharacterUnlocked" + charID.ToString (), 1);
		PlayerPrefs.SetInt ("CurrentCharacter", charID);

		unlockCharGemAnim.SetTrigger ("Appear");

		//turn off lock
		lockIconRects [charID].transform.localScale = Vector3.zero;

		//show char
		charIcons [charID].transform.localScale = Vector3.one;

		//change selector position
		selectorRect.anchoredPosition = lockIconRects [charID].anchoredPosition;
		selectorAnim.SetTrigger ("Select");

		//change 4 cars
		carImgSprite.sprite = carImgSprites [charID];
		carShadowSprite.sprite = carImgSprites [charID];
		carLightSprite.sprite = carLightSprites [charID];
		selectCharBtnCarIcon.sprite = carImgSprites [charID];
		steeringWheelImg.sprite = steeringWheelsSprites [charID];
		steeringWheelIcon.sprite = steeringWheelsSprites [charID];

		//wheel
		wheelIconAnim.SetTrigger ("Select");

		//sound
		Managers.soundManager.PlayUnlockSound ();
	}

	void SelectCharacter (int charID)
	{
		// A lock icon with a positive x scale marks a locked slot, so tapping it goes to the gem
		// unlock path instead of selecting.
		if (lockIconRects [charID].transform.localScale.x > 0) {
			UnlockCharacter (charID);
		} else {
			
			//sound
			Managers.soundManager.PlayCharSelectSound ();

			PlayerPrefs.SetInt ("CurrentCharacter", charID);


			//change selector position
			selectorRect.anchoredPosition = lockIconRects [charID].anchoredPosition;
			selectorAnim.SetTrigger ("Select");

			//change 4 cars
			carImgSprite.sprite = carImgSprites [charID];
			carShadowSprite.sprite = carImgSprites [charID];
			carLightSprite.sprite = carLightSprites [charID];
			selectCharBtnCarIcon.sprite = carImgSprites [charID];
			steeringWheelImg.sprite = steeringWheelsSprites [charID];
			steeringWheelIcon.sprite = steeringWheelsSprites [charID];

			//wheel
			wheelIconAnim.SetTrigger ("Select");
		}
	}

	// Facebook and Instagram character should not be included in above void SelectCharacter(int charID) 

	public void UnlockCharacterFacebook ()
	{
		// This handles the second-to-last slot, index charIcons.Length - 2. It unlocks and selects
		// that slot without spending gems.
		PlayerPrefs.SetInt ("CharacterUnlocked" + (charIcons.Length - 2).ToString (), 1);
		PlayerPrefs.SetInt ("CurrentCharacter", charIcons.Length - 2);

		lockIconRects [charIcons.Length - 2].transform.localScale = Vector3.zero;
		charIcons [charIcons.Length - 2].transform.localScale = Vector3.one;

		//change selector position
		selectorRect.anchoredPosition = lockIconRects [charIcons.Length - 2].anchoredPosition;
		selectorAnim.SetTrigger ("Select");

		//change 4 cars
		carImgSprite.sprite = carImgSprites [charIcons.Length - 2];
		carShadowSprite.sprite = carImgSprites [charIcons.Length - 2];
		carLightSprite.sprite = carLightSprites [charIcons.Length - 2];
		selectCharBtnCarIcon.sprite = carImgSprites [charIcons.Length - 2];
		steeringWheelImg.sprite = steeringWheelsSprites [charIcons.Length - 2];
		steeringWheelIcon.sprite = steeringWheelsSprites [charIcons.Length - 2];

		Managers.soundManager.PlayUnlockSound ();
	}

	public void SelectCharacterFacebook ()
	{
		// A locked slot opens the follow action instead of selecting; once unlocked, the slot is
		// only selected.
		if (lockIconRects [charIcons.Length - 2].transform.localScale.x > 0) {
			Managers.sceneManager.FollowFacebook ();
		} else {	//unlocked
			//just select the char
			//sound
			Managers.soundManager.PlayCharSelectSound ();

			//wheel
			wheelIconAnim.SetTrigger ("Select");

			PlayerPrefs.SetInt ("CurrentCharacter", charIcons.Length - 2);

			//change selector position
			selectorRect.anchoredPosition = lockIconRects [charIcons.Length - 2].anchoredPosition;
			selectorAnim.SetTrigger ("Select");

			//change 4 cars
			carImgSprite.sprite = carImgSprites [charIcons.Length - 2];
			carShadowSprite.sprite = carImgSprites [charIcons.Length - 2];
			carLightSprite.sprite = carLightSprites [charIcons.Length - 2];
			selectCharBtnCarIcon.sprite = carImgSprites [charIcons.Length - 2];
			steeringWheelImg.sprite = steeringWheelsSprites [charIcons.Length - 2];
			steeringWheelIcon.sprite = steeringWheelsSprites [charIcons.Length - 2];
		}
	}

	public void UnlockCharacterInstagram ()
	{
		// This handles the last slot, index charIcons.Length - 1. It unlocks and selects that slot
		// without spending gems.
		PlayerPrefs.SetInt ("CharacterUnlocked" + (charIcons.Length - 1).ToString (), 1);
		PlayerPrefs.SetInt ("CurrentCharacter", charIcons.Length - 1);

		lockIconRects [charIcons.Length - 1].transform.localScale = Vector3.zero;
		charIcons [charIcons.Length - 1].transform.localScale = Vector3.one;

		//change selector position
		selectorRect.anchoredPosition = lockIconRects [charIcons.Length - 1].anchoredPosition;
		selectorAnim.SetTrigger ("Select");

		//change 4 cars
		carImgSprite.sprite = carImgSprites [charIcons.Length - 1];
		carShadowSprite.sprite = carImgSprites [charIcons.Length - 1];
		carLightSprite.sprite = carLightSprites [charIcons.Length - 1];
		selectCharBtnCarIcon.sprite = carImgSprites [charIcons.Length - 1];
		steeringWheelImg.sprite = steeringWheelsSprites [charIcons.Length - 1];
		steeringWheelIcon.sprite = steeringWheelsSprites [charIcons.Length - 1];

		Managers.soundManager.PlayUnlockSound ();
	}

	public void SelectCharacterInstagram ()
	{
		// A locked slot opens the follow action; once unlocked, the slot is only selected.
		if (lockIconRects [charIcons.Length - 1].transform.localScale.x > 0) {
			Managers.sceneManager.FollowInstagram ();
		} else {	//unlocked
			//just select the char
			//sound
			Managers.soundManager.PlayCharSelectSound ();

			//wheel
			wheelIconAnim.SetTrigger ("Select");

			PlayerPrefs.SetInt ("CurrentCharacter", charIcons.Length - 1);

			//change selector position
			selectorRect.anchoredPosition = lockIconRects [charIcons.Length - 1].anchoredPosition;
			selectorAnim.SetTrigger ("Select");

			//change 4 cars
			carImgSprite.sprite = carImgSprites [charIcons.Length - 1];
			carShadowSprite.sprite = carImgSprites [charIcons.Length - 1];
			carLightSprite.sprite = carLightSprites [charIcons.Length - 1];
			selectCharBtnCarIcon.sprite = carImgSprites [charIcons.Length - 1];
			steeringWheelImg.sprite = steeringWheelsSprites [charIcons.Length - 1];
			steeringWheelIcon.sprite = steeringWheelsSprites [charIcons.Length - 1];
		}
	}

	//special UFO char
	public void UnlockSpecialCharacter ()
	{
		// Stores the UFO as unlocked and selected using the sentinel value 999 that
		// ReadCharacterInfo checks.
		PlayerPrefs.SetInt ("SpecialCharUnlocked", 1);
		PlayerPrefs.SetInt ("CurrentCharacter", 999);

		charUFOLockIconRect.transform.localScale = Vector3.zero;

		//change 4 cars
		carImgSprite.sprite = charUFOSprite;
		carShadowSprite.sprite = charUFOSprite;
		carLightSprite.sprite = charUFOLightSprite;
		selectCharBtnCarIcon.sprite = charUFOSprite;
		steeringWheelImg.sprite = charUFOWheelSprite;
		steeringWheelIcon.sprite = charUFOWheelSprite;
		wheelIconAnim.SetTrigger ("Select");

		//change selector position
		selectorRect.anchoredPosition = charUFOLockIconRect.anchoredPosition;
		selectorAnim.SetTrigger ("Select");

		Managers.soundManager.PlayUnlockSound ();
	}

	public void SelectSpecialCharacter ()
	{
		// A lock scale above 0.1 means the UFO is still locked. The player gets a wrong-click
		// sound and a blinking warning instead of a selection.
		if (charUFOLockIconRect.transform.localScale.x > 0.1f) {
			Managers.soundManager.PlayWrongClickSound ();
			charUFOWarningAnim.SetTrigger ("Blink");
		} else {
			//sound
			Managers.soundManager.PlayCharSelectSound ();

			PlayerPrefs.SetInt ("CurrentCharacter", 999);

			//change 4 cars
			steeringWheelImg.sprite = charUFOWheelSprite;
			steeringWheelIcon.sprite = charUFOWheelSprite;
			wheelIconAnim.SetTrigger ("Select");
			carImgSprite.sprite = charUFOSprite;
			carShadowSprite.sprite = charUFOSprite;
			carLightSprite.sprite = charUFOLightSprite;
			selectCharBtnCarIcon.sprite = charUFOSprite;

			//change selector position
			selectorRect.anchoredPosition = charUFOLockIconRect.anchoredPosition;
			selectorAnim.SetTrigger ("Select");
		}
	}


	//OnClicks

	public void SelectCharacter00 ()
	{
		// Each button handler passes its fixed slot index to SelectCharacter.
		SelectCharacter (0);
	}

	public void SelectCharacter01 ()
	{
		SelectCharacter (1);
	}

	public void SelectCharacter02 ()
	{
		SelectCharacter (2);
	}

	public void SelectCharacter03 ()
	{
		SelectCharacter (3);
	}

	public void SelectCharacter04 ()
	{
		SelectCharacter (4);
	}

	public void SelectCharacter05 ()
	{
		SelectCharacter (5);
	}

	public void SelectCharacter06 ()
	{
		SelectCharacter (6);
	}

	public void SelectCharacter07 ()
	{
		SelectCharacter (7);
	}

	public void SelectCharacter08 ()
	{
		SelectCharacter (8);
	}

	public void SelectCharacter09 ()
	{
		SelectCharacter (9);
	}

	public void SelectCharacter10 ()
	{
		SelectCharacter (10);
	}

	public void SelectCharacter11 ()
	{
		SelectCharacter (11);
	}

	public void SelectCharacter12 ()
	{
		SelectCharacter (12);
	}

	public void SelectCharacter13 ()
	{
		SelectCharacter (13);
	}

	public void SelectCharacter14 ()
	{
		SelectCharacter (14);
	}

	public void SelectCharacter15 ()
	{
		SelectCharacter (15);
	}

	public void SelectCharacter16 ()
	{
		SelectCharacter (16);
	}

	public void SelectCharacter17 ()
	{
		SelectCharacter (17);
	}
}
