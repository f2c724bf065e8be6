/*
 * Binds the menus, buttons, sliders and texts to the game. Each frame with a mouse press, it casts
 * a ray from its child camera, and the name of the collider hit picks a button action. Actions
 * change the game state through ChangeGameState, which sets GameManager's state and then sends it,
 * so the menu switch in gameManager_OnGameStateChanged runs. Other scripts call UpdateUI and the
 * Settings methods to refresh texts and the game-over buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
	public enum UIMenuType
	{
		MAINMENU,
		GAMEPLAY,
		PAUSE,
		GAMEOVER
	}

	public enum UIButtonType
	{
		BOOST,
		REVIVE,
		VIDEO
	}

	public GameObject[] UIMenus;

	public GameObject[] UIButtons;

	public Slider bgmVolumeSlider;

	public Slider sfxVolumeSlider;

	public Text currentScoreText;

	public Text highScoreText;

	public Text reGenerationKeys;

	[HideInInspector]
	public string buttonClicked;

	public GameManager.GameState firstEverGameState = GameManager.GameState.MainMenu;

	private static UIController instance;

	public static UIController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(UIController)) as UIController;
			}
			return instance;
		}
	}

	private void Awake()
	{
		// Each slider change is stored at once under BGMVolume or SFXVolume.
		bgmVolumeSlider.onValueChanged.AddListener(value => PlayerPrefs.SetFloat("BGMVolume", value));
		sfxVolumeSlider.onValueChanged.AddListener(value => PlayerPrefs.SetFloat("SFXVolume", value));
	}

	private void Start()
	{
		// The handler is subscribed before the first state is set, so that first change already
		// shows its menu.
		GameManager.Instance.OnGameStateChanged += gameManager_OnGameStateChanged;
		ChangeGameState(firstEverGameState);
	}

	private void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Mouse0))
		{
			return;
		}
		Ray ray = GetComponentInChildren<Camera>().ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (!Physics.Raycast(ray, out hit))
		{
			return;
		}
		buttonClicked = hit.collider.name;
		CharacterController character = FindObjectOfType(typeof(CharacterController)) as CharacterController;
		switch (buttonClicked)
		{
		case "BtnPlay":
			GameManager.Instance.adPlayed = false;
			// An existing character is reset rather than cloned again, so only one body exists.
			if (character != null)
			{
				character.reSetPlayer();
			}
			else
			{
				Instantiate(GameplayController.Instance.characterPrefab);
			}
			ChangeGameState(GameManager.GameState.Play);
			break;
		case "BtnPause":
			character.stopAnimation();
			ChangeGameState(GameManager.GameState.Pause);
			break;
		case "BtnResume":
			character.startAnimation();
			ChangeGameState(GameManager.GameState.Play);
			break;
		case "BtnRevive":
			// A key is spent before the revive starts; SettingsforDefeat shows this button only
			// while keys > 0.
			PlayerPrefs.SetInt("keys", PlayerPrefs.GetInt("keys") - 1);
			character.proceedToReGenerate();
			break;
		case "BtnVideo":
			GameManager.Instance.adPlayed = true;
			character.proceedToReGenerate();
			break;
		case "BtnHome":
			character.proceedToDeath();
			break;
		}
	}

	/// <summary>
	/// Shows the menu of the state given and hides the others; Restore keeps the gameplay menu.
	/// </summary>
	private void gameManager_OnGameStateChanged(GameManager.GameState changedState)
	{
		// Each GameState is mapped by its index. For example, Restore (3) maps to GAMEPLAY (1), so
		// only UIMenus[1] stays active.
		UIMenuType[] stateMenus = { UIMenuType.MAINMENU, UIMenuType.GAMEPLAY, UIMenuType.PAUSE, UIMenuType.GAMEPLAY, UIMenuType.GAMEOVER };
		for (int i = 0; i < UIMenus.Length; i++)
		{
			UIMenus[i].SetActive(i == (int)stateMenus[(int)changedState]);
		}
	}

	public void ChangeGameState(GameManager.GameState state)
	{
		// The state is set before the message, so listeners already read it as current.
		GameManager.Instance.currentGameState = state;
		GameManager.Instance.SendMessage("StateChangeNotificationCenter", state);
	}

	public void UpdateUI()
	{
		currentScoreText.text = GameplayController.Instance.currentScore.ToString();
		highScoreText.text = PlayerPrefs.GetInt("HighScore").ToString();
		// A key that was never stored shows as 0.
		reGenerationKeys.text = PlayerPrefs.GetInt("keys").ToString();
	}

	public void SettingsforVideoAds()
	{
		// UIButtons is indexed by UIButtonType, so its order must match the enum.
		UIButtons[(int)UIButtonType.VIDEO].SetActive(true);
		UIButtons[(int)UIButtonType.REVIVE].SetActive(false);
	}

	public void SettingsforDefeat()
	{
		UIButtons[(int)UIButtonType.VIDEO].SetActive(false);
		UIButtons[(int)UIButtonType.REVIVE].SetActive(PlayerPrefs.GetInt("keys") > 0);
	}

	public void ResetEveryTween()
	{
		foreach (GameObject menu in UIMenus)
		{
			menu.transform.localScale = new Vector3(1, 1, 1);
		}
	}

	public void deathAnalytics()
	{
		// The distance is truncated, so 12.9 is logged as 12.
		UniversalAnalytics.LogEvent("Death Distance", "Distance", (int)GameplayController.Instance.verticalDistance);
	}
}
