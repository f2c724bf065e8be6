using UnityEngine;

/// <summary>
/// The scene object whose BoxCollider2D the character switches on at a revive and off once it lands.
/// </summary>
public class Regenerate : MonoBehaviour
{
	private static Regenerate instance;

	public static Regenerate Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(Regenerate)) as Regenerate;
			}
			return instance;
		}
	}
}
