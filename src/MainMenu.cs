/*
 * Runs the main menu scene. Its public methods are button handlers: they open and close panels,
 * choose a level or mode, buy upgrades, set the volume, open web pages and show or hide banners.
 * Start resets time and audio, writes the upgrade defaults on first run and hides the lock overlay
 * of each level the player has unlocked. A level button stores its choice in static fields, and
 * because the fields are static the choice lasts through the scene load that FinalPlay, LevelsMode
 * or EndlessMode starts next.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{

    public GameObject MainPanel;
    /// <summary>
    /// Mode selection panel: play opens it, ModeBack closes it and LevelsBack returns to it.
    /// </summary>
    public GameObject Modepnel;
    public GameObject Levelspanel;
    /// <summary>
    /// Shown and hidden together with Levelspanel. Both make up the level list.
    /// </summary>
    public GameObject ScrolLView;
    public GameObject ShopPanel;

    public GameObject settingspanel;
    public GameObject quitpanel;
    public GameObject UpgradesPanel;


    /// <summary>
    /// True only after EndlessMode. Start and every unlocked level button set it back to false.
    /// </summary>
    public static bool endless;
    /// <summary>
    /// Holds 0 for endless or 1 to 15 for the chosen level. A locked level's button leaves the
    /// earlier value in place.
    /// </summary>
    public static int levelNumber;

    public Slider Volume;
    /// <summary>
    /// Holds 1 after EndlessMode or any unlocked level button, and 5 after LevelsMode.
    /// </summary>
    public static int leveltoload;
    public Text LevelText;
    /// <summary>
    /// Hidden until an unlocked level is chosen. It is the way to FinalPlay from the level list.
    /// </summary>
    public GameObject playButton;


    //lock gameobjects

    public GameObject lock2;
    public GameObject lock3;
    public GameObject lock4;
    public GameObject lock5;
    public GameObject lock6;
    public GameObject lock7;
    public GameObject lock8;
    public GameObject lock9;
    public GameObject lock10;
    public GameObject lock11;
    public GameObject lock12;
    public GameObject lock13;
    public GameObject lock14;
    public GameObject lock15;

    public GameObject cahracter2;

    float timerforch2;

    public static bool ad;




    // Use this for initialization
    void Start()
    {
        // Stops the screen from dimming while the menu waits for input.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        ad = false;

        // Brings time back to normal speed in case the scene before this one left it slowed or
        // stopped.
        Time.timeScale = 1.0f;

        timerforch2 = 1.0f;
        endless = false;


        // The choice is cleared on every load, so the player has to pick a level again before the
        // play button shows.
        LevelText.text = string.Empty;
        playButton.SetActive (false);

        // Opens the level list straight away when General.nextbool is set, then clears the flag so
        // it works only once.
        if (General.nextbool)
        {
            Levelspanel.SetActive(true);
            ScrolLView.SetActive(true);

            General.nextbool = false;

        }

        // Starting boost and magnet lengths and health pickup heal, until the Upgrades panel
        // raises them.
        if (!PlayerPrefs.HasKey("boosttimer"))
        {
            // Only boosttimer is checked, so all three keys are written together on the first run
            // and never again. After that, BuyUpgrade adds to whatever is stored.
            PlayerPrefs.SetFloat("boosttimer", 5);
            PlayerPrefs.SetFloat("magnettimer", 10);
            PlayerPrefs.SetFloat("healthtimer", 20);
        }

        // Uses the slider's value as the scene loads. Later changes go through ChangeVolume. The
        // listener volume is global, from 0 (silent) to 1 (full).
        AudioListener.volume = Volume.value;


        // A level counts as unlocked only when its "LevelN" int is exactly 1. A missing key reads
        // as 0, so its lock stays shown. Level 1 has no lock.
        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            lock2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            lock3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            lock4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            lock5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            lock6.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level7") == 1)
        {
            lock7.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            lock8.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            lock9.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            lock10.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            lock11.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            lock12.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level13") == 1)
        {

            lock13.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level14") == 1)
        {

            lock14.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level15") == 1)
        {
            lock15.SetActive(false);
        }

        // If ADSUNLOCK is anything other than 1, including missing, both banners are hidden when
        // the menu starts.
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
			{
				GoogleMobileAdsManager.Instance.Hide_LargeBanner();
				GoogleMobileAdsManager.Instance.Hide_SmallBanner();
			}
    }



//play button on main menu
    public void play()
    {
        // Opens the mode panel without hiding the panel under it.
        Modepnel.SetActive(true);

    }

    //settings buton on main menu
    public void settingsbutton()
    {
        settingspanel.SetActive(true);
    }

	//shop button
	public void shopButton()
	{
        ShopPanel.SetActive (true);
    }

    public void LevelsMode()
    {
		// LevelsMode and FinalPlay both load build index 2. They differ only in leveltoload, which
		// is 5 here and 1 after a level button.
		leveltoload = 5;
        Application.LoadLevel(2);
    }

    public void EndlessMode ()
    {
        // Endless loads build index 4 with levelNumber 0, a value no level button uses.
        leveltoload = 1;
        levelNumber = 0;
        endless = true;
        Application.LoadLevel(4);
    }




    //LevelsButtons
    //Level 01
    public void Level1()
    {
		// Level 1 is never checked for a lock, so its button always shows the play button.
		playButton.SetActive (true);
        leveltoload = 1;
       
			levelNumber = 1;
        endless = false;

        
        
        LevelText.text = "Slide for more than <color=red>30 seconds</color>";

    }


    //Level 02
    public void Level2()
    {
        // The goal text is set before the lock check, so a locked level still shows its goal. The
        // choice only changes when "Level2" is 1. Otherwise the play button is hidden.
        LevelText.text = "collect more than <color=red>20 coins</color>";

        if (PlayerPrefs.GetInt("Level2") == 1)
        {
            leveltoload = 1;
            levelNumber = 2;
            endless = false;
			playButton.SetActive (true);
        }
        else
        {
			playButton.SetActive (false);
        }

        
    }

    //level 03
    public void Level3()
    {
        LevelText.text = "cover a distance of more than <color=red>100 meters</color>";

        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            leveltoload = 1;
            levelNumber = 3;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }


    //level 04
    public void Level4()
    {

        LevelText.text = "Slide for more than <color= red>1 mintute</color>";

        if (PlayerPrefs.GetInt("Level4") == 1)
        {
            leveltoload = 1;
            levelNumber = 4;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }

    /// <summary>
    /// Level5 to Level15 follow Level2's pattern, each with its own key, number and goal text.
    /// </summary>
    public void Level5()
    {

        LevelText.text = "collect more than <color=red>50 coins</color>";

        if (PlayerPrefs.GetInt("Level5") == 1)
        {
            leveltoload = 1;
            levelNumber = 5;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }
    public void Level6()
    {

        LevelText.text = "cover the distance of <color=red>250 meters</color>";

        if (PlayerPrefs.GetInt("Level6") == 1)
        {
            leveltoload = 1;
            
            levelNumber = 6;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }
    public void Level7()
    {

        LevelText.text = "slide for <color=red>2.5 minutes</color>";

        if (PlayerPrefs.GetInt("Level7") == 1)
        {
           

            leveltoload = 1;
            levelNumber = 7;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }

    public void Level8()
    {

        LevelText.text = "collect <color=red>100 coins</color>";

        if (PlayerPrefs.GetInt("Level8") == 1)
        {
            leveltoload = 1;
            levelNumber = 8;
            endless = false;

            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }

    public void Level9()
    {

        LevelText.text = "cover the distance of <color=red>400 meters</color>";

        if (PlayerPrefs.GetInt("Level9") == 1)
        {
            leveltoload = 1;
            levelNumber = 9;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }

    public void Level10()
    {

        LevelText.text = "slide for <color=red>3 minutes</color>";

        if (PlayerPrefs.GetInt("Level10") == 1)
        {
            leveltoload = 1;
            levelNumber = 10;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }

    }

    public void Level11()
    {

        LevelText.text = "collect <color=red>150 coins</color>";

        if (PlayerPrefs.GetInt("Level11") == 1)
        {
            leveltoload = 1;
            levelNumber = 11;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }


    }

    public void Level12()
    {

        LevelText.text = "cover the distance of <color=red>500 meters</color>";

        if (PlayerPrefs.GetInt("Level12") == 1)
        {
            leveltoload = 1;
            levelNumber = 12;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }


    }

    public void Level13()
    {

        LevelText.text = "slide for <color=red>4 minutes</color>";

        if (PlayerPrefs.GetInt("Level13") == 1)
        {
            leveltoload = 1;
            levelNumber = 13;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }


    }

    public void Level14()
    {

        LevelText.text = "collect <color=red>200 coins</color>";

        if (PlayerPrefs.GetInt("Level14") == 1)
        {
            leveltoload = 1;
            levelNumber = 14;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }


    }

    public void Level15()
    {

        LevelText.text = "cover the distance of <color=red>400 meters</color>";

        if (PlayerPrefs.GetInt("Level15") == 1)
        {
            leveltoload = 1;
            levelNumber = 15;
            endless = false;
            playButton.SetActive(true);
        }
        else
        {
            playButton.SetActive(false);
        }


    }

    public void FinalPlay()
    {
        // Makes no check of its own. It depends on the play button being visible only after an
        // unlocked level was chosen.
        Application.LoadLevel(2);
    }






    public void privacy ()
    {
        // Passes the address to the operating system, which opens it outside the game.
        Application.OpenURL("https://privacy.example/privacy-policy/");
    }

    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.water.park.slide.simulator");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }



    public void SettingsBack()
    {
        settingspanel.SetActive(false);
    }



	public void ModeBack ()
	{
        Modepnel.SetActive(false);
	}


	//quit game panel buttons

	public void quityes()
	{
		// Has no effect when running in the editor.
		Application.Quit ();
	}

	public void QuitNo ()
	{
        quitpanel.SetActive(false);
	}


	//shop button

	public void ShopBack ()
	{
        ShopPanel.SetActive(false);
	}

	public void UGback()
	{
        UpgradesPanel.SetActive (false);
    }


	//level selection back button
	public void LevelsBack()
	{
        // Hides both parts of the level list and brings back the mode panel in one step.
        ScrolLView.SetActive(false);
        Levelspanel.SetActive(false);
        Modepnel.SetActive(true);
		
	}



	//upgrade button
    public void Upgrade()
	{
        UpgradesPanel.SetActive(true);
	}

	//upgrades panel buttons: 200 coins each, checked before spending
    public void UpgradeBoost()
    {
        // Each purchase adds 2 to the boost length. For example, the default 5 becomes 7.
        BuyUpgrade("boosttimer", 2);
    }

    public void UpgradeMagnet()
    {
        BuyUpgrade("magnettimer", 5);
    }

    public void UpgradeHealth()
    {
        BuyUpgrade("healthtimer", 10);
    }

    /// <summary>
    /// Takes 200 coins and adds step to the stored float under key. For example, with 450 coins and
    /// healthtimer at 20, UpgradeHealth leaves 250 coins and 30.
    /// </summary>
    void BuyUpgrade(string key, float step)
    {
        // With fewer than 200 coins nothing changes and the player gets no message.
        if (PlayerPrefs.GetInt("totalcoins") >= 200)
        {
            // GetFloat returns 0 for a missing key, so an unseeded key would become just the step.
            PlayerPrefs.SetFloat(key, PlayerPrefs.GetFloat(key) + step);
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 200);
        }
    }

	//shop button

	public void ShopButton ()
	{
        // Has the same effect as shopButton.
        ShopPanel.SetActive(true);
	}


    //quit game panel button


    public void QuitButton()
    {
        quitpanel.SetActive(true);
    }








	//function that changes the volume
	public void ChangeVolume (float value)
	{
		// Sets the global listener volume directly from the value passed in.
		AudioListener.volume = value;
	}


    /// <summary>
    /// These four wrappers pass the call to the GoogleMobileAdsManager instance, so UI buttons can
    /// show and hide each banner.
    /// </summary>
    public void Show_LargeBannner()
    {
        GoogleMobileAdsManager.Instance.Show_LargeBanner();
    }
    public void Hide_LargeBannner()
    {
        GoogleMobileAdsManager.Instance.Hide_LargeBanner();
    }
    public void Show_SmallBannner()
    {
        GoogleMobileAdsManager.Instance.Show_SmallBanner();
    }
    public void Hide_SmallBannner()
    {
        GoogleMobileAdsManager.Instance.Hide_SmallBanner();
    }
}
