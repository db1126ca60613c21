/*
 * Lowers a health bar's fill on trigger contact and copies it into _GameConstants.health, with the
 * saved mode deciding what counts. In mode 0 each "Enemy" contact takes 0.04 and, unless "shoot"
 * is playing, plays "damage", which Idle returns to "idle" a second later; in any other mode each
 * "car" contact takes 0.02.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class _PlayerHealth : MonoBehaviour {
	public Image playerHealth;

	// Use this for initialization
	void Awake () {
	
	}
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		if(PlayerPrefs.GetInt(_GameConstants.mode)==0)
		{
		if (other.CompareTag ("Enemy")) {
				// From a full bar of 1, about 25 enemy contacts empty it.
				playerHealth.fillAmount-=0.04f;
				_GameConstants.health=playerHealth.fillAmount;
			if(!_GameConstants.anim.IsPlaying("shoot"))
			{
				_GameConstants.anim.Play("damage");	
				StartCoroutine("Idle");

			}
				Debug.Log("player damage");
		}
		}
		else
		{
			Debug.Log("Health of car"+playerHealth.fillAmount);
			if(other.CompareTag("car"))
			{
				playerHealth.fillAmount-=0.02f;
				_GameConstants.health=playerHealth.fillAmount;
			}

		}
	}
	IEnumerator Idle()
	{
		yield return new WaitForSeconds(1);
		_GameConstants.anim.Play("idle");	
		StopCoroutine("Idle");
		
	}
}
