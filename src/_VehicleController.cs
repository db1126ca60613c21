/*
 * Switches the player between a robot form and a vehicle form, driven by two PlayerPrefs keys:
 * mode (0 robot, 1 vehicle) and robotNo, which picks one of four robot/vehicle pairs. Every frame
 * Update reads both keys, enables the matching controls and camera, disables all four objects of
 * the other form, and activates the selected object. It also retargets the minimap, and in vehicle
 * mode the vehicle input, to that object. SetMode raises a flag so the next Update moves the newly
 * active object to where its partner stood. The public handlers forward UI input to the vehicle
 * input script or toggle headlights cached from the active vehicle.
 */
using UnityEngine;
using EVP;

public class _VehicleController : MonoBehaviour
{
//for lights
	public static GameObject BrakLights;
	public static GameObject ReverseLights;
	public static GameObject HeadLights;

	/// <summary>
	/// Paired by index with R1 to R4: robotNo 0 selects v1 and R1, 1 selects v2 and R2, and so on
	/// up to 3.
	/// </summary>
	public GameObject v1,v2,v3,v4;

	public GameObject R1,R2,R3,R4;

	public GameObject vehicleCamera;
	public GameObject RobotCamera;

	public GameObject RobotControls;
	public GameObject CarControls;

	public GameObject FightButton;

	/// <summary>
	/// Set by SetMode and cleared by the first Update that copies a position, so the copy happens
	/// once per switch.
	/// </summary>
	bool changeMode;
	/// <summary>
	/// True once the current vehicle's lights have been looked up; vehiclesOff clears it so the
	/// lookup repeats after returning from robot mode.
	/// </summary>
	bool Lights;

	public bl_MiniMap MapTarget; 
	public VehicleStandardInput InputScript;

	public GameObject LightOn;
	public GameObject LightOff;
	void OnEnable()
	{
	}


	void Awake()
	{
//		mode :- for rpbot -: 0 and for vehicle -: 1
		PlayerPrefs.SetInt (_GameConstants.mode, 0);
	}


	void Start()
	{
	}

