using UnityEngine;

/// <summary>
/// Endless-mode screen, in Park_Selection's pattern: plays the run MainMenu.EndlessMode chose
/// through the loading scene, and pays 100 coins for a watched rewarded video.
/// </summary>
public class Endless_Selection : MonoBehaviour {

	public static Endless_Selection instance;

	void Start () {
		instance = this;

		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			GoogleMobileAdsManager.Instance.Hide_LargeBanner ();
			GoogleMobileAdsManager.Instance.Show_SmallBanner ();
		}
	}

	/// <summary>
	/// Build index 2; Loading then opens MainMenu.leveltoload, which EndlessMode set to the run.
	/// </summary>
	public void PlayButtonFunction()
	{
		Application.LoadLevel (2);
		GoogleMobileAdsManager.Instance.Hide_SmallBanner ();
	}

	public void ShowRewardedVideo()
	{
		PlayerPrefs.SetInt ("AdShowRequestNo", 1);
		GoogleMobileAdsManager.Instance.ShowUnityRewardedVideoAd ();
	}

	public void GiveReward()
	{
		PlayerPrefs.SetInt ("totalcoins", PlayerPrefs.GetInt ("totalcoins") + 100);
		PlayerPrefs.Save ();
	}
}
