/*
 * Runs a four-character selection screen whose static `selected` index (1 to 4) is moved by the
 * next and previous buttons and picks which model is shown. Each frame, Update refreshes the coin
 * label and the play, unlock and price display from PlayerPrefs. Characters 2 to 4 are bought from
 * the shared "totalcoins" balance and stored as "char2" to "char4" flags, while character 1 needs
 * no flag. Playing an owned character stores its index under "character" and loads scene 3. Banner
 * and rewarded-ad calls go through the GoogleMobileAdsManager singleton, and GiveReward adds 100
 * coins.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System.Security.Cryptography;
using UnityEngine.Advertisements;

public class Park_Selection : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it is only set once this screen has started.
	/// </summary>
	public static Park_Selection instance;

	public GameObject Shop_Panel,Selection_Panel;

	/// <summary>
	/// Must hold at least four entries, because Update indexes 0 to 3.
	/// </summary>
	public GameObject[] Characters;

	/// <summary>
	/// 1-based index into Characters, kept between 1 and 4 by the next and previous buttons and
	/// reset to 1 in Start.
	/// </summary>
	public static int selected;

	public GameObject PlayButton,UnlockButton; 

	public GameObject NotEnoughMoney_Panel;
	public GameObject NExtbutton,PreviousButton;

	public Text Coin;
	public Text Character_Price;

	public GameObject staticButton;
	// Use this for initialization
	void Start () {
		instance = this;
		selected = 1;


			// The banners are swapped only when "ADSUNLOCK" is not 1; a missing key reads as 0, so
			// the swap happens by default.
			if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
		
				GoogleMobileAdsManager.Instance.Hide_LargeBanner ();
				GoogleMobileAdsManager.Instance.Show_SmallBanner ();
			}
		
	}
	

	void Update () {
		// Rebuilt every frame, so a purchase made in UnlockButtonFunction shows up on the next
		// frame.
		Coin.text = PlayerPrefs.GetInt ("totalcoins").ToString ();





		// Exactly one model is active at a time; for example, selected = 3 shows Characters[2] and
		// hides the other three.
		switch (selected) {
		case 1: Characters [0].SetActive (true);
			Characters [1].SetActive (false);
			Characters [2].SetActive (false);
			Characters [3].SetActive (false);
			break;
		case 2: Characters [0].SetActive (false);
			Characters [1].SetActive (true);
			Characters [2].SetActive (false);
			Characters [3].SetActive (false);
			break;
		case 3: Characters [0].SetActive (false);
			Characters [1].SetActive (false);
			Characters [2].SetActive (true);
			Characters [3].SetActive (false);
			break;
		case 4: Characters [0].SetActive (false);
			Characters [1].SetActive (false);
			Characters [2].SetActive (false);
			Characters [3].SetActive (true);
			break;
		}

		// Character 1 is always playable, so no unlock button and no price are shown.
		if (selected == 1) {
			PlayButton.SetActive (true);
			UnlockButton.SetActive (false);
			Character_Price.text = "";

		}
        if (selected == 2)
        {
            if (PlayerPrefs.GetInt("char2") == 1)
            {
                PlayButton.SetActive(true);
                UnlockButton.SetActive(false);
                Character_Price.text = "";
            }

            else
            {
                // Example: selected = 2 with "char2" not 1 hides Play, shows Unlock and shows
                // "200", the same cost UnlockButtonFunction deducts.
                PlayButton.SetActive(false);
                UnlockButton.SetActive(true);
                Character_Price.text = "200";

            }
        }
        if (selected == 3)
        {
            if (PlayerPrefs.GetInt("char3") == 1)
            {
                PlayButton.SetActive(true);
                UnlockButton.SetActive(false);
                Character_Price.text = "";
            }

            else
            {
                PlayButton.SetActive(false);
                UnlockButton.SetActive(true);
                Character_Price.text = "500";

            }
        }
        if (selected == 4)
        {
            if (PlayerPrefs.GetInt("char4") == 1)
            {
                PlayButton.SetActive(true);
                UnlockButton.SetActive(false);
                Character_Price.text = "";
            }

            else
            {
                PlayButton.SetActive(false);
                UnlockButton.SetActive(true);
                Character_Price.text = "1000";

            }
        }
    }

	/// <summary>
	/// Writes "character" and loads scene 3 only for character 1 or an owned character; pressing it
	/// on a locked one changes nothing but the banner.
	/// </summary>
	public void PlayButtonFunction()
	{
        if (selected == 1)
        {
            PlayerPrefs.SetInt("character", 1);
            Application.LoadLevel(3);
        }
        if (selected == 2)
        {
            if (PlayerPrefs.GetInt("char2") == 1)
            {
                PlayerPrefs.SetInt("character", 2);

                Application.LoadLevel(3);
            }
        }
        if (selected == 3)
        {
            if (PlayerPrefs.GetInt("char3") == 1)
            {
                PlayerPrefs.SetInt("character", 3);

                Application.LoadLevel(3);
            }
        }
        if (selected == 4)
        {
            if (PlayerPrefs.GetInt("char4") == 1)
            {
                PlayerPrefs.SetInt("character", 4);

                Application.LoadLevel(3);
            }
        }
        // Runs whether or not a scene load was started above.
        GoogleMobileAdsManager.Instance.Hide_SmallBanner();

    }

    public void UnlockButtonFunction()
	{
		// Example: balance 350 with selected 3 (cost 500) opens the not-enough-money panel;
		// balance 600 sets "char3" and leaves 100. The prices here must match the ones shown in
		// Update.
		if (selected == 2) {
			if (PlayerPrefs.GetInt ("totalcoins") >= 200) {
				PlayerPrefs.SetInt ("char2", 1);
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 200);
			} else {
				NotEnoughMoney_Panel.SetActive (true);
			}

		}
		if (selected == 3) {
			if (PlayerPrefs.GetInt ("totalcoins") >= 500) {
				PlayerPrefs.SetInt ("char3", 1);
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 500);
			} else {
				NotEnoughMoney_Panel.SetActive (true);
			}

		}
		if (selected == 4) {
			if (PlayerPrefs.GetInt ("totalcoins") >= 1000) {
				PlayerPrefs.SetInt ("char4", 1);
				PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") - 1000);
			} else {
				NotEnoughMoney_Panel.SetActive (true);
			}

		}
	}

	/// <summary>
	/// Closes the panel opened by a failed purchase.
	/// </summary>
	public void CoisnPanel_Disable()
	{
		NotEnoughMoney_Panel.SetActive (false);
	}

	public void NExtButtonFunction()
	{
		// Stops at 4 rather than wrapping around to 1.
		if (selected<4) {
			selected ++;
		}
	}

	public void PreviousButtonfunction()
	{
		if (selected>1) {
			selected --;
		}
	}


	public void ShopOpenButton()
	{
		Shop_Panel.SetActive (true);
	}

	public void ShopCloseButton()
	{
		Shop_Panel.SetActive (false);
	}




	public void BackButton()
	{
		Application.LoadLevel (0);
	}


	#region RewardedVideo
	public void StaticAd()
	{
		GoogleMobileAdsManager.Instance.ShowAdmobUnity();
	}



	public void ShowRewardedVideo()
	{

            PlayerPrefs.SetInt("AdShowRequestNo", 2);
            GoogleMobileAdsManager.Instance.ShowUnityRewardedVideoAd();


    }
    /// <summary>
    /// Saves PlayerPrefs right away, unlike the purchase path, and sets the label directly instead
    /// of waiting for Update.
    /// </summary>
    public void GiveReward()
    {
        PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 100);
        PlayerPrefs.Save();
        Coin.text = PlayerPrefs.GetInt("totalcoins").ToString();
    }
    #endregion
}
