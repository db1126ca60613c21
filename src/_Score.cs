using UnityEngine;
using UnityEngine.UI;

public class _Score : MonoBehaviour {
	public Text score;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame, so any change to the score shows at once.
		score.text = _GameConstants.score.ToString ();
	
	}
}
