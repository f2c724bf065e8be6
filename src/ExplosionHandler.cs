/*
 * Removes its GameObject about 0.2 seconds after its first Update, which starts another
 * delayed-destroy coroutine on every frame.
 */
using System.Collections;
using UnityEngine;

public class ExplosionHandler : MonoBehaviour
{
	#region Monobehaviour Functions/ Coroutines
		IEnumerator KillOnAnimationEnd()
	    {	
			yield return new WaitForSeconds(0.2f);
			Destroy(gameObject);
		}

		void Update()
	    {
	        StartCoroutine(KillOnAnimationEnd());
	    }
	#endregion
}
