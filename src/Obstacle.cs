using UnityEngine;

/// <summary>
/// Marks an obstacle that explodes on contact, such as a mine, and the explosion it leaves.
/// </summary>
public class Obstacle : MonoBehaviour
{
	public bool isMine;

	public GameObject explosion;
}
