// The start: does the host's part of Unity for the game's scripts. It loads the scene in code, sends
// Awake and Start, then turns typed commands, one a line, into frames, touches, clicks and contacts.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{

	public static GameObject managers, car;

	static void Main ()
	{
		Launch ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	// Loads the scene anew and sends Awake and Start; PlayerPrefs stay.
	public static void Launch ()
	{
		// Clears the old scene and its waiting coroutines, so a relaunch reaches only the new
		// objects; a finger held before is dropped too.
		Engine.Unload ();
		Input.touches = new Touch [0];
		Screen.width = 1080;
		Screen.height = 1920;

		managers = new GameObject ("managers");
		// Components get messages in the order added, so Managers is first and its Awake sets the
		// statics before the other managers wake.
		foreach (var type in new [] { typeof (Managers), typeof (SceneManager), typeof (CharacterManager), typeof (RoadManager), typeof (SoundManager),
			typeof (CameraManager), typeof (MissionManager), typeof (LocalizationManager), typeof (DailyBonusManager), typeof (GameCenterManager) })
			managers.AddComponent (type);

		// The car is tagged "Character", the tag Shield checks for.
		car = Solid ("car", "Character");
		car.AddComponent<Rigidbody2D> ().isKinematic = true;
		car.AddComponent<Animator> ();
		car.AddComponent<SpriteRenderer> ();
		car.AddComponent<Car> ();

		// Set here, not by Fill, which fills only fields still null.
		new GameObject ("road").AddComponent<Road> ().allColliders = new [] {
			Solid ("wallLeft", "Road").GetComponent<Collider2D> (),
			Solid ("wallRight", "Road").GetComponent<Collider2D> ()
		};
		Solid ("obstacle", "Obstacle");
		for (int i = 1; i <= 3; i++) {
			var gem = Solid ("gem" + i, "Untagged").AddComponent<Gem> ();
			gem.isActive = true;
			gem.anim = gem.gameObject.AddComponent<Animator> ();
		}
		var shield = Solid ("shield", "Untagged").AddComponent<Shield> ();
		shield.isActive = true;
		shield.anim = shield.gameObject.AddComponent<Animator> ();

		// The scene's values.
		var character = managers.GetComponent<CharacterManager> ();
		character.charAnim = car.GetComponent<Animator> ();
		character.carImgSprite = car.GetComponent<SpriteRenderer> ();
		character.carCollider = car.GetComponent<Collider2D> ();
		character.carRigidBody2D = car.GetComponent<Rigidbody2D> ();
		character.minSpeed = 2;
		character.maxSpeed1 = 4;
		character.maxSpeed2 = 6;
		character.speedStep1 = 1;
		character.speedStep2 = 0.5f;
		character.timeToStartSpeedUp = 5;
		character.angleMultiplier = 0.5f;
		character.rotateLerpSpeed = 4;
		character.maxAngle = 30;
		character.maxAngleWhenRelease = 15;
		character.wheelReturnLerpSpeed = 6;
		character.shadowOffset = 0.1f;
		character.charPrice = 100;
		character.protectTime = 3;
		managers.GetComponent<DailyBonusManager> ().dailyBonusGems = new [] { 10, 20, 30, 40, 50 };
		var scene = managers.GetComponent<SceneManager> ();
		scene.facebookURL = "https://www.facebook.com/";
		scene.instagramURL = "https://www.instagram.com/";
		var localization = managers.GetComponent<LocalizationManager> ();
		localization.originalTexts = new [] { "Congratulation!\nYou've unlocked character UFO" };
		localization.localizedTexts = new [] { "Félicitations !\nTu as débloqué la voiture UFO" };
		// Fill runs after the values above, which it keeps, and before the lines below, which use
		// the wheelRect and lockIconRects it creates.
		Fill ();
		character.wheelRect.anchoredPosition = new Vector2 (0, -700);
		character.lockIconRects [0].localScale = Vector3.zero;	//the free car

		// A copy of the list, so objects made during Awake or Start get neither; every Awake runs
		// before any Start.
		foreach (var o in Engine.scene.ToArray ())
			o.SendMessage ("Awake");
		foreach (var o in Engine.scene.ToArray ())
			o.SendMessage ("Start");
	}

	// An object with a trigger collider, as walls, obstacles and pickups are without the shield.
	static GameObject Solid (string name, string tag)
	{
		var o = new GameObject (name);
		o.tag = tag;
		o.AddComponent<Collider2D> ().isTrigger = true;
		return o;
	}

	// In place of scene loading: every empty public reference gets a new object named after its
	// field, and every empty array 20 of them.
	static void Fill ()
	{
		// Only behaviours present when Fill starts are walked, so a behaviour it creates keeps its
		// own fields null.
		foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour> ())
			foreach (var field in behaviour.GetType ().GetFields ())
				if (!field.IsStatic && field.FieldType != typeof (string) && field.GetValue (behaviour) == null)
					field.SetValue (behaviour, field.FieldType.IsArray ? Many (field.FieldType.GetElementType (), field.Name) : Make (field.FieldType, field.Name));
	}

	static Array Many (Type type, string name)
	{
		var array = Array.CreateInstance (type, 20);
		// Elements are named after the field plus their index, as "carImgSprites5"; arrays of
		// value types keep their defaults.
		for (int i = 0; i < 20 && !type.IsValueType; i++)
			array.SetValue (Make (type, name + i), i);
		return array;
	}

	static object Make (Type type, string name)
	{
		if (type == typeof (GameObject))
			return new GameObject (name);
		if (type.IsSubclassOf (typeof (Component)))
			return new GameObject (name).AddComponent (type);
		var made = (Object)Activator.CreateInstance (type);
		made.name = name;
		return made;
	}

	public static void Run (string line)
	{
		// An empty line gives no words, so words [0] throws and the line is "not understood".
		var words = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words [0]) {
			case "frames":
				for (int i = int.Parse (words [1]); i > 0; i--)
					Frame ();
				return;
			case "touch":
				// Indexes match TouchPhase: began 0, moved 1, ended 3. No word gives Stationary,
				// since empty words are dropped.
				int phase = Array.IndexOf (new [] { "began", "moved", "", "ended" }, words [1]);
				if (phase < 0)
					break;
				Input.touches = new [] { new Touch { phase = (TouchPhase)phase, position = new Vector2 (float.Parse (words [2]), float.Parse (words [3])) } };
				return;
			case "click":
				// Finds a manager with a public parameterless method of that name; SendMessage
				// then calls it on every manager that has one.
				var button = managers.GetComponents<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().GetMethod (words [1], Type.EmptyTypes) != null);
				if (button == null)
					break;
				button.gameObject.SendMessage (words [1]);
				return;
			case "hit":
				var other = GameObject.Find (words [1]);
				if (other == null || other == car)
					break;
				Hit (other);
				return;
			case "pref":
				int number;
				// A whole number is stored as an int, anything else, such as a date, as a string.
				// A missing key throws into "not understood".
				string value = string.Join (" ", words.Skip (2));
				if (int.TryParse (value, out number))
					PlayerPrefs.SetInt (words [1], number);
				else
					PlayerPrefs.SetString (words [1], value);
				return;
			case "launch":
				Launch ();
				return;
			case "state":
				Console.WriteLine (State ());
				return;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
		}
		Console.WriteLine ("not understood: " + line + " (frames N, touch began|moved|ended X Y, click METHOD, hit NAME, pref KEY VALUE, launch, state)");
	}

	// One frame of 1/60 s; a finger that began or moved stays down, stationary, until it ends.
	static void Frame ()
	{
		Engine.Frame (1f / 60);
		// Began or Moved is seen for one frame only; Ended is seen once, then the touch is gone.
		if (Input.touchCount > 0 && Input.touches [0].phase == TouchPhase.Ended)
			Input.touches = new Touch [0];
		else if (Input.touchCount > 0)
			Input.touches [0].phase = TouchPhase.Stationary;
	}

	// Where either collider is a trigger both objects get OnTriggerEnter2D, else OnCollisionEnter2D.
	static void Hit (GameObject other)
	{
		var carCollider = car.GetComponent<Collider2D> ();
		var otherCollider = other.GetComponent<Collider2D> ();
		if (carCollider.isTrigger || otherCollider.isTrigger) {
			car.SendMessage ("OnTriggerEnter2D", otherCollider);
			other.SendMessage ("OnTriggerEnter2D", carCollider);
		} else {
			car.SendMessage ("OnCollisionEnter2D", new Collision2D ());
			other.SendMessage ("OnCollisionEnter2D", new Collision2D ());
		}
	}

	public static string State ()
	{
		var wheel = managers.GetComponent<CharacterManager> ().steeringWheelTransform;
		return string.Format ("{0} car ({1:0.00}, {2:0.00}) angle {3:0.0} speed {4:0.00} wheel {5:0.0} alive {6} shield {7} gems {8} character {9}",
			SceneManager.gameState, car.transform.position.x, car.transform.position.y, car.transform.eulerAngles.z, CharacterManager.currentSpeed,
			wheel.eulerAngles.z, CharacterManager.isAlive, CharacterManager.protectMode, CharacterManager.gem, PlayerPrefs.GetInt ("CurrentCharacter"));
	}
}
