/*
 * Drives the player character: it starts at the gameplay spawn point with world gravity switched
 * off, and Update restores sideways gravity once the spawn clip has played through. While the
 * character touches a wall, a tap flips the sign of the x-axis gravity and mirrors the sprite;
 * entering and leaving a wall set and clear moveable, which gates that flip. A trigger hit costs
 * health, and a fatal one sets the game to Restore, drops the body under downward gravity and
 * starts waitAndShowReGenerate. proceedToReGenerate revives the player at the spawn point, while
 * proceedToDeath ends the run and returns to the main menu. Physics2D.gravity is global, so every
 * change here affects every 2D body in the scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class CharacterController : MonoBehaviour
{
	/// <summary>
	/// False points gravity toward -x with localScale.x 1; true points it toward +x with
	/// localScale.x -1.
	/// </summary>
	public bool bInvertGravity;

	/// <summary>
	/// Magnitude of the sideways gravity; its own sign also picks the direction of the small drift
	/// velocity given at spawn end and on death.
	/// </summary>
	public float gravity = 40f;
	
	[HideInInspector]
	public Animator characterAnimator;

	[HideInInspector]
	public GameManager gameManager;

	/// <summary>
	/// Gravity saved while the live value is zeroed for spawning or replaced for the death fall.
	/// </summary>
	Vector2 tempGravity;
	Transform rightSpark;
	Transform leftSpark;

	/// <summary>
	/// Last obstacle hit that has no Obstacle component; its parent object is destroyed on revive
	/// or on death.
	/// </summary>
	GameObject movingShuriken;
	public GameObject movingShurikenExplosion;
	public GameObject bloodSplatters;
	
	[HideInInspector]
	public bool _spawned;

	/// <summary>
	/// Starts at 1, so the first counted hit is fatal; proceedToReGenerate sets it back to 1.
	/// </summary>
	[HideInInspector]
	public int currHealth = 1;

    [HideInInspector]
    public int maxHealth = 1;

    /// <summary>
    /// True only between touching a wall and leaving it, so taps can flip gravity only while the
    /// character is on a wall.
    /// </summary>
    public bool moveable = true;

    #region Monobehaviour Functions
    /// <summary>
    /// Both SwordSparksRight and SwordSparksLeft children must exist, or the SetActive calls below
    /// throw on a null reference.
    /// </summary>
    void Awake()
	{
		characterAnimator = GetComponent<Animator>();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		gameManager = GameManager.Instance;
		bInvertGravity = false;
		Physics2D.gravity = new Vector2(-gravity, 0);

		foreach (Transform child in transform) 
		{
			if (child.name == "SwordSparksRight")
			{
				rightSpark = child;
			}
			if (child.name == "SwordSparksLeft")
			{
				leftSpark = child;
			}
		}

		moveable = true;
		characterAnimator.SetInteger("currentState", 3);
		gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		// With the default gravity of 40, this saves (-40, 0) before the line below zeroes gravity
		// so the character hangs still while spawning.
		tempGravity = Physics2D.gravity;
		Physics2D.gravity = new Vector2(0, 0);
		
		
		rightSpark.gameObject.SetActive(false);
		leftSpark.gameObject.SetActive(false);
		
		transform.position = GameplayController.Instance.characterSpawnPoint.transform.position;
	}

	public void stopAnimation()
	{
		characterAnimator.speed = 0;
	}

	public void startAnimation()
	{
		characterAnimator.speed = 1;
	}

	/// <summary>
	/// Repeats Awake's spawn setup but leaves moveable false and keeps the old tempGravity; gravity
	/// stays zero until Update sees the spawn clip end.
	/// </summary>
	public void reSetPlayer()
	{
		foreach (Transform child in transform) 
		{
			if (child.name == "SwordSparksRight")
			{
				rightSpark = child;
			}
			if (child.name == "SwordSparksLeft")
			{
				leftSpark = child;
			}
		}

		moveable = false;
		characterAnimator.SetInteger("currentState", 3);
		gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		Physics2D.gravity = new Vector2(0, 0);
		
		
		rightSpark.gameObject.SetActive(false);
		leftSpark.gameObject.SetActive(false);

		transform.position = GameplayController.Instance.characterSpawnPoint.transform.position;
	}

	/// <summary>
	/// During a transition this returns the state being entered, so the spawn check reacts to where
	/// the animator is heading.
	/// </summary>
	AnimatorStateInfo GetState()
	{
		if (characterAnimator.IsInTransition(0))
		{
			return characterAnimator.GetNextAnimatorStateInfo (0);
		} 
		else
		{
			return characterAnimator.GetCurrentAnimatorStateInfo (0);
		}
	}

	int GetStates()
	{
		if (characterAnimator.IsInTransition(0))
		{
			return characterAnimator.GetNextAnimatorStateInfo (0).nameHash;
		} 
		else
		{
			return characterAnimator.GetCurrentAnimatorStateInfo (0).nameHash;
		}
	}

    void Update()
	{
		// Resetting the rotation every frame keeps collisions from tilting the character.
		transform.rotation = Quaternion.identity;

		AnimatorStateInfo stateInfo = GetState (); 

		Camera cam = UIController.Instance.GetComponentInChildren<Camera>();
		// A normalizedTime above 1.0, such as 1.02, means the Spawn clip has played through at
		// least once.
		if (stateInfo.normalizedTime > 1.0f && stateInfo.IsName ("Spawn")) 
		{
			characterAnimator.SetInteger("currentState", 1);
			_spawned = true;
			moveable = false;
			GameplayController.Instance.StartScrolling();
			
			transform.GetComponent<BoxCollider2D>().enabled = true;
			
			// With the default gravity of 40 this branch is skipped and the drift is (-0.5, 0).
			if (gravity < 0)
			{
				gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0.5f, 0);
			}
			else
			{
				gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-0.5f, 0);
			}
			Physics2D.gravity = tempGravity;
			
			// Gravity and facing come from bInvertGravity, so a revived player keeps the wall side
			// they had before.
			Vector3 temp = transform.localScale;
			if (bInvertGravity)
			{
				Physics2D.gravity = new Vector3(gravity, 0, 0);
				temp.x = -1;
				transform.localScale = temp;
			}
			else
			{
				Physics2D.gravity = new Vector3(-gravity, 0, 0);
				temp.x = 1;
				transform.localScale = temp;
			}	
		}

		// The ray uses 3D Physics, so only 3D colliders under the UI camera can block the tap.
		if(cam != null)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit))
			{
				// A tap on pause or resume is consumed here: buttonClicked is cleared and Update
				// returns before the flip check.
				if (hit.collider.name == "BtnPause" || hit.collider.name == "BtnResume")
				{
					UIController.Instance.buttonClicked = string.Empty;
					return;
				}
			}
		}

		// GetKeyDown fires once per press, and the flip also needs wall contact, a finished spawn
		// and the Play state.
		if (Input.GetKeyDown(KeyCode.Mouse0) && moveable && _spawned)
		{
			if (gameManager.currentGameState != GameManager.GameState.Play) 
			{
				return;
			}
			bInvertGravity = !bInvertGravity;
			Vector3 temp = transform.localScale;
			// For example, with gravity 40 and the flag now true, gravity becomes (40, 0), scale.x
			// becomes -1 and Tap1 plays.
			if (bInvertGravity)
			{
				Physics2D.gravity = new Vector3(gravity, 0, 0);
				temp.x = -1;
				transform.localScale = temp;
				SoundManager.Instance.PlayPlayerSFXClip((int)SoundManager.SoundClipName.Tap1, false, 1);
			}
			else
			{
				Physics2D.gravity = new Vector3(-gravity, 0, 0);
				temp.x = 1;
				transform.localScale = temp;
				SoundManager.Instance.PlayPlayerSFXClip((int)SoundManager.SoundClipName.Tap2, false, 1);
			}		
			
			// Both sparks go dark on a flip; OnCollisionEnter2D lights the right one again on the
			// next wall.
			rightSpark.gameObject.SetActive(false);
			leftSpark.gameObject.SetActive(false);
		}
	}

	public void OnTriggerEnter2D(Collider2D other) 
	{
		// && binds tighter than ||, so Projectile hits count in any game state, while Obstacle
		// hits count only in Play.
		if (other.CompareTag("Projectile") || other.CompareTag("Obstacle") && GameManager.Instance.currentGameState == GameManager.GameState.Play) 
		{
			currHealth -= 1;
			Debug.Log ("Health is decreased " + currHealth);
			if (currHealth <= 0)
			{
				UIController.Instance.UIButtons[(int)UIController.UIButtonType.BOOST].SetActive(false);
				SoundManager.Instance.PlayWeaponSFXClip((int)SoundManager.SoundClipName.Hit, false, 1);
				// waitAndShowReGenerate checks for Restore two seconds later.
				gameManager.currentGameState = GameManager.GameState.Restore;
				characterAnimator.SetInteger("currentState", 2);
				rightSpark.gameObject.SetActive(false);
				leftSpark.gameObject.SetActive(false);
				StartCoroutine(waitAndShowReGenerate());
				// Disabling the collider stops further triggers, so health is not taken twice for
				// one death.
				transform.GetComponent<BoxCollider2D>().enabled = false;
				
				if (gravity < 0)
				{
					gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0.5f, 0);
				}
				else
				{
					gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-0.5f, 0);	
				}
				
				// The current sideways gravity is saved, then (0, -5) makes the body fall down the
				// screen.
				tempGravity = Physics2D.gravity;
				Physics2D.gravity = new Vector2(0, -5);

				SoundManager.Instance.StopAllSounds();


				if(other.gameObject.name == "Spear(Clone)")
				{
					SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Spear, false, 1);
				}
				else if(other.gameObject.name == "Massive Shuriken(Clone)")
				{
					SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Shuriken, false, 1);
				}
				else if(other.gameObject.name == "Tree(Clone)")
				{
					// Random.Range with ints excludes the upper bound, so this picks Tree1 or Tree2,
					// the entries just before Shuriken.
					SoundManager.Instance.PlaySFXClip(UnityEngine.Random.Range((int)SoundManager.SoundClipName.Tree1, (int)SoundManager.SoundClipName.Shuriken), false, 1);
				}
				else if(other.gameObject.name == "Mine(Clone)")
				{
					SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Mine, false, 1);
				}
				else{
					// Integer Range(1, 5) yields 1 to 4, one value per case.
					int randomIndex = UnityEngine.Random.Range(1, 5);
					switch(randomIndex)
					{
					case 1:
						//headPenetration
						SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Death1, false, 1);	
						break;
					case 2:
						//headExplosion
						SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Death2, false, 1);		
						break;
					case 3:
						//headLaser
						SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Death3, false, 1);		
						break;
					case 4:
						//headArm
						SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Death4, false, 1);		
						break;
					}
				}	
			}
			// This runs on every counted hit, fatal or not.
			if (other.CompareTag("Obstacle"))
			{
				if (other.gameObject.GetComponent<Obstacle>() != null)
				{
					if (other.gameObject.GetComponent<Obstacle>().isMine)
					{
						GameObject explosion = Instantiate(other.gameObject.GetComponent<Obstacle>().explosion, other.gameObject.transform.position, Quaternion.identity);
						// The explosion is parented to the mine's grandparent, so it survives the
						// Destroy of the mine below.
						explosion.transform.parent = other.gameObject.transform.parent.gameObject.transform.parent;
						// The +1 is needed because integer Range excludes its upper bound; this
						// lets Blast2 be picked.
						SoundManager.Instance.PlayWeaponSFXClip(UnityEngine.Random.Range((int)SoundManager.SoundClipName.Blast1, (int)SoundManager.SoundClipName.Blast2 + 1), false, 1);
						Destroy (other.gameObject);
					}
				}
				else
				{
					// Other obstacles stay in the scene with their collider off, so they cannot
					// trigger again until their parent is destroyed.
					movingShuriken = other.gameObject;
					other.gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			if(GoogleAnalytics.Instance)
			{
				GoogleAnalytics.Instance.LogScreen(other.gameObject.name);
			}

			// The splatter is made a child so it moves with the character, then shifted 0.1 left
			// and 0.5 up.
			GameObject blood = Instantiate (bloodSplatters, transform.position, Quaternion.identity);
			blood.transform.parent = transform;
			blood.transform.position =  new Vector3(blood.transform.position.x - 0.1f, blood.transform.position.y + 0.5f, blood.transform.position.z);
		}
		else if (other.CompareTag("PlayerDeadTrigger")) 
		{
			// Touching PlayerDeadTrigger removes the whole character object.
			Destroy (gameObject);
		}
		
	}

	/// <summary>
	/// Revives the player with Awake's spawn setup (state 3, zero velocity and gravity). _spawned
	/// stays true, so Update restores gravity when the spawn clip ends.
	/// </summary>
	public void proceedToReGenerate()
	{
		if(movingShuriken != null)
		{
			Destroy (movingShuriken.transform.parent.gameObject);
		}		
		SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Spawn, false, 1);
		characterAnimator.SetInteger("currentState", 3);
		gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		Physics2D.gravity = new Vector2(0, 0);
		rightSpark.gameObject.SetActive(false);
		leftSpark.gameObject.SetActive(false);
		moveable = false;
		
		// The Regenerate collider stays on until the WaitForEndOfFrame coroutine turns it off at
		// the next wall landing.
		Regenerate.Instance.GetComponent<BoxCollider2D>().enabled = true;	
		currHealth = 1;
		GameplayController.Instance.StopScrolling();
		gameManager.currentGameState = GameManager.GameState.Play;
		GameplayController.Instance.isGameResume = true;
		gameObject.transform.position = GameplayController.Instance.characterSpawnPoint.transform.position;

		gameManager.SendMessage("StateChangeNotificationCenter", gameManager.currentGameState);

		GameObject[] projectiles = GameObject.FindGameObjectsWithTag("Projectile");
		for (int i = 0; i < projectiles.Length; i++) 
		{
			Destroy(projectiles[i]);
		}

		GameObject[] splatters = GameObject.FindGameObjectsWithTag("Splatter");
		for (int i = 0; i < splatters.Length; i++) 
		{
			Destroy(splatters[i]);
		}
		
		// This undoes stopAnimation, which freezes the animator at speed 0.
		startAnimation();
	}
	
	/// <summary>
	/// Ends the run: it clears leftovers, lets the body fall with its collider off while scrolling
	/// goes on, switches to MainMenu, checks the high score, then reports and zeroes the obstacle
	/// counters.
	/// </summary>
	public void proceedToDeath()
	{
		GameplayController.Instance.previousDistance = 0;

		if(movingShuriken != null)
		{
			Destroy (movingShuriken.transform.parent.gameObject);
		}
		
		GameObject[] list = GameObject.FindGameObjectsWithTag("Splatter");
		for (int i = 0; i < list.Length; i++) 
		{
			Destroy(list[i]);
		}
		
		GameplayController.Instance.reSetScrollSpeed ();
		rightSpark.gameObject.SetActive(false);
		leftSpark.gameObject.SetActive(false);
		Regenerate.Instance.GetComponent<BoxCollider2D>().enabled = false;	
		GameplayController.Instance.StartScrolling();
		transform.GetComponent<BoxCollider2D>().enabled = false;
		
		if (gravity < 0)
		{
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0.5f, 0);
		}
		else
		{
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-0.5f, 0);	
		}
		Physics2D.gravity = new Vector2(0, -5);
	
		gameManager.currentGameState = GameManager.GameState.MainMenu;
        UIController.Instance.firstEverGameState = GameManager.GameState.MainMenu;
		gameManager.SendMessage("StateChangeNotificationCenter", gameManager.currentGameState);

		characterAnimator.SetInteger("currentState", 2);
		GameplayController.Instance.isGameResume = false;
		GameplayController.Instance.CheckHighScore();

		// Values follow the label order, so counts 2,0,1,0,0,3,1 give "...Tree >2-0-1-0-0-3-1";
		// PlayerPrefs.GetInt returns 0 for keys never saved.
		UniversalAnalytics.LogEvent("Total Obstacles", "Bow-MassiveShuriken-Mine-ShurikenHorizontal-ShurikenVertical-Spear-Tree >" + 
		                            PlayerPrefs.GetInt ("Bow").ToString () + "-" +
                                    PlayerPrefs.GetInt ("Massive Shuriken").ToString () + "-" +
                                    PlayerPrefs.GetInt ("Mine").ToString () + "-" +
                                    PlayerPrefs.GetInt ("Shuriken Horizontal").ToString () + "-" +
                                    PlayerPrefs.GetInt ("Shuriken Vertical").ToString () + "-" +
                                    PlayerPrefs.GetInt ("Spear").ToString () + "-" +
                                    PlayerPrefs.GetInt ("Tree").ToString (), 0);
		// The counters are zeroed only after logging, so the next run starts from 0.
		PlayerPrefs.SetInt ("Bow", 0);
		PlayerPrefs.SetInt ("Spear", 0);
		PlayerPrefs.SetInt ("Massive Shuriken", 0);
		PlayerPrefs.SetInt ("Shuriken Horizontal", 0);
		PlayerPrefs.SetInt ("Shuriken Vertical", 0);
		PlayerPrefs.SetInt ("Mine", 0);
		PlayerPrefs.SetInt ("Tree", 0);
		
	}
	
	/// <summary>
	/// Two seconds after a fatal hit, this finishes the loss if nothing has moved the game out of
	/// Restore in the meantime.
	/// </summary>
	IEnumerator waitAndShowReGenerate()
	{
		yield return new WaitForSeconds(2);

		if (gameManager.currentGameState == GameManager.GameState.Restore)
		{
			//no more keys
			if (PlayerPrefs.GetInt ("keys") <= 0)
			{
				//if did not play an ad
				if (!GameManager.Instance.adPlayed)
				{
					Debug.Log ("Lost");
					UIController.Instance.deathAnalytics();
					SoundManager.Instance.sfxAudioSource.Stop();
					SoundManager.Instance.sfxWeaponAudioSource.Stop();
					Regenerate.Instance.GetComponent<BoxCollider2D>().enabled = false;
					GameManager.Instance.currentGameState = GameManager.GameState.Win;
					UIController.Instance.ChangeGameState(GameManager.Instance.currentGameState);

					GameplayController.Instance.updateCurrentScore();
					UIController.Instance.UpdateUI();
					GameplayController.Instance.previousDistance = GameplayController.Instance.verticalDistance;
					// The no-keys, no-ad branch differs from the other two only here: it uses
					// SettingsforVideoAds and skips the ad toggle.
					UIController.Instance.SettingsforVideoAds();
					UIController.Instance.ResetEveryTween();

					GameplayController.Instance.StopScrolling();
					UIController.Instance.reGenerationKeys.text = "0";
				}
				else
				{
					Debug.Log ("Lost");
					// The flag alternates on each loss and the ad shows only when it was false;
					// for example, loss one shows the ad and sets true, and loss two sets false
					// without an ad.
					if (AdsManager.shouldShowGameOver)
					{
						AdsManager.shouldShowGameOver = false;
					}
					else
					{
						AdsManager.shouldShowGameOver = true;
						AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
					}

					UIController.Instance.deathAnalytics();
					SoundManager.Instance.sfxAudioSource.Stop();
					SoundManager.Instance.sfxWeaponAudioSource.Stop();
					Regenerate.Instance.GetComponent<BoxCollider2D>().enabled = false;
					GameManager.Instance.currentGameState = GameManager.GameState.Win;
					UIController.Instance.ChangeGameState(GameManager.Instance.currentGameState);

					GameplayController.Instance.updateCurrentScore();
					UIController.Instance.UpdateUI();
					GameplayController.Instance.previousDistance = GameplayController.Instance.verticalDistance;
					UIController.Instance.SettingsforDefeat();
					UIController.Instance.ResetEveryTween();

					GameplayController.Instance.StopScrolling();
					UIController.Instance.reGenerationKeys.text = "0";
				}
			}
			else
			{
				Debug.Log ("Lost");
				if (AdsManager.shouldShowGameOver)
				{
					AdsManager.shouldShowGameOver = false;
				}
				else
				{
					AdsManager.shouldShowGameOver = true;
					AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
				}

				UIController.Instance.deathAnalytics();
				SoundManager.Instance.sfxAudioSource.Stop();
				SoundManager.Instance.sfxWeaponAudioSource.Stop();
				Regenerate.Instance.GetComponent<BoxCollider2D>().enabled = false;
				GameManager.Instance.currentGameState = GameManager.GameState.Win;
				UIController.Instance.ChangeGameState(GameManager.Instance.currentGameState);

				GameplayController.Instance.updateCurrentScore();
				UIController.Instance.UpdateUI();
				GameplayController.Instance.previousDistance = GameplayController.Instance.verticalDistance;
				UIController.Instance.SettingsforDefeat();
				UIController.Instance.ResetEveryTween();

				GameplayController.Instance.StopScrolling();
				UIController.Instance.reGenerationKeys.text = "0";
			}
		}
		else if (UIController.Instance.UIMenus[(int)UIController.UIMenuType.GAMEOVER].activeSelf)
		{
			// If the state has already left Restore but the game-over menu is open, only scrolling
			// and flipping are stopped.
			GameplayController.Instance.StopScrolling();
			moveable = false;
		}
	}
		
	void OnCollisionEnter2D(Collision2D collision) 
	{
		if (collision.gameObject.CompareTag("WallLeft")) 
		{
			SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Slide, true, 1);
			// Animator state 0 and disabling the Regenerate collider wait until the end of this
			// frame.
			StartCoroutine(WaitForEndOfFrame());
			// The left wall lights SwordSparksRight, and the right wall lights SwordSparksLeft.
			rightSpark.gameObject.SetActive(true);
			leftSpark.gameObject.SetActive(false);
			moveable = true;
		}
		else if (collision.gameObject.CompareTag("WallRight"))
		{
			SoundManager.Instance.PlaySFXClip((int)SoundManager.SoundClipName.Slide, true, 1);
			StartCoroutine(WaitForEndOfFrame());
			leftSpark.gameObject.SetActive(true);
			rightSpark.gameObject.SetActive(false);
			moveable = true;		
		}	
	}
	
	/// <summary>
	/// Leaving either wall puts the character airborne: state 1, sparks off, taps ignored, and the
	/// sliding sound stopped through sfxAudioSource.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll)
	{
		if (coll.gameObject.CompareTag ("WallLeft")) 
		{
			Debug.Log ("LEFT WALL");
			rightSpark.gameObject.SetActive (false);
			leftSpark.gameObject.SetActive (false);
			moveable = false;
			characterAnimator.SetInteger("currentState", 1);
			SoundManager.Instance.sfxAudioSource.Stop();
		}
		else if (coll.gameObject.CompareTag ("WallRight")) 
		{
			Debug.Log ("RIGHT WALL");
			characterAnimator.SetInteger("currentState", 1);
			rightSpark.gameObject.SetActive (false);
			leftSpark.gameObject.SetActive (false);
			moveable = false;
			SoundManager.Instance.sfxAudioSource.Stop();
		}
	}

	IEnumerator WaitForEndOfFrame()
	{
		yield return new WaitForEndOfFrame();
		characterAnimator.SetInteger("currentState", 0);
		Regenerate.Instance.GetComponent<BoxCollider2D>().enabled = false;
	}

	#endregion
}
