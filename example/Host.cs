/*
 * Drives the game's scripts without the engine. The constructor builds the scene under root
 * objects that Make leaves inactive, so no Awake runs until every field is set and the roots are
 * activated in the last loop. It then runs one frame so each Start has run. Run turns a command
 * into a tap, a trigger message or a slider change, steps frames and answers with Describe. Frame
 * steps the engine, then moves the character along x under the x part of gravity, keeping wall at
 * -1, 0 or 1 and sending collision enter and exit messages when it changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene as the Unity scene would, with blank placeholder clips, turns
/// commands into taps and contacts, steps frames, and plays the physics' part and no more: the body
/// lies on the wall that gravity points to while its collider is on.
/// </summary>
public class Host
{
	/// <summary>
	/// One frame is 1/30 s; wait turns seconds into frames with it, and Frame integrates gravity
	/// over it.
	/// </summary>
	public const float FrameTime = 1f / 30;

	/// <summary>
	/// The walls sit at x = -1 and 1, and the body's x is clamped between them.
	/// </summary>
	const float WallX = 1;

	/// <summary>
	/// y = -5 is outside every button box, which reaches 0.5 around y = 0, so an empty tap hits
	/// nothing.
	/// </summary>
	static readonly Vector3 emptySpot = new Vector3(0, -5, 0);

	readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
	readonly Dictionary<string, GameObject> obstacles = new Dictionary<string, GameObject>();
	/// <summary>
	/// Index 0 is the left wall and 1 the right; (wall + 1) / 2 maps wall -1 to 0 and wall 1 to 1.
	/// </summary>
	readonly GameObject[] walls = new GameObject[2];
	readonly GameObject deadTrigger;
	CharacterController body;
	/// <summary>
	/// -1 while the body lies on the left wall, 1 on the right, 0 otherwise.
	/// </summary>
	int wall;

	public Host()
	{
		Engine.Reset();
		GameObject manager = Make("GameManager", null);
		manager.AddComponent<GameManager>();

		GameObject ui = Make("UIController", null);
		UIController uiController = ui.AddComponent<UIController>();
		Make("Camera", ui.transform).AddComponent<Camera>();
		// There is one row per UIMenuType, in enum order. A button's x is twice its place in its
		// row (0, 2, 4), so a tap on its position lands only in its own box.
		string[][] menuButtons = { new[] { "BtnPlay" }, new[] { "BtnPause", "BtnBoost" }, new[] { "BtnResume" }, new[] { "BtnRevive", "BtnVideo", "BtnHome" } };
		uiController.UIMenus = new GameObject[menuButtons.Length];
		for (int i = 0; i < menuButtons.Length; i++)
		{
			uiController.UIMenus[i] = Make(((UIController.UIMenuType)i).ToString(), ui.transform);
			for (int j = 0; j < menuButtons[i].Length; j++)
			{
				buttons[menuButtons[i][j]] = Make(menuButtons[i][j], uiController.UIMenus[i].transform, 2 * j);
				buttons[menuButtons[i][j]].AddComponent<BoxCollider>();
			}
		}
		// The order must follow UIButtonType: BOOST, REVIVE, VIDEO.
		uiController.UIButtons = new[] { buttons["BtnBoost"], buttons["BtnRevive"], buttons["BtnVideo"] };
		uiController.bgmVolumeSlider = Make("BGMVolume", ui.transform).AddComponent<Slider>();
		uiController.sfxVolumeSlider = Make("SFXVolume", ui.transform).AddComponent<Slider>();
		// The sliders are set before the UI wakes, so no listener exists yet and PlayerPrefs is
		// not written; later bgm and sfx commands that change the value do write it.
		uiController.bgmVolumeSlider.value = uiController.sfxVolumeSlider.value = 1;
		uiController.currentScoreText = Make("Score", ui.transform).AddComponent<Text>();
		uiController.highScoreText = Make("HighScore", ui.transform).AddComponent<Text>();
		uiController.reGenerationKeys = Make("Keys", ui.transform).AddComponent<Text>();

		GameObject explosion = Make("Explosion", null);
		explosion.AddComponent<ExplosionHandler>();
		GameObject gameplay = Make("GameplayController", null);
		GameplayController gameplayController = gameplay.AddComponent<GameplayController>();
		// The character spawns at x = -1, on the left wall.
		gameplayController.characterSpawnPoint = Make("SpawnPoint", gameplay.transform, -WallX);
		gameplayController.characterPrefab = Make("Character", null);
		// Animator state 3 is named Spawn and lasts 1 s, so its normalizedTime reaches 1 after 30
		// frames at speed 1.
		gameplayController.characterPrefab.AddComponent<Animator>().controller[3] = ("Spawn", 1f);
		gameplayController.characterPrefab.AddComponent<Rigidbody2D>();
		// While this collider is off, hit is ignored, and Frame neither stops the body at a wall
		// nor reports contact.
		gameplayController.characterPrefab.AddComponent<BoxCollider2D>().enabled = false;
		Make("SwordSparksRight", gameplayController.characterPrefab.transform);
		Make("SwordSparksLeft", gameplayController.characterPrefab.transform);
		CharacterController character = gameplayController.characterPrefab.AddComponent<CharacterController>();
		character.movingShurikenExplosion = explosion;
		character.bloodSplatters = Make("BloodSplatters", null, 0, "Splatter");

		GameObject regenerate = Make("Regenerate", null);
		regenerate.AddComponent<BoxCollider2D>();
		regenerate.AddComponent<Regenerate>();

		GameObject sound = Make("SoundManager", null);
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.bgmClips = new[] { Clip("MainMenuBGM"), Clip("PlayBGM") };
		soundManager.sfxClips = Enum.GetNames(typeof(SoundManager.SoundClipName)).Select(Clip).ToArray();

		GameObject analytics = Make("GoogleAnalytics", null);
		analytics.AddComponent<GoogleAnalytics>();
		walls[0] = Make("WallLeft", null, -WallX, "WallLeft");
		walls[1] = Make("WallRight", null, WallX, "WallRight");
		deadTrigger = Make("PlayerDeadTrigger", null, 0, "PlayerDeadTrigger");
		deadTrigger.AddComponent<BoxCollider2D>();

		GameObject level = Make("Level", null);
		foreach (string name in new[] { "Spear", "Massive Shuriken", "Tree", "Shuriken Horizontal", "Shuriken Vertical", "Mine", "Arrow" })
		{
			GameObject prefab = Make(name, null, 0, name == "Arrow" ? "Projectile" : "Obstacle");
			prefab.AddComponent<BoxCollider2D>();
			if (name == "Mine")
			{
				Obstacle mine = prefab.AddComponent<Obstacle>();
				mine.isMine = true;
				mine.explosion = explosion;
			}
			// hit acts on this clone, not on the prefab. Instantiate wakes the clone, which is
			// then moved under a row of the still inactive Level.
			obstacles[name] = UnityEngine.Object.Instantiate(prefab);
			obstacles[name].transform.parent = Make("Row " + name, level.transform).transform;
		}

		// Activation order is Awake order, from GameManager to Level. The prefabs, Explosion and
		// BloodSplatters are never activated here.
		foreach (GameObject root in new[] { manager, ui, gameplay, regenerate, sound, analytics, walls[0], walls[1], deadTrigger, level })
		{
			root.SetActive(true);
		}
		// This frame runs every Start, so the first game state is set before Describe.
		Frame();
	}

	/// <summary>
	/// A root object is made inactive, as a prefab is kept, until the scene is woken.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x = 0, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(parent != null);
		gameObject.transform.parent = parent;
		gameObject.transform.position = new Vector3(x, 0, 0);
		gameObject.tag = tag;
		return gameObject;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public CharacterController Body
	{
		// The prefab is inactive, so this finds a spawned clone, or null when none exists.
		get { return UnityEngine.Object.FindObjectOfType(typeof(CharacterController)) as CharacterController; }
	}

	public string Wall
	{
		get { return wall == 0 ? "none" : walls[(wall + 1) / 2].name; }
	}

	/// <summary>
	/// Runs one command and tells what follows; an unknown one is said to be so.
	/// </summary>
	public string Run(string line)
	{
		// Split(' ', 2) keeps the rest of the line as one argument, so a name with a space, such
		// as Massive Shuriken, works.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		float number;
		bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		// With an argument that is not a button name, the command falls to the unknown branch and
		// steps no frame.
		if (words[0] == "tap" && (argument == "" || buttons.ContainsKey(argument)))
		{
			Engine.Tap(argument == "" ? emptySpot : buttons[argument].transform.position);
		}
		else if (words[0] == "hit" && obstacles.ContainsKey(argument))
		{
			// A destroyed clone tests false, which gives a null obstacle and no message. The
			// command still steps a frame.
			Collider2D obstacle = obstacles[argument] ? obstacles[argument].GetComponent<Collider2D>() : null;
			CharacterController character = Body;
			if (obstacle && obstacle.enabled && character && character.GetComponent<BoxCollider2D>().enabled)
			{
				character.SendMessage("OnTriggerEnter2D", obstacle);
			}
		}
		else if (words[0] == "fall" && argument == "")
		{
			if (Body)
			{
				Body.SendMessage("OnTriggerEnter2D", deadTrigger.GetComponent<Collider2D>());
			}
		}
		else if ((words[0] == "bgm" || words[0] == "sfx") && isNumber)
		{
			(words[0] == "bgm" ? UIController.Instance.bgmVolumeSlider : UIController.Instance.sfxVolumeSlider).value = number;
		}
		else if (words[0] == "wait" && isNumber)
		{
			// Frames 1 to N-1 run here, plus one at line end. For wait 1, N = round(1 / (1/30)) =
			// 30, giving 29 + 1 = 30 frames; wait 0 still steps one frame.
			for (int frame = 1; frame < Math.Round(number / FrameTime); frame++)
			{
				Frame();
			}
		}
		else
		{
			return "unknown command: " + line;
		}
		// The tap set above is read by this frame's Update, and Step releases the mouse before
		// returning.
		Frame();
		return Describe();
	}

	void Frame()
	{
		Engine.Step(FrameTime);
		CharacterController found = Body;
		// When the body is a new clone or was destroyed, wall drops to 0 and no exit message is
		// sent for the old one.
		if (body != found)
		{
			body = found;
			wall = 0;
		}
		if (!body)
		{
			return;
		}
		Rigidbody2D rigidbody = body.GetComponent<Rigidbody2D>();
		bool colliding = body.GetComponent<BoxCollider2D>().enabled;
		float gravity = Physics2D.gravity.x;
		// Euler step on x only. For example, gravity.x = -9 from rest gives speed -0.3 and moves x
		// by -0.01 in one frame; y is never moved.
		float speed = rigidbody.velocity.x + gravity * FrameTime;
		Vector3 position = body.transform.position;
		position.x = Math.Clamp(position.x + speed * FrameTime, -WallX, WallX);
		body.transform.position = position;
		// Contact needs the collider on, nonzero gravity, x clamped exactly onto a wall, and
		// gravity pointing at that wall. Contact zeroes the x velocity.
		int touched = colliding && gravity != 0 && Math.Abs(position.x) == WallX && Math.Sign(gravity) == Math.Sign(position.x) ? Math.Sign(gravity) : 0;
		rigidbody.velocity = new Vector2(touched == 0 ? speed : 0, rigidbody.velocity.y);
		if (touched == wall)
		{
			return;
		}
		// If the collider went off while the body was on a wall, no exit is sent and wall just
		// becomes 0.
		if (wall != 0 && colliding)
		{
			body.SendMessage("OnCollisionExit2D", new Collision2D(walls[(wall + 1) / 2]));
		}
		wall = touched;
		if (wall != 0)
		{
			body.SendMessage("OnCollisionEnter2D", new Collision2D(walls[(wall + 1) / 2]));
		}
	}

	/// <summary>
	/// The state, gravity, wall, menu and buttons shown, texts, and each audio source.
	/// </summary>
	public string Describe()
	{
		UIController ui = UIController.Instance;
		SoundManager sound = SoundManager.Instance;
		string[] sourceNames = { "menu music", "play music", "sfx", "weapon", "player" };
		AudioSource[] sources = { sound.mainMenuBGMAudioSource, sound.playBGMAudioSource, sound.sfxAudioSource, sound.sfxWeaponAudioSource, sound.sfxPlayerAudioSource };
		return FormattableString.Invariant($"{GameManager.Instance.currentGameState} | gravity ({Physics2D.gravity.x}, {Physics2D.gravity.y}) | wall {Wall}")
			+ " | menu " + string.Join(" ", ui.UIMenus.Where(menu => menu.activeSelf).Select(menu => menu.name))
			+ " [" + string.Join(" ", buttons.Values.Where(button => button.activeSelf && button.transform.parent.gameObject.activeSelf).Select(button => button.name)) + "]"
			+ " | score " + ui.currentScoreText.text + ", high score " + ui.highScoreText.text + ", keys " + ui.reGenerationKeys.text
			+ " | " + string.Join(", ", sources.Select((source, i) => FormattableString.Invariant($"{sourceNames[i]} {source.clip?.name ?? "-"} {source.volume:0.##} {(source.isPlaying ? "playing" : "stopped")}")));
	}
}
