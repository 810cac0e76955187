/*
 * Runs the park scene's interface and unlock economy. Start activates the character picked in
 * Park_Selection.selected, points the follow camera at it and finds the Player object. After that,
 * Update rebuilds every frame which panels, locks, effects and the guide arrow are shown, reading
 * PlayerPrefs and static flags set by other scripts such as Player_Controller and Rides_Script. UI
 * button handlers write into that shared state: SelectButton sets selectdRide, the Buy methods
 * deduct from the "totalcoins" key and set unlock keys to 1, and the destination setters choose
 * the arrow's target. Because Update rereads PlayerPrefs every frame, a purchase removes its lock
 * on the next frame without any further call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class General_Script : MonoBehaviour 
{

	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run; if several
	/// instances exist, the last one to start wins.
	/// </summary>
	public static General_Script instance;

	public GameObject adobj;

	public GameObject PausePanel;
	public GameObject Player;
	public GameObject[] Characters;
	public GameObject Cameraa;

	public GameObject tube1_Panel;
	public GameObject tube2_Panel;
	public GameObject tube3_Panel;
	public GameObject boat1_Panel;
	public GameObject boat2_Panel;
	/// <summary>
	/// 0 means no ride chosen; Start resets it to 0. SelectButton sets 1 to 3 for the tube panels
	/// and 4 or 5 for the boat panels, and Update uses 0 to show the cannot-ride panels at the
	/// slides.
	/// </summary>
	public static int selectdRide;

	public GameObject slide1_Panel;
	public GameObject slide2_Panel;
	public GameObject slide3_Panel;

	public GameObject Cant_RidePanel1;
	public GameObject Cant_RidePanel2;
	public GameObject Cant_RidePanel3;

	public GameObject buySlide2;
	public GameObject buySlide3;

	public Text coins_Text;

	public GameObject Destination_Panel;
	public Image slidesimg;
	public Image teacupimg;
	public Image swingsimg;
	public Image coasterimg;

	/// <summary>
	/// These flags are static, so they outlive a scene reload until Start clears them. Each setter
	/// method below leaves at most one of them true.
	/// </summary>
	public static bool destination_slides;
	public static bool destination_teacup;
	public static bool destination_Swings;
	public static bool destination_coaster;
	public GameObject Arrow;
	public GameObject slidessss;
	public GameObject swingssss;
	public GameObject teacupsss;
	public GameObject coasterssss;


	public GameObject Exit_Ride_button;
	public GameObject Effect1;
	public GameObject effect2;
	public Animation man;
	public GameObject p1;
	public GameObject p2;
	public GameObject ExitButton;
	public GameObject effectSlides;
	public GameObject effectCups;
	public GameObject effectSwings;
	public GameObject effectcoaster;
	public GameObject Slide2Lock;
	public GameObject Slide3Lock;
	public GameObject tube2Lock;
	public GameObject tube3Lock;
	public GameObject boat1Lock;
	public GameObject boat2Lock;
	public GameObject[] staticButton;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		Time.timeScale = 1;
		slidesimg.enabled =false;
		teacupimg.enabled =false;
		swingsimg.enabled =false;
		coasterimg.enabled =false;
		destination_slides = false;
		destination_Swings = false;
		destination_teacup = false;
		destination_coaster = false;

		// Maps selections 1 to 4 onto Characters[0] to Characters[3]. Any other value activates no
		// character and leaves the camera target as it was.
		switch (Park_Selection.selected) {
		case 1:
			Characters [0].SetActive (true);
			Cameraa.GetComponent<SmoothFollowCSharp> ().target = Characters [0].transform;

			break;

		case 2:
			Characters [1].SetActive (true);
			Cameraa.GetComponent<SmoothFollowCSharp> ().target = Characters [1].transform;

			break;

		case 3:
			Characters [2].SetActive (true);
			Cameraa.GetComponent<SmoothFollowCSharp> ().target = Characters [2].transform;

			break;

		case 4:
			Characters [3].SetActive (true);
			Cameraa.GetComponent<SmoothFollowCSharp> ().target = Characters [3].transform;

			break;


		}

		// This runs after the switch. FindGameObjectWithTag returns only active objects, so an
		// object activated just above can be found here.
		Player = GameObject.FindGameObjectWithTag ("Player");

		selectdRide = 0;
		p1 = GameObject.FindGameObjectWithTag ("p1");
		p2 = GameObject.FindGameObjectWithTag ("p2");

		// Both banners are hidden only when "ADSUNLOCK" is not 1.
		if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
		{
			GoogleMobileAdsManager.Instance.Hide_LargeBanner();
			GoogleMobileAdsManager.Instance.Hide_SmallBanner();

		}

	}




	void Update()
	{

		// Exactly one ride effect is shown for the chosen destination. If several flags were true,
		// the last block checked (coaster) would decide.
		if (destination_slides == true) 
		{
			effectSlides.SetActive (true);
			effectSwings.SetActive (false);
			effectCups.SetActive (false);
			effectcoaster.SetActive (false);
		}

		if (destination_Swings == true) 
		{
			effectSlides.SetActive (false);
			effectSwings.SetActive (true);
			effectCups.SetActive (false);
			effectcoaster.SetActive (false);
		}

		if (destination_teacup == true) 
		{
			effectSlides.SetActive (false);
			effectSwings.SetActive (false);
			effectCups.SetActive (true);
			effectcoaster.SetActive (false);
		}

		if (destination_coaster == true) 
		{
			effectSlides.SetActive (false);
			effectSwings.SetActive (false);
			effectCups.SetActive (false);
			effectcoaster.SetActive (true);
		}


		// Each lock is recomputed every frame, and a key value of 1 means unlocked. A key that was
		// never written reads as 0, so its lock stays visible.
		if (PlayerPrefs.GetInt ("slide2") == 1) 
		{
			Slide2Lock.SetActive (false);
		} else {
			Slide2Lock.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("slide3") == 1) 
		{
			Slide3Lock.SetActive (false);
		} else {
			Slide3Lock.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("boat1") == 1) 
		{
			boat1Lock.SetActive (false);
		} else {
			boat1Lock.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("boat2") == 1) 
		{
			boat2Lock.SetActive (false);
		} else {
			boat2Lock.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("tube2") == 1) 
		{
			tube2Lock.SetActive (false);
		} else {
			tube2Lock.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("tube3") == 1) 
		{
			tube3Lock.SetActive (false);
		} else {
			tube3Lock.SetActive (true);
		}





		// Shows ExitButton while any ride or buy panel is open, including the four buy panels held
		// by Player_Controller. This block only switches the button on; SelectButton, the slide
		// buttons and QuitAllPanel switch it off.
		if (tube1_Panel.activeInHierarchy || tube2_Panel.activeInHierarchy || tube3_Panel.activeInHierarchy || boat1_Panel.activeInHierarchy || boat2_Panel.activeInHierarchy || slide1_Panel.activeInHierarchy || slide2_Panel.activeInHierarchy || slide3_Panel.activeInHierarchy || buySlide2.activeInHierarchy || buySlide3.activeInHierarchy || Player.GetComponent<Player_Controller> ().buyBoat1.activeInHierarchy || Player.GetComponent<Player_Controller> ().buyBoat2.activeInHierarchy || Player.GetComponent<Player_Controller> ().buyTube2.activeInHierarchy || Player.GetComponent<Player_Controller>().buyTube3.activeInHierarchy) 
		{
			ExitButton.SetActive (true);
		}



		// When "character" is 1, the "laying" check uses the man Animation; otherwise it uses the
		// Player's own Animation component. While that clip plays, both effects are shown and
		// moved to the positions of p1 and p2 every frame.
		if (PlayerPrefs.GetInt("character") == 1) 
		{

			if (man.IsPlaying ("laying")) 
			{
				Effect1.SetActive (true);
				effect2.SetActive (true);
				Effect1.transform.position = p1.transform.position;
				effect2.transform.position = p2.transform.position;
			} 
			else 
			{
				Effect1.SetActive (false);
				effect2.SetActive (false);
			}


		} 
		else
		{
			
			if (Player.GetComponent<Animation> ().IsPlaying ("laying")) 
			{
				Effect1.SetActive (true);
				effect2.SetActive (true);
				Effect1.transform.position = p1.transform.position;
				effect2.transform.position = p2.transform.position;
			}
			else
			{
				Effect1.SetActive (false);
				effect2.SetActive (false);
			}


		}

		// Exit_Ride_button is visible exactly while the camera object is inactive.
		if (Cameraa.activeInHierarchy == false) 
		{
			Exit_Ride_button.SetActive (true);
		} 
		else 
		{
			Exit_Ride_button.SetActive (false);
		}

		// The coin label is refreshed every frame, so any change to "totalcoins" shows up within a
		// frame.
		coins_Text.text = PlayerPrefs.GetInt ("totalcoins").ToString ();
		// At slide 1 with no ride chosen, the cannot-ride panel appears; with a ride chosen, the
		// ride panel appears. Leaving the slide, when the flag is false, hides both.
		if (Player_Controller.slide1) 
		{
			if (selectdRide == 0) 
			{
				Cant_RidePanel1.SetActive (true);
			} 
			else
			{
				slide1_Panel.SetActive (true);
			}

		} 
		else 
		{
			slide1_Panel.SetActive (false);
			Cant_RidePanel1.SetActive (false);
		}

		// Example: with selectdRide at 3 and "slide2" still 0, buySlide2 opens instead of
		// slide2_Panel. With selectdRide at 0, only Cant_RidePanel2 opens.
		if (Player_Controller.slide2) 
		{
			if (selectdRide != 0) 
			{
				if (PlayerPrefs.GetInt ("slide2") == 1) 
				{
					slide2_Panel.SetActive (true);
				} 
				else 
				{
					buySlide2.SetActive (true);
				}
			}

			if (selectdRide == 0) 
			{
				Cant_RidePanel2.SetActive (true);
			}

		} 
		else 
		{
			slide2_Panel.SetActive (false);
			Cant_RidePanel2.SetActive (false);
			buySlide2.SetActive (false);
		}

		if (Player_Controller.slide3) 
		{
			if (selectdRide != 0) 
			{
				if (PlayerPrefs.GetInt ("slide3") == 1) 
				{
					slide3_Panel.SetActive (true);
				} 
				else {
					buySlide3.SetActive (true);
				}
			}
			if (selectdRide == 0) 
			{
				Cant_RidePanel3.SetActive (true);
			}
		}
		else 
		{
			slide3_Panel.SetActive (false);
			Cant_RidePanel3.SetActive (false);
			buySlide3.SetActive (false);
		}
			


		// The arrow shows while any destination is set, and LookAt turns it toward that
		// destination's object every frame.
		if (destination_slides == true || destination_Swings == true || destination_teacup == true || destination_coaster == true) 
		{
			Arrow.SetActive (true);
		} 
		else
		{
			Arrow.SetActive (false);
		}

		if (destination_slides == true) 
		{
			Arrow.transform.LookAt(slidessss.transform);
		}

		if (destination_teacup == true) 
		{
			Arrow.transform.LookAt(teacupsss.transform);
		}

		if (destination_Swings == true) 
		{
			Arrow.transform.LookAt(swingssss.transform);
		}

		if (destination_coaster == true) 
		{
			Arrow.transform.LookAt(coasterssss.transform);
		}


	}



	/// <summary>
	/// Each open tube or boat panel records its ride number and then closes. If more than one were
	/// open, the last one checked wins; for example, boat2 gives 5.
	/// </summary>
	public void SelectButton()
	{
		ExitButton.SetActive (false);
		if (tube1_Panel.activeInHierarchy) 
		{
			selectdRide = 1;
			tube1_Panel.SetActive (false);
		}

		if (tube2_Panel.activeInHierarchy) 
		{
			selectdRide = 2;
			tube2_Panel.SetActive(false);
		}

		if (tube3_Panel.activeInHierarchy) 
		{
			selectdRide = 3;
			tube3_Panel.SetActive(false);
		}

		if (boat1_Panel.activeInHierarchy) 
		{
			selectdRide = 4;
			boat1_Panel.SetActive(false);
		}

		if (boat2_Panel.activeInHierarchy) 
		{
			selectdRide = 5;
			boat2_Panel.SetActive(false);
		}


	}

	public void Slide1Button()
	{
		ExitButton.SetActive (false);
		Player.GetComponent<Player_Controller> ().Slide1Start ();
		

	}

	public void Slide2Button()
	{
		ExitButton.SetActive (false);
		Player.GetComponent<Player_Controller> ().Slide2Start ();
		

	}

	public void Slide3Button()
	{
		ExitButton.SetActive (false);
		Player.GetComponent<Player_Controller> ().Slide3Start ();
		
	}

	/// <summary>
	/// Example: with 300 coins, "slide2" becomes 1 and 50 coins remain, and the buy panel is
	/// swapped for the ride panel. With fewer than 250 coins, nothing changes.
	/// </summary>
	public void BuySlide2()
	{
		
		if (PlayerPrefs.GetInt ("totalcoins") >= 250) 
		{
			PlayerPrefs.SetInt ("slide2", 1);
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 250);
			buySlide2.SetActive (false);
			slide2_Panel.SetActive (true);
		}
	}

	public void BuySlide3()
	{
		
		if (PlayerPrefs.GetInt ("totalcoins") >= 500) 
		{
			PlayerPrefs.SetInt ("slide3", 1);
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 500);
			buySlide3.SetActive (false);
			slide3_Panel.SetActive (true);
		}
	}

	/// <summary>
	/// Only PlayerPrefs is written here: 200 coins for tube2, 400 for tube3, 800 for boat1 and 1000
	/// for boat2. The lock itself disappears when Update next runs.
	/// </summary>
	public void Buytube2()
	{


		if (PlayerPrefs.GetInt ("totalcoins") >= 200) 
		{
			PlayerPrefs.SetInt ("tube2", 1);
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 200);
		}
	}



	public void Buytube3()
	{
	

		if (PlayerPrefs.GetInt ("totalcoins") >= 400) 
		{
			PlayerPrefs.SetInt ("tube3", 1);
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 400);
		}
	}

	public void BuyBoat1()
	{
		

		if (PlayerPrefs.GetInt ("totalcoins") >= 800) 
		{
			PlayerPrefs.SetInt ("boat1", 1);
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 800);
		}
	}

	public void BuyBoat2()
	{
		

		if (PlayerPrefs.GetInt ("totalcoins") >= 1000) 
		{
			PlayerPrefs.SetInt ("boat2", 1);
			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 1000);
		}
	}




	/// <summary>
	/// Opens the destination chooser; EndDestination closes it again.
	/// </summary>
	public void Destination_Button()
	{
		Destination_Panel.SetActive (true);
	}

	/// <summary>
	/// Each setter marks one destination true and clears the other three, enabling only the
	/// matching image. This keeps Update's arrow and effect choice unambiguous.
	/// </summary>
	public void SwingsSet()
	{
		destination_Swings = true;
		destination_teacup = false;
		destination_slides = false;
		destination_coaster = false;

		swingsimg.enabled = true;
		teacupimg.enabled = false;
		slidesimg.enabled = false;
		coasterimg.enabled = false;




	}
	public void teaCupSet()
	{
		destination_teacup = true;
		destination_slides = false;
		destination_Swings = false;
		destination_coaster = false;

		swingsimg.enabled = false;
		teacupimg.enabled = true;
		slidesimg.enabled = false;
		coasterimg.enabled = false;
	}
	public void SlidesSet()
	{
		destination_teacup = false;
		destination_slides = true;
		destination_Swings = false;
		destination_coaster = false;

		swingsimg.enabled = false;
		teacupimg.enabled = false;
		slidesimg.enabled = true;
		coasterimg.enabled = false;
	}

	public void CoasterSet()
	{
		destination_teacup = false;
		destination_slides = false;
		destination_Swings = false;
		destination_coaster =  true;

		swingsimg.enabled = false;
		teacupimg.enabled = false;
		slidesimg.enabled =false;
		coasterimg.enabled = true;
	}
	public void EndDestination()
	{
		Destination_Panel.SetActive (false);
	}



	/// <summary>
	/// Needs at least 10 coins. The Rides_Script static flags are checked in order and only the
	/// first true one starts its ride. The 10 coins are deducted once the coin check passes.
	/// </summary>
	public void Ride_Function()
	{
		
		if (PlayerPrefs.GetInt ("totalcoins") >= 10) 
		{
			if (Rides_Script.cup == true) {
				Player.GetComponent<Rides_Script> ().CupFunction ();
			} else if (Rides_Script.goljhoola == true) {
				Player.GetComponent<Rides_Script> ().CircleFunction ();
			} 
			else if (Rides_Script.injhoola == true) {
				Player.GetComponent<Rides_Script> ().JhoolaFunction ();
			} 
			else if (Rides_Script.coasterJhoola == true) {
				Player.GetComponent<Rides_Script> ().CoasterFunction ();
			}

			PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 10);
		}

	}

	public void ExitRidePanel()
	{
		Player.GetComponent<Rides_Script> ().RidePanelExit ();
	}

	public void ExitRide()
	{
		Player.GetComponent<Rides_Script> ().ExitRide ();

	}

	/// <summary>
	/// Setting timeScale to 0 freezes time-scaled motion while the panel is open. The large banner
	/// and the other ad are requested only when "ADSUNLOCK" is not 1.
	/// </summary>
	public void PauseButton()
	{
		PausePanel.SetActive (true);
		Time.timeScale = 0;
		 if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
		 {
			 GoogleMobileAdsManager.Instance.Show_LargeBanner();
			GoogleMobileAdsManager.Instance.ShowAdmobUnity();
		}
		
	}

	/// <summary>
	/// Restores timeScale to 1 and hides the large banner whatever the "ADSUNLOCK" value is.
	/// </summary>
	public void ResumeButtob()
	{
		GoogleMobileAdsManager.Instance.Hide_LargeBanner();
		Time.timeScale = 1;
		PausePanel.SetActive (false);
	}

	/// <summary>
	/// Reloads the current scene with the legacy LoadLevel API. Start then resets timeScale,
	/// selectdRide and the destination flags, even though those flags are static.
	/// </summary>
	public void Restartbutton()
	{
		Application.LoadLevel (Application.loadedLevel);
	}


	/// <summary>
	/// Sets MainMenu.leveltoload to 0 and then loads the scene at build index 2.
	/// </summary>
	public void MainMenuButton()
	{
		MainMenu.leveltoload = 0;
		Application.LoadLevel (2);
	}

	/// <summary>
	/// Closes every ride and buy panel, including the ones held by Player_Controller, and hides
	/// ExitButton.
	/// </summary>
	public void QuitAllPanel()
	{
		tube1_Panel.SetActive (false);
		tube2_Panel.SetActive (false);
		tube3_Panel.SetActive (false);
		boat1_Panel.SetActive (false);
		boat2_Panel.SetActive (false);
		slide1_Panel.SetActive (false);
		slide2_Panel.SetActive (false);
		slide3_Panel.SetActive (false);
		buySlide2.SetActive (false);
		buySlide3.SetActive (false);
		Player.GetComponent<Player_Controller> ().buyBoat1.SetActive (false);
		Player.GetComponent<Player_Controller> ().buyBoat2.SetActive (false);
		Player.GetComponent<Player_Controller> ().buyTube2.SetActive (false);
		Player.GetComponent<Player_Controller> ().buyTube3.SetActive (false);

		ExitButton.SetActive (false);
	}



	/// <summary>
	/// Stores 3 under "AdShowRequestNo" before requesting the rewarded video.
	/// </summary>
	public void ShowRewardedVideo()
	{

		PlayerPrefs.SetInt ("AdShowRequestNo", 3);
		GoogleMobileAdsManager.Instance.ShowUnityRewardedVideoAd();

	}


	/// <summary>
	/// Example: 40 coins become 140. The value is saved explicitly, and the label is updated at
	/// once rather than waiting for Update.
	/// </summary>
	public void GiveReward()
	{
		PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") + 100);
		PlayerPrefs.Save ();

		coins_Text.text = PlayerPrefs.GetInt ("totalcoins").ToString ();

	}




}
