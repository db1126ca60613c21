using UnityEngine;
using UnityEngine.UI;

public class _Time : MonoBehaviour {

	public Text time;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame; the format comes from _GameConstants.ShowTime.
		time.text =_GameConstants.ShowTime();
	}
}
