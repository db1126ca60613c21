/*
 * Moves a projectile forward by speed each frame, so how far it travels depends on frame rate. It
 * destroys itself after destroyTime, or at once when it touches a "hurdle"-tagged collider,
 * leaving an explosion that is removed after 0.3 s.
 */
using UnityEngine;

public class _MoveForward : MonoBehaviour {
	public float speed;
	public float destroyTime;
	GameObject Player;
	public GameObject explosion;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,destroyTime);
	}
	
	// Update is called once per frame
	void Update () {
		Player=GameObject.FindGameObjectWithTag("Player");
		gameObject.transform.Translate(Vector3.forward*speed);


	}
	void OnTriggerEnter(Collider other)
	{

		Debug.Log("explosion here ");
		if(other.tag=="hurdle")
		{

			Destroy(gameObject);
			Destroy(Instantiate(explosion,gameObject.transform.position,Quaternion.identity),0.3f);


		}
		}
}
