/*
 * Fires an enemy shot. Instant spawns prefab at obj and plays clip, and the fired flag limits it
 * to one shot per second, even though _MoveToPlayer calls it on every frame the player is in
 * range.
 */
using UnityEngine;
using System.Collections;

public class _InstantiateEnemy : MonoBehaviour {
	public GameObject prefab;
	public Transform obj;
	public AudioSource source;
	public AudioClip clip;
	bool fired;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Instant()
	{
		if (!fired) {
			fired = true;
			StartCoroutine ("change");
			Instantiate (prefab, obj.position, obj.rotation);
			source.PlayOneShot (clip);

		}
	}
	IEnumerator change()
	{yield return new WaitForSeconds (1f);
		fired = false;
	}
}
