using UnityEngine;

public class _Pole : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("body"))
		{
			// The pole stays fixed until a "body" collider touches it, then falls under physics.
			this.GetComponent<Rigidbody>().isKinematic =false;

		}
	}
}
