/*
 * Keeps an enemy's health on an Image fill. Each trigger contact with a "Gun1"-tagged collider
 * takes 0.05 off, plays "damage", and goes back to "idle" after 1 s. Update sees an empty bar
 * once, plays "dead" and disables Enemy 5 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class _EnemyHealth : MonoBehaviour {

	public Animation anim;
	public Image health;
	public GameObject Enemy;
	private bool dead=false;
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Gun1"))
		{
			anim.Play("damage");
			health.fillAmount=health.fillAmount-0.05f;
			Debug.Log("Amount of health : "+health.fillAmount);
			Debug.Log("Enemy damage");
			StartCoroutine("Idle");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The dead flag makes sure the Dead coroutine starts only once, even though the bar stays
		// empty on later frames.
		if (health.fillAmount <= 0.0f&& !dead)
		{
			dead = true;
			StartCoroutine ("Dead");
		}
	}
	IEnumerator Dead()
	{
		anim.Play ("dead");
		Debug.Log ("Dead animation play");
		yield return new WaitForSeconds (5f);
		Enemy.SetActive (false);
	}
	IEnumerator Idle()
	{
		
		yield return new WaitForSeconds(1f);
		
		// A hit taken after death must not replace the death animation with idle.
		if(!dead)
		{
			anim.Play("idle");
		}
	}
}
