/*
 * Enemy behaviour chosen by distance to the player every frame. Between 3 and brake it stops and
 * attacks, playing the melee clip for U3DMesh or otherwise shooting through EnemyBullet. Beyond
 * brake and under 100 it turns _MoveEnemy on and walks. Trigger hits drain the health fill, and
 * Dead adds 500 score, then after 2 s counts the kill and disables Enemy.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class _MoveToPlayer : MonoBehaviour {
	public GameObject player;
	float distance;
	public Animation anim;
	public Image health;
	public GameObject Enemy;
	bool dead=false;
	_MoveEnemy move;
	public float brake;
	float tempBreak;
	public _InstantiateEnemy EnemyBullet;
	public AudioClip damageSound;
	public AudioSource source;
	// Use this for initialization
	void Awake()
	{
		// Keeps the inspector value so the range can be restored after mode 1 overrides it.
		tempBreak = brake;
		move=GetComponentInParent<_MoveEnemy>();
		move.enabled=false;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("value of break of " + transform.name + " is :" + brake);
		if(PlayerPrefs.GetInt(_GameConstants.mode)==1)
		{
			// With brake at 1, the attack band (over 3 and at most 1) is empty, so in mode 1 the
			// enemy never stops to attack and chases at any distance from 1 to 100.
			brake=1;
		}
		else{
			brake=tempBreak;
		}
		player=GameObject.FindGameObjectWithTag("Player");
		distance=Vector3.Distance(transform.position,player.transform.position);
		Debug.Log("value of dead is : " + dead);
		if(health.fillAmount<=0.0f)
		{
			if(!dead)
		{move.agent.Stop();
			dead=true;
			move.enabled=false;
			anim.Play("dead");
			StartCoroutine("Dead");
				}
				}
		else{
				// For example, with brake at 20, at distance 10 it stops and fires, and at 50 it
				// walks. At 150 no branch runs, so the last state carries on.
				if(distance>3f&&distance<=brake)
				{	move.agent.Stop();
					if(transform.name=="U3DMesh")
						anim.Play("leftHand");
			
					else {anim.Play("shoot");
				EnemyBullet.Instant();	
					}
					
				}
			if(distance<=2f)
			{if(PlayerPrefs.GetInt(_GameConstants.mode)==1)
				anim.Play("jump");
					
				}
				if(distance>brake&&distance<100f)
				{
					move.enabled=true;
					move.agent.Resume();
					anim.Play("walk");
				}
				
		}
		
	}
	void OnTriggerEnter(Collider other)
	{
		if(PlayerPrefs.GetInt(_GameConstants.mode)==0)
		{
			// Melee contacts count only during the 1 s HandFight window. Each hit takes 0.15 in
			// mode 0, while bullets in other modes take 0.2.
			if(other.CompareTag("Gun1")&&!dead&&_GameConstants.HandFight)
			{
				source.PlayOneShot(damageSound);
				anim.Play("damage");
			Debug.Log("Collision by bullet");
			health.fillAmount=health.fillAmount-0.15f;
				StopCoroutine("ShowBar");
				StartCoroutine("ShowBar");
			Debug.Log("Amount of health : "+health.fillAmount);
			Debug.Log("Enemy damage");
			StartCoroutine("Idle");
			}
			if(other.CompareTag("bullet")&&!dead)
		{source.PlayOneShot(damageSound);
					anim.Play("damage");
			Debug.Log("Collision by bullet");
			health.fillAmount=health.fillAmount-0.15f;
			StopCoroutine("ShowBar");
			StartCoroutine("ShowBar");
				Debug.Log("Amount of health : "+health.fillAmount);
			Debug.Log("Enemy damage");
			StartCoroutine("Idle");
		}
		}
		else if(other.CompareTag("bullet")&&!dead)
		{
			source.PlayOneShot(damageSound);
			StopCoroutine("ShowBar");
			StartCoroutine("ShowBar");
			health.fillAmount=health.fillAmount-0.2f;
			Debug.Log("Amount of health : "+health.fillAmount);
			
		}
	}
	/// <summary>
	/// Score is added at once, but the kill counts only after 2 s, so _GameManager's completion
	/// comes 2 s after the death.
	/// </summary>
	IEnumerator Dead()
	{
		Debug.Log("Dead animation play");
		_GameConstants.score += 500;
		yield return new WaitForSeconds (2f);
		_GameConstants.enemeyCount++;
		Enemy.SetActive (false);
	}
	IEnumerator Idle()
	{
		
		yield return new WaitForSeconds(1f);
		
		if(!dead)
		{
			anim.Play("idle");
		}
	}
	/// <summary>
	/// Stopping and restarting this on every hit gives the health bar a fresh 1 s on screen.
	/// </summary>
	IEnumerator ShowBar()
	{
		health.gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);
		health.gameObject.SetActive (false);
		StopCoroutine (ShowBar());
	}

}
