using UnityEngine;
using System.Collections;

/// <summary>
/// On the muzzle tagged PlayerCube; each shot shows the muzzle flash for a moment.
/// </summary>
public class PlayerShooting : MonoBehaviour {
	public GameObject flash;
	public float flashTime = 0.1f;

	public void Shoot () {
		flash.SetActive (true);
		StopCoroutine ("HideFlash");
		StartCoroutine ("HideFlash");
	}

	IEnumerator HideFlash () {
		yield return new WaitForSeconds (flashTime);
		flash.SetActive (false);
	}
}
