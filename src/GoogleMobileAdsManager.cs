using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class GoogleMobileAdsManager : MonoBehaviour
{
	public static GoogleMobileAdsManager Instance;
    
	public AdPosition bannerPosition;
	public bool showBannerOnStart;

	[HideInInspector]
	public BannerView SmallbannerView;
	[HideInInspector]
	public BannerView LargeBannerView;
	//test mode --- this makes adverts free to click on - remember to disable before upoloading to store
	[SerializeField] bool enableTestMode;

	//test ids from "https://developers.google.com/admob/unity/test-ads"
	//app ID - this id tells admob the ads belonging to this app
	[Space(20)]
	public string appID = "ca-app-pub-3940256099942544~3347511713";
	//banner id
	[Space(20)]
	public string bannerID = "ca-app-pub-3940256099942544/6300978111";
	//interstitial id
	[Space(20)]
	public string interstitialID = "ca-app-pub-3940256099942544/1033173712";
	//reward based video id
	[Space(20)]
	public string rewardBasedVideoID = "ca-app-pub-3940256099942544/5224354917";

	[HideInInspector]
	public InterstitialAd interstitial;
	[HideInInspector]
	public RewardBasedVideoAd rewardBasedVideo;
    [SerializeField] string androidGameID = "YOUR_ANDROID_GAME_ID";
    [SerializeField] string iOSGameID = "YOUR_IOS_GAME_ID";

    public void Awake()
	{
		MakeSingleton();

		if (Instance == this) RegisterDelegateForRewardBasedVideo();

	}
	//have all ad starts in 1 script / can be changed to indivual ad scripts if wanted
	public void Start()
	{
		MobileAds.Initialize(appID);
		InitUnityAds();

		RequestSmallBanner();
		Request_LargeBanner();
		RequestInterstitial();
		RequestRewardBasedVideo();

	}
	private void MakeSingleton()
	{
		//Check if instance already exists
		if (Instance != null)
		{
			//if the instance already exists destroy the new one
			Destroy(gameObject);
		}
		else
		{
			//if there is no instance - set the instance to this
			Instance = this;
			//mark as don't destroy on load
			DontDestroyOnLoad(gameObject);

		}
	}

	public void RequestSmallBanner()
	{
		if (this.SmallbannerView == null)
		{
			SmallbannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Top);

		}
		AdRequest request = new AdRequest.Builder().Build();

		SmallbannerView.LoadAd(request);
		SmallbannerView.Hide();
    }

	public void Show_SmallBanner()
	{
		SmallbannerView.Show();
	}
	public void Hide_SmallBanner()
	{
		SmallbannerView.Hide();
	}

	public void Request_LargeBanner()
	{
		if (this.LargeBannerView == null)
		{
			LargeBannerView = new BannerView(bannerID, AdSize.MediumRectangle, AdPosition.BottomLeft);

		}
		AdRequest request = new AdRequest.Builder().Build();

		LargeBannerView.LoadAd(request);
		LargeBannerView.Hide();
	}

	public void Show_LargeBanner()
	{
		LargeBannerView.Show();
	}
	public void Hide_LargeBanner()
	{
		LargeBannerView.Hide();
	}


	public void DestroyBanner()
	{
		LargeBannerView.Destroy();
		LargeBannerView = null;


	}
	#region banner callback handlers

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleAdOpened(object sender, System.EventArgs args)
	{
	}

	public void HandleAdClosed(object sender, System.EventArgs args)
	{
	}

	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
	}
	#endregion

	#region interstitial callback handlers

	private void RequestInterstitial()
	{
		if (this.interstitial == null)
		{
			this.interstitial = new InterstitialAd(interstitialID);
		}
		AdRequest request = new AdRequest.Builder().Build();
		RegisterDelegteForInterstitial();
		interstitial.LoadAd(request);
	}

	public void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
	}

	private void RegisterDelegteForInterstitial()
	{
		this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
		this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.OnAdOpening += HandleInterstitialOpened;
		this.interstitial.OnAdClosed += HandleInterstitialClosed;
		this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

	}

	private void UnRegisterDelegteForInterstitial()
	{
		this.interstitial.OnAdLoaded -= HandleInterstitialLoaded;
		this.interstitial.OnAdFailedToLoad -= HandleInterstitialFailedToLoad;
		this.interstitial.OnAdOpening -= HandleInterstitialOpened;
		this.interstitial.OnAdClosed -= HandleInterstitialClosed;
		this.interstitial.OnAdLeavingApplication -= HandleInterstitialLeftApplication;

	}

	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{

	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
	}

	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		UnRegisterDelegteForInterstitial();
		// An interstitial is shown once only; the next one is a new object.
		this.interstitial = null;
		RequestInterstitial();
	}

	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
	}

	#endregion

	#region RewardBasedVideo callback handlers

	private void RequestRewardBasedVideo()
	{
		AdRequest request = new AdRequest.Builder().Build();

		rewardBasedVideo.LoadAd(request, rewardBasedVideoID);
	}

	public void ShowRewardBasedVideo()
	{
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
	}

	private void RegisterDelegateForRewardBasedVideo()
	{
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;
		//reward based video callback initializations
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		this.rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
	}




	private void UnRegisterDelegateForRewardBasedVideo()
	{
		rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;

	}


	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		UnRegisterDelegateForRewardBasedVideo();
		RegisterDelegateForRewardBasedVideo();
		RequestRewardBasedVideo();
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
	}
	#endregion

	//have all unity ads in this script - has been designed like the google ads code with regard to flow


	#region Unity Ads
	/// <summary>
	/// Inits the unity ads.
	/// </summary>
	public void InitUnityAds()
	{
        // Set the gameId to the game for the current platform.
        string gameId = null;
#if UNITY_ANDROID
        gameId = androidGameID;
#elif UNITY_IOS
		gameId = iOSGameID;
#endif

      

        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
            return;
        }

		// If the platform is not supported, let the developer know and return.
		if (!Advertisement.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
			return;
		}

		// If Unity Ads has already been initialized, let the developer know and return.
		if (Advertisement.isInitialized)
		{
			Debug.Log("Unity Ads is already initialized.");
			return;
		}

		// Initialize Unity Ads.
		Debug.Log (string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, enableTestMode ? "enabled" : "disabled"));
		Advertisement.Initialize (gameId, enableTestMode);
	}

	/// <summary>
	/// Shows the unity video ad.
	/// </summary>
	public void ShowUnityVideoAd()
	{
		//If the ad is ready to be shown through the specified network continue to showing the ad
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}

	/// <summary>
	/// Shows the unity rewarded video ad.
	/// </summary>
	public void ShowUnityRewardedVideoAd()
	{
		ShowOptions options = new ShowOptions();

		//callback method called when the ad had been viewed by the user
		options.resultCallback = HandleShowResult;

		if (Advertisement.IsReady("rewardedVideo")) 
		{
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result) 
		{
		case ShowResult.Finished:

                int AdShowRequestNo = PlayerPrefs.GetInt("AdShowRequestNo");

                if(AdShowRequestNo == 1)
                {
                    Endless_Selection.instance.GiveReward();
                }
                else if(AdShowRequestNo == 2)
                {
                    Park_Selection.instance.GiveReward();
                }
                else
                {
                    General_Script.instance.GiveReward();
                }
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			break;
		}
	}


    public void ShowUnityAdmob()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            this.interstitial.Show();

        }

        
    }


    public void ShowAdmobUnity()
    {
       
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();

        }
        else
        {
            Advertisement.Show();
        }
    }
    #endregion
}
