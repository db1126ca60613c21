using UnityEngine;
using System.Collections;

/// <summary>
/// Button hooks that play clips on the shared _GameConstants.anim. Right also sets HandFight for 1
/// s, which is the window when _MoveToPlayer counts "Gun1" contacts as hits.
/// </summary>
public class _KillAnimation : MonoBehaviour {
	private bool fire=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Left()
	{
			_GameConstants.anim.Play ("leftHand");
	}
	public void Right()
	{
		_GameConstants.HandFight = true;
		StartCoroutine (BoolFight ());
		_GameConstants.anim.Play("fight");
	}
	public void Shoot()
	{
		_GameConstants.anim.Play("shoot");
	}
	IEnumerator BoolFight()
	{
		yield return new WaitForSeconds (1f);
		_GameConstants.HandFight = false;
	}
	public void FireOff()
	{
		fire = false;
	}
}
