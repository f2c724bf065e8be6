/*
 * Holds the current game state, found through a cached scene lookup, and passes each state change
 * it is sent on to every subscriber of OnGameStateChanged.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// UIController indexes its menu table by these values, so their order must stay as it is.
	/// </summary>
	public enum GameState
	{
		MainMenu,
		Play,
		Pause,
		Restore,
		Win
	}

	public GameState currentGameState;

	public bool adPlayed;

	public event Action<GameState> OnGameStateChanged;

	private static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return instance;
		}
	}

	/// <summary>
	/// Reached through SendMessage; tells every listener of the state given.
	/// </summary>
	public void StateChangeNotificationCenter(GameState changedState)
	{
		if (OnGameStateChanged != null)
		{
			OnGameStateChanged(changedState);
		}
	}
}