	void Update()
	{

		// A mode other than 0 or 1, or a robotNo outside 0 to 3, leaves every object as it was.
		if (PlayerPrefs.GetInt (_GameConstants.mode) == 0) {
			CarControls.SetActive (false);
			RobotControls.SetActive (true);
			RobotCamera.SetActive (true);
			vehicleCamera.SetActive (false);

			vehiclesOff ();


			if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 0) {
				setR1 ();
				// The fight button is shown only for robots 0 and 1.
				FightButton.SetActive (true);
				// Example: SetMode(0) while driving v2 with robotNo 1 makes the next frame move R2
				// to v2's position, then clear the flag.
				if (changeMode) {
					changeMode = false;
					R1.transform.position = v1.transform.position;
				} 
			} else if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 1) {
				setR2 ();
				FightButton.SetActive (true);
				if (changeMode) {
					changeMode = false;
					R2.transform.position = v2.transform.position;
				} 
			} else if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 2) {
				setR3 ();
				FightButton.SetActive (false);
				if (changeMode) {
					changeMode = false;
					R3.transform.position = v3.transform.position;
				} 
			} else if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 3) {
				setR4 ();
				FightButton.SetActive (false);
				if (changeMode) {
					changeMode = false;
					R4.transform.position = v4.transform.position;
				}
			}
		} else if (PlayerPrefs.GetInt (_GameConstants.mode) == 1) {

			CarControls.SetActive (true);
			RobotControls.SetActive (false);
			RobotCamera.SetActive (false);
			vehicleCamera.SetActive (true);

			RobotsOff ();

			if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 0) {
				// Here the position is copied before setv activates the vehicle, while robot mode
				// activates the robot first.
				if (changeMode) {
					changeMode = false;
					v1.transform.position = R1.transform.position;
				}
				setv1 ();
			} else if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 1) {
				if (changeMode) {
					changeMode = false;
					v2.transform.position = R2.transform.position;
				} 
				setv2 ();
			} else if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 2) {
				if (changeMode) {
					changeMode = false;
					v3.transform.position = R3.transform.position;
				} 
				setv3 ();
			} else if (PlayerPrefs.GetInt (_GameConstants.robotNo) == 3) {
				if (changeMode) {
					changeMode = false;
					v4.transform.position = R4.transform.position;
				}
				setv4 ();
			}
		}
	}


	public void SetMode(int val)
	{
		// Only raises the flag; the switch and the position copy happen in the next Update.
		changeMode = true;
		//0 = robot
		//1 = vehicle
		PlayerPrefs.SetInt (_GameConstants.mode, val);

	}


	void setv1()
	{
		v1.SetActive (true);
		// Lights are found and switched off once per stretch of vehicle mode; later frames skip
		// this block.
		if (!Lights) {
			Lights = true;
			// FindChild searches direct children by name, so these three children must exist under
			// the vehicle.
			BrakLights = v1.transform.FindChild ("BrakeLights").gameObject;
			ReverseLights = v1.transform.FindChild ("ReverseLights").gameObject;
			HeadLights = v1.transform.FindChild ("HeadLights").gameObject;
			BrakLights.SetActive (false);
			ReverseLights.SetActive (false);
			HeadLights.SetActive (false);
		}
		// Reassigned every frame so the minimap and input follow the active vehicle.
		MapTarget.m_Target = v1;
		InputScript.target = v1.GetComponent<VehicleController> ();
	}

	void setv2()
	{
		v2.SetActive (true);
		if (!Lights) {
			Lights = true;
			BrakLights = v2.transform.FindChild ("BrakeLights").gameObject;
			ReverseLights = v2.transform.FindChild ("ReverseLights").gameObject;
			HeadLights = v2.transform.FindChild ("HeadLights").gameObject;
			BrakLights.SetActive (false);
			ReverseLights.SetActive (false);
			HeadLights.SetActive (false);
		}
		MapTarget.m_Target = v2;
		InputScript.target = v2.GetComponent<VehicleController> ();

	}

	void setv3()
	{
		v3.SetActive (true);
		if (!Lights) {
			Lights = true;
			BrakLights = v3.transform.FindChild ("BrakeLights").gameObject;
			ReverseLights = v3.transform.FindChild ("ReverseLights").gameObject;
			HeadLights = v3.transform.FindChild ("HeadLights").gameObject;
			BrakLights.SetActive (false);
			ReverseLights.SetActive (false);
			HeadLights.SetActive (false);

		}
		MapTarget.m_Target = v3;
		InputScript.target = v3.GetComponent<VehicleController> ();

	}

	void setv4()
	{
		v4.SetActive (true);
		if (!Lights) {
			Lights = true;
			BrakLights = v4.transform.FindChild ("BrakeLights").gameObject;
			ReverseLights = v4.transform.FindChild ("ReverseLights").gameObject;
			HeadLights = v4.transform.FindChild ("HeadLights").gameObject;
			BrakLights.SetActive (false);
			ReverseLights.SetActive (false);
			HeadLights.SetActive (false);
		}
		MapTarget.m_Target = v4;
		InputScript.target = v4.GetComponent<VehicleController> ();
	}


	public void HeadLightOn()
	{

		// Swaps the two light buttons' visibility; HeadLights stays null until a setv method has
		// run.
		LightOff.SetActive (true);
		LightOn.SetActive (false);
		HeadLights.SetActive (true);
	}

	public void HeadLightOff()
	{
		LightOff.SetActive (false);
		LightOn.SetActive (true);
		HeadLights.SetActive (false);
	}

	void vehiclesOff()
	{
		Lights = false;
		v1.SetActive (false);
		v2.SetActive (false);
		v3.SetActive (false);
		v4.SetActive (false);
	}

	void RobotsOff()
	{
		R1.SetActive (false);
		R2.SetActive (false);
		R3.SetActive (false);
		R4.SetActive (false);
	}


	void setR1()
	{
		MapTarget.m_Target = R1;
		R1.SetActive (true);
		// Stores the active robot's Animation in a shared static for use elsewhere.
		_GameConstants.anim = R1.GetComponent<Animation> ();
	}

	void setR2()
	{
		MapTarget.m_Target = R2;
		R2.SetActive (true);
		_GameConstants.anim = R2.GetComponent<Animation> ();
	}

	void setR3()
	{
		MapTarget.m_Target = R3;
		R3.SetActive (true);
		_GameConstants.anim = R3.GetComponent<Animation> ();
	}

	void setR4()
	{
		MapTarget.m_Target = R4;
		R4.SetActive (true);
		_GameConstants.anim = R4.GetComponent<Animation> ();
	}






	public void OnAccelDown()
	{
		// The handlers below pass UI input straight to the vehicle input script.
		InputScript.Throttle1 ();
	}

	public void Throttle(float val)
	{
		InputScript.Throttle (val);
	}

	public void OnToggleClick()
	{
		
		InputScript.OnToggleClick ();
	}	

	public void Handbrake(float val)
	{
		
		InputScript.HandBrake (val);
	}	

	public void breakDown(float val)
	{
		
		InputScript.BrakeDown (val);
	}	

	public void OnRightDown()
	{
		
		InputScript.OnRightDown ();
	}	

	public void OnRightUp()
	{
		
		InputScript.OnRightUp();
	}	

	public void OnleftDown()
	{
		InputScript.OnleftDown ();
	}	

	public void OnleftUp()
	{
		
		InputScript.OnleftUp();
	}	

	public void ResetVehicle()
	{
		// Resets whichever vehicle the input script currently targets.
		InputScript.target.ResetVehicle ();
	}	





}
