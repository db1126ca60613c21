/*
 * Handles player fire. Instant starts Shoot, which calls PlayerShooting.Shoot and turns off
 * pointer input on both fire buttons. It then plays the sound and spawns either car (mode 1) or
 * prefab after the "shoot" animation at the PlayerCube's transform. After a wait it starts itself
 * again, so firing keeps going until OnFireOff stops it, and the buttons take input again 0.3 s
 * later. Update finds the PlayerCube again every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class _Instantiate : MonoBehaviour {
	private bool continous=true;
	public GameObject prefab,car;
	public Image roboShoot,cartshoot;
	public Transform obj;
	private bool fired;
	public GameObject explosion;
	public AudioClip ShootSound;
	public AudioSource source;
	PlayerShooting ps;
	// Use this for initialization
	void Start () {
	
	}
	
	
	void Update () {
		// Looked up every frame, so obj and ps follow whichever object has the PlayerCube tag.
		obj=GameObject.FindGameObjectWithTag("PlayerCube").transform;
	ps=GameObject.FindGameObjectWithTag("PlayerCube").GetComponent<PlayerShooting>();

		}
	public void Instant()
	{
		StartCoroutine ("Shoot");
	}
	public void OnFireOff()
	{
		StartCoroutine ("change");
		StopCoroutine ("Shoot");
	}
	IEnumerator  Shoot()
	{

			ps.Shoot();
			roboShoot.raycastTarget=false;
		cartshoot.raycastTarget=false;
		source.PlayOneShot (ShootSound);
		if(PlayerPrefs.GetInt(_GameConstants.mode)==1)
		{
			Instantiate(car,obj.position,obj.rotation);
			yield return new WaitForSeconds(0.5f);
		}
		else{
		_GameConstants.anim.Play ("shoot");
		yield return new WaitForSeconds(0.05f);
			Instantiate (prefab, obj.position, obj.rotation);
			// Vehicles 0 and 1 fire about once every 1.05 s; the others fire about once every 0.55
			// s.
			if(PlayerPrefs.GetInt(_GameConstants.robotNo)==1||PlayerPrefs.GetInt(_GameConstants.robotNo)==0)
			{
					yield return new WaitForSeconds(1f);
			}
			else{
						yield return new WaitForSeconds(0.5f);
				
			}
			}
			// Restarting by string name keeps the loop stoppable with StopCoroutine("Shoot").
			StartCoroutine ("Shoot");

	}
		IEnumerator change ()
		{
				yield return new WaitForSeconds (0.3f);
				roboShoot.raycastTarget = true;
		cartshoot.raycastTarget=true;
		}
	}
