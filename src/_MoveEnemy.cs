/*
 * Steers the NavMeshAgent toward the Player-tagged object, finding it again every frame, and in
 * mode 0 also turns to face it. _MoveToPlayer switches this component on and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MoveEnemy : MonoBehaviour {
	public Transform target;
	public NavMeshAgent agent;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		target = GameObject.FindGameObjectWithTag("Player").transform;
		agent.SetDestination(target.position);
		if(PlayerPrefs.GetInt(_GameConstants.mode)==0)
		{
			transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform.position);
		}
	}
}
