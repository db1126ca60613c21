using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SmoothRotationScript : MonoBehaviour
{

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;
	public float speed = 1f;
	public float speed_zoomed = 0.06f;

	private float rotationY = 0F;
	private float rotationX = 0F;

	public float smoothTime = 0.3f;
	public float minRotY = -60.0f;
	public float maxRoty = 60.0f;
	public float minRotx = -30.0f;
	public float maxRotx = 30.0f;
	public float rotx;
	private float roty;
	private float xSmooth = 0.0f;
	private float ySmooth = 0.0f;
	private float xVelocity = 0.0f;
	private float yVelocity = 0.0f;
	private bool isZoomed = false;
	private Ray ray;
	private RaycastHit hit;



	void Start ()
	{
	

	}

	private void HandleZoomButton_Clicked_Event()
	{
		isZoomed = !isZoomed;
	}

	void Update ()
	{
		//if there is any finger on touch panel
		    if (Input.touchCount > 0) {

			//get the reference of EventSystem
			EventSystem eventSystem = EventSystem.current;

			//for all touches on the right three quarters of the screen we rotate by the finger movement
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch (i);
				ray = Camera.main.ScreenPointToRay (touch.position);
				// Screen.width / 4 is integer division; for example a width of 1080 gives 270, so
				// only touches right of x = 270 steer the view.
				if (touch.position.x > Screen.width / 4) {
					// Targets accumulate raw finger movement scaled by speed; the applied rotation
					// catches up below.
					rotx -= touch.deltaPosition.x * speed;
						roty += touch.deltaPosition.y * speed;
					}
					// Only the vertical angle is clamped, to minRotY..maxRoty; the horizontal
					// angle can grow without limit.
					roty = Mathf.Clamp (roty, minRotY, maxRoty);


				}

		}

		// SmoothDamp eases the applied angles toward the targets over about smoothTime seconds, so
		// the view trails the finger instead of snapping.
		xSmooth = Mathf.SmoothDamp (xSmooth, rotx, ref xVelocity, smoothTime);
		ySmooth = Mathf.SmoothDamp (ySmooth, roty, ref yVelocity, smoothTime);
		//Heading the rotation to smooth rotation value
		transform.localEulerAngles = new Vector3 (-ySmooth, -xSmooth, 0);
	}
}
