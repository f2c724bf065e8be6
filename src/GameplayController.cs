using UnityEngine;

public class GameplayController : MonoBehaviour
{
	public GameObject characterSpawnPoint;

	/// <summary>
	/// Cloned for a run once the old body is gone.
	/// </summary>
	public GameObject characterPrefab;

	public float startScrollSpeed = 2f;

	public float scrollAcceleration = 0.05f;

	[HideInInspector]
	public bool isGameResume;

	[HideInInspector]
	public float verticalDistance;

	[HideInInspector]
	public float previousDistance;

	[HideInInspector]
	public int currentScore;

	private float scrollSpeed;

	private bool isScrolling;

	private static GameplayController instance;

	public static GameplayController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(GameplayController)) as GameplayController;
			}
			return instance;
		}
	}

	private void Awake()
	{
		reSetScrollSpeed();
	}

	private void Update()
	{
		// The distance only grows in Play, so a pause or a death holds it.
		if (isScrolling && GameManager.Instance.currentGameState == GameManager.GameState.Play)
		{
			verticalDistance += scrollSpeed * Time.deltaTime;
			scrollSpeed += scrollAcceleration * Time.deltaTime;
		}
	}

	/// <summary>
	/// A resumed run goes on from previousDistance; any other starts from 0.
	/// </summary>
	public void StartScrolling()
	{
		verticalDistance = isGameResume ? previousDistance : 0f;
		isScrolling = true;
	}

	public void StopScrolling()
	{
		isScrolling = false;
	}

	public void reSetScrollSpeed()
	{
		scrollSpeed = startScrollSpeed;
	}

	public void updateCurrentScore()
	{
		currentScore = (int)verticalDistance;
	}

	public void CheckHighScore()
	{
		if (currentScore > PlayerPrefs.GetInt("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore", currentScore);
		}
	}
}
