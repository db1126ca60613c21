/*
 * Runs the vehicle-selection screen: vehicleId steps from 0 to 3 through the children of vehicles,
 * and every frame Update matches the arrows, the buy and select buttons and BuyText to ownership
 * flags "R1" to "R3" in PlayerPrefs. Start loads the saved Totalcash into the shared
 * _GameConstants.cash, and BuyButton spends from it and writes it straight back. Whichever owned
 * vehicle is on screen is stored as robotNo, so browsing alone changes the chosen vehicle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class _Character : MonoBehaviour {
	public GameObject vehicles;
	int vehicleId=0;
	public GameObject nextVehicle;
	public GameObject previousVehicle;
	public GameObject VehicleSelectButton;
	public GameObject Buy_Button;
	public Text cash;
	public GameObject BuyDialog;
	public GameObject SufficientBuy;
	public Text BuyText;
	/// <summary>
	/// Label per vehicleId: index 0 is the selected label, and indexes 1 to 3 are the prices that
	/// OnNextVehicle and OnPreviousVehicle put on BuyText.
	/// </summary>
	private static string[] unlock = { "SELECTED", "5000", "10000", "15000", "20000" };
	private static string[] unlock2 = { "SELECTED", "SELECTED", "10000", "15000", "20000" };
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		if(!PlayerPrefs.HasKey(_GameConstants.Totalcash))
			PlayerPrefs.SetInt (_GameConstants.Totalcash, 0);
		// Cash lives in _GameConstants.cash for the session; every spend has to write it back to
		// Totalcash to persist.
		_GameConstants.cash=PlayerPrefs.GetInt (_GameConstants.Totalcash);
		// Static fields outlive scene loads, so the label table is rebuilt each time this screen
		// starts.
		unlock = new string[] { "SELECTED", "5000", "10000", "15000", "20000" };
		SetDefaultVehicle ();
	}
	
	// Update is called once per frame
	void Update () {
		cash.text = _GameConstants.cash.ToString ();
		// Vehicle 3 is the last one, so its next arrow is hidden, which also stops OnNextVehicle
		// from going past 3.
		if(vehicleId==3)
		{
			if(nextVehicle.activeSelf)
				nextVehicle.SetActive(false);
		}
		else
		{
			nextVehicle.SetActive(true);
		}
		// At vehicle 0, SetDefaultVehicle runs every frame and keeps robotNo at 0. The buttons are
		// switched only on the frame where the previous arrow is still showing.
		if(vehicleId==0)
		{
			SetDefaultVehicle();
			if(previousVehicle.activeSelf)
			{
				previousVehicle.SetActive(false);
				Buy_Button.SetActive(false);
				VehicleSelectButton.SetActive(true);
			}
		}
		else
		{
				previousVehicle.SetActive(true);
			// An owned vehicle is one whose flag equals 1 for the matching vehicleId. It gets the
			// select label in the current language, and it is also saved as robotNo.
			if (PlayerPrefs.GetInt ("R1") == 1 && vehicleId == 1) {
				if (PlayerPrefs.GetInt ("language") == 1) {
					BuyText.text = unlock [0];
				} else {
					BuyText.text = "选择";
				}
					VehicleSelectButton.SetActive (true);
					Buy_Button.SetActive (false);
						PlayerPrefs.SetInt (_GameConstants.robotNo, vehicleId);
			} else if (PlayerPrefs.GetInt ("R2") == 1 && vehicleId == 2) {

				if (PlayerPrefs.GetInt ("language") == 1) {
					BuyText.text = unlock [0];
				} else {
					BuyText.text = "选择";
				}
					VehicleSelectButton.SetActive (true);
					Buy_Button.SetActive (false);
						PlayerPrefs.SetInt (_GameConstants.robotNo, vehicleId);
			} else if (PlayerPrefs.GetInt ("R3") == 1 && vehicleId == 3) {
				if (PlayerPrefs.GetInt ("language") == 1) {
					BuyText.text = unlock [0];
				} else {
					BuyText.text = "选择";
				}
					VehicleSelectButton.SetActive (true);
					Buy_Button.SetActive (false);
						PlayerPrefs.SetInt (_GameConstants.robotNo, vehicleId);
					} else {
						VehicleSelectButton.SetActive (false);
						Buy_Button.SetActive (true);
					}
	
		}
	}
	/// <summary>
	/// Shows the not-enough-cash dialog for 3 s.
	/// </summary>
	IEnumerator Buy()
	{
		BuyDialog.SetActive (true);
		yield return new WaitForSeconds (3f);
		BuyDialog.SetActive (false);
		StopCoroutine ("Buy");
	}
	/// <summary>
	/// Opens only the confirmation panel; BuyButton does the purchase.
	/// </summary>
	public void OnBuyClick()
	{
		SufficientBuy.SetActive (true);
	}
	public void Buycancel()
	{
		SufficientBuy.SetActive (false);
	}
	/// <summary>
	/// Prices are 5000, 10000 and 15000 for vehicles 1 to 3. For example, with 12000 cash on
	/// vehicle 2, cash drops to 2000, Totalcash is saved as 2000, R2 becomes 1 and the vehicle
	/// becomes robotNo. If cash is short or the vehicle is already owned, BuyDialog shows instead.
	/// At vehicle 0 nothing happens.
	/// </summary>
	public void BuyButton()
	{
		if (vehicleId == 1) {
						if (_GameConstants.cash >= 5000&&PlayerPrefs.GetInt ("R1")!=1) {
							_GameConstants.cash -= 5000;
							// Saved at once, because _GameConstants.cash lasts only for the
							// session.
							PlayerPrefs.SetInt (_GameConstants.Totalcash, _GameConstants.cash);
							PlayerPrefs.SetInt ("R1", 1);
							SufficientBuy.SetActive (false);
							PlayerPrefs.SetInt (_GameConstants.robotNo, vehicleId);
						} else {
							StartCoroutine ("Buy");
							SufficientBuy.SetActive (false);
						}
				} else if (vehicleId == 2) {
						if (_GameConstants.cash >= 10000&&PlayerPrefs.GetInt ("R2")!=1) {
							_GameConstants.cash -= 10000;
							PlayerPrefs.SetInt (_GameConstants.Totalcash, _GameConstants.cash);
							PlayerPrefs.SetInt ("R2", 1);
							PlayerPrefs.SetInt (_GameConstants.robotNo, vehicleId);
							SufficientBuy.SetActive (false);
						} else {
							StartCoroutine ("Buy");
							SufficientBuy.SetActive (false);
						}
				} else if (vehicleId == 3) {
						if (_GameConstants.cash >= 15000&&PlayerPrefs.GetInt ("R3")!=1) {
							_GameConstants.cash -= 15000;
							PlayerPrefs.SetInt (_GameConstants.Totalcash, _GameConstants.cash);
							PlayerPrefs.SetInt ("R3", 1);
							PlayerPrefs.SetInt (_GameConstants.robotNo, vehicleId);
							SufficientBuy.SetActive (false);
						} else {
							StartCoroutine ("Buy");
							SufficientBuy.SetActive (false);
						}
				} 

	}
	/// <summary>
	/// Turns child 0 on, resets vehicleId and robotNo to 0, and shows the select label in English
	/// when "language" is 1, or the Chinese label for any other value.
	/// </summary>
	void SetDefaultVehicle()
	{
		vehicles.transform.GetChild (0).gameObject.SetActive (true);
		vehicleId = 0;	
		
		if (PlayerPrefs.GetInt ("language") == 1)
		{
			BuyText.text = unlock[0];
		}
		else
		{
			BuyText.text = "选择";
		}
		PlayerPrefs.SetInt (_GameConstants.robotNo, vehicleId);
	}
	public void OnSelect()
	{
		Application.LoadLevel ("LevelSelection");
	}
	public void OnBack()
	{
		Application.LoadLevel ("MainMenu");
	}
	/// <summary>
	/// Works only while the next arrow is showing. For example, going from 1 to 2 hides child 1,
	/// shows child 2 and sets BuyText to "10000".
	/// </summary>
	public void OnNextVehicle()
	{
		Buycancel ();
		if (nextVehicle.activeSelf)
		{
			vehicleId ++;
			if (vehicleId <= 3)
			{
				BuyText.text=unlock[vehicleId];
				vehicles.transform.GetChild(vehicleId-1).gameObject.SetActive(false);
				vehicles.transform.GetChild(vehicleId).gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// The mirror of OnNextVehicle. The previous arrow is hidden at 0, so the index does not go
	/// below 0.
	/// </summary>
	public void OnPreviousVehicle()
	{
		Buycancel ();
		if(previousVehicle.activeSelf)
		{
			vehicleId--;
			if(vehicleId >= 0)
			{
				BuyText.text=unlock[vehicleId];
				vehicles.transform.GetChild(vehicleId+1).gameObject.SetActive(false);
				vehicles.transform.GetChild(vehicleId).gameObject.SetActive(true);
			}
		}
	}
}
