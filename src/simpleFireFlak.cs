/*
 * Drives a flak gun's sound, animation flags and turning. fireFlak loops the firing clip, and
 * stopFiringFlak swaps in the stop clip and clears "Firing" on both animators. Update turns the
 * object about its vertical axis, at 60 degrees per second once rotate has been called, and by
 * mouse drag while the left button is held.
 */
using UnityEngine;

public enum ItemEffect { Pulsing, Fade, None }
public class simpleFireFlak : MonoBehaviour {
	public Animator firingAnimation;
	public Animator ThisAnim;
	public AudioClip FiringSound;
	public AudioClip stopfiringSound;
	AudioSource audio;
	bool didFire;
	public bool hasSound;
	public bool rotating;
	
	void Start(){
		audio = GetComponent<AudioSource> ();
	}
	
	public void fireFlak()
	{
		if (hasSound) {
			audio.clip=FiringSound;
			audio.loop = true;
			audio.Play();
		}
	}
	public void stopFiringFlak()
	{
		if (hasSound) {
			audio.Stop();
			audio.loop = false;
			audio.clip=stopfiringSound;
			audio.Play();
		}
		ThisAnim.SetBool ("Firing", false);
		firingAnimation.SetBool("Firing", false);
	}
	public void rotate()
	
	{
		rotating = true;
	}
	
	void Update()
	{
		if(rotating)
		{
			float speed=60;
			transform.Rotate(Vector3.up * (speed *Time.deltaTime));
		}
		RaycastHit hit;
		// The ray only has to hit some collider under the cursor, not this object.
		if (Input.GetMouseButton (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) ) {
			
			float rotationY = -Input.GetAxis("Mouse X");
			
			
			// A Mouse X reading of 0.5 turns the object by -5 degrees in that frame.
			transform.rotation *= Quaternion.AngleAxis(rotationY * 10f, Vector3.up);
		}
	}
}
