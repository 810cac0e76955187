/*
 * Runs one level. Start restores the saved character and ride, clears static state left by earlier
 * runs, tints the slide material at random and sets this level's goal. Update keeps the HUD and
 * water in step with the player, watches coin and distance goals, and freezes the game on failure
 * or completion. Nothing here sets failed to true; InstantiationScript sets complete and reads
 * instantiatepool. Time.timeScale drops to 0 on pause, failure and completion, and the buttons add
 * the run's coins to totalcoins once before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using VacuumShaders.CurvedWorld;

public class General : MonoBehaviour {

    public GameObject adobj;
    public GameObject MainObject;
    public GameObject Water;
    public GameObject MainPanel;
    public Text Distance;

    public GameObject Pausepanel;
    public GameObject FailedPanel;
    public GameObject CompletePanel;
    public Text Coins;

    /// <summary>
    /// Set by the finish trigger in InstantiationScript. After it turns true, Update waits about
    /// one second of game time before freezing the game and showing CompletePanel.
    /// </summary>
    public static bool complete;
    /// <summary>
    /// Nothing in this file sets it true. Once it is true, Update freezes time, banks the coins
    /// once and keeps FailedPanel shown.
    /// </summary>
    public static bool failed;
    /// <summary>
    /// These are the goals for the three level kinds. Start writes only the one that matches the
    /// level, so the other two keep values from earlier runs and are never compared for this level.
    /// </summary>
    public static float timertocomplete;
    public static int coinstocomplete;
    public static float distancetocomplete;

    /// <summary>
    /// Delay in seconds between completion and the complete panel; Start resets it to 1.
    /// </summary>
    private float timer;
    public GameObject player;
    public Material slide;
    /// <summary>
    /// A value from 1 to 9, picked in Start, that chooses the slide color.
    /// </summary>
    public int materialcounter;

    public static bool nextbool;
    public GameObject BoostPanel;
    bool comp = false;

    /// <summary>
    /// Stops the failure ads from being requested again on later frames while failed stays true.
    /// </summary>
    bool once;

    public GameObject[] Characters;
    public GameObject[] Rides;

    /// <summary>
    /// Turns true once the run's coins have been added to totalcoins, so neither the failure branch
    /// nor a button handler adds them a second time.
    /// </summary>
    bool score;

    void Start()
    {
    
        score = false;
        // A saved choice of 1 to 4 switches on the matching entry of Characters. Any other value,
        // including the 0 returned for a missing key, switches on none. The array needs at least
        // four entries.
        switch(PlayerPrefs.GetInt("character"))
        {
            case 1:
                Characters[0].SetActive(true);
                break;

            case 2:
                Characters[1].SetActive(true);
               
                break;

            case 3:
                Characters[2].SetActive(true);
                
                break;

            case 4:
                Characters[3].SetActive(true);
              
                break;
        }

        // Rides use the same mapping: saved values 1 to 5 switch on Rides[0] to Rides[4].
        switch (PlayerPrefs.GetInt("ride"))
        {
            case 1:
                Rides[0].SetActive(true);
                break;

            case 2:
                Rides[1].SetActive(true);
                
                break;

            case 3:
                Rides[2].SetActive(true);

                break;

            case 4:
                Rides[3].SetActive(true);

                break;

            case 5:
                Rides[4].SetActive(true);

                break;
        }

         once = false;
        // Statics keep their values across scene reloads, so the magnet, boost and finish state
        // from an earlier run is cleared here before this run begins.
        Coin.magnettimer = 0;
        PlayerController.timertoboost = 0;
        comp = false;
        timer = 1;
        complete = false;
        failed = false;
        // The int overload of Random.Range excludes the upper bound, so this yields 1 to 9.
        materialcounter = UnityEngine.Random.Range(1, 10);

        nextbool = false;


        // A very large value keeps timed levels from meeting their goal; a level then gets the
        // goal its MainMenu text names: seconds, coins or distance, by its kind.
        timertocomplete = 1000000;
        if (MainMenu.levelNumber > 0)
        {
            // Valid levels are 1 to 15, with one array entry each, and the level modulo 3 picks
            // the goal kind. For example, level 5 gives 5 % 3 == 2 and a coin goal of 50. Level 4
            // gives a 60-second timer, and level 3 a distance of 100.
            float goal = new float[] { 30, 20, 100, 60, 50, 250, 150, 100, 400, 180, 150, 500, 240, 200, 400 }[MainMenu.levelNumber - 1];
            if (MainMenu.levelNumber % 3 == 1)
            {
                timertocomplete = goal;
            }
            else if (MainMenu.levelNumber % 3 == 2)
            {
                coinstocomplete = (int)goal;
            }
            else
            {
                distancetocomplete = goal;
            }
        }

        // Each of the nine cases writes a fixed color with alpha 238 to the slide material, so
        // every object using that material changes with it.
        switch (materialcounter)
            {


                case 1:
                slide.color = new Color32(90,0,0,238);
           
                    break;

                case 2:
                     slide.color = new Color32(90, 56, 0, 238);
          
                    break;

                case 3:
                    slide.color = new Color32(83, 90, 0, 238);
               
                    break;

                case 4:
                slide.color = new Color32(29, 90, 0, 238);
                
                    break;

                case 5:
                slide.color = new Color32(0, 90, 60, 238);
           
                    break;

                case 6:
                slide.color = new Color32(0, 86, 90, 238);
              
                break;

                case 7:
                slide.color = new Color32(3, 0, 90, 238);
        
                    break;

                case 8:
                slide.color = new Color32(52, 0, 90, 238);
        
                    break;

                case 9:
                slide.color = new Color32(9, 0, 58, 238);
              
                    break;

            }

        // Unless the saved ADSUNLOCK flag is 1, banners left up by earlier scenes are hidden
        // during play.
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            GoogleMobileAdsManager.Instance.Hide_LargeBanner();
            GoogleMobileAdsManager.Instance.Hide_SmallBanner();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the water 20 units below the followed object on every frame.
        Water.transform.position = new Vector3(MainObject.transform.position.x, MainObject.transform.position.y - 20, MainObject.transform.position.z);

        if(PlayerController.boosting == true)
        {
            BoostPanel.SetActive(true);
        }
        else
        {
            BoostPanel.SetActive(false);
        }


        // Distance is shown with two decimals, so 12.3456 displays as 12.35.
        Distance.text = PlayerController.distance.ToString("F2");
        Coins.text = PlayerController.coins.ToString();

        // These are the coin-goal levels, where level % 3 == 2. Reaching the goal only raises
        // instantiatepool, which makes InstantiationScript place the pool instead of another pipe
        // at the next segment trigger. The level itself ends later, at the finish trigger.
        if (MainMenu.levelNumber == 2 || MainMenu.levelNumber == 5 || MainMenu.levelNumber == 8 || MainMenu.levelNumber == 11 || MainMenu.levelNumber == 14)
        {

            if (PlayerController.coins >= General.coinstocomplete)
            {

                InstantiationScript.instantiatepool = true;

             

            }

        }


        // Distance-goal levels, where level % 3 == 0, are handled the same way.
        if (MainMenu.levelNumber == 3 || MainMenu.levelNumber == 6 || MainMenu.levelNumber == 9 || MainMenu.levelNumber == 12 || MainMenu.levelNumber == 15)
        {

            if (PlayerController.distance >= General.distancetocomplete)
            {

                InstantiationScript.instantiatepool = true;

           

            }

        }


        // Update keeps running while timeScale is 0, so this block repeats every frame after
        // failure. The once and score flags stop the ads and the coin banking from repeating.
        if (failed)
        {
            if (PlayerPrefs.GetInt("ADSUNLOCK") != 1 && once == false)
            {
                   GoogleMobileAdsManager.Instance.Show_LargeBanner();
                GoogleMobileAdsManager.Instance.ShowUnityAdmob();
                once = true;
            }
            
            Time.timeScale = 0f;


            if (score == false)
            {

                PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + PlayerController.coins);
              
                score = true;
            }

            FailedPanel.SetActive(true);
        }

        if (complete == true)
        {

            // Time.deltaTime is 0 after the freeze below, so this countdown only runs before it.
            // Starting from 1, the panel appears about one second of game time after completion.
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }

            if (timer <= 0)
            {
               
                Time.timeScale = 0;
                CompletePanel.SetActive(true);

                // Completing level N saves LevelN+1 as unlocked, and level 15 unlocks nothing.
                // These writes repeat every frame after the freeze but always write the same
                // value.
                if (MainMenu.levelNumber == 1)
                {
                    PlayerPrefs.SetInt("Level2", 1);
                }

                if (MainMenu.levelNumber == 2)
                {
                    PlayerPrefs.SetInt("Level3", 1);
                }

                if (MainMenu.levelNumber == 3)
                {
                    PlayerPrefs.SetInt("Level4", 1);
                }

                if (MainMenu.levelNumber == 4)
                {
                    PlayerPrefs.SetInt("Level5", 1);
                }

                if (MainMenu.levelNumber == 5)
                {
                    PlayerPrefs.SetInt("Level6", 1);
                }

                if (MainMenu.levelNumber == 6)
                {
                    PlayerPrefs.SetInt("Level7", 1);
                }

                if (MainMenu.levelNumber == 7)
                {
                    PlayerPrefs.SetInt("Level8", 1);
                }

                if (MainMenu.levelNumber == 8)
                {
                    PlayerPrefs.SetInt("Level9", 1);
                }

                if (MainMenu.levelNumber == 9)
                {
                    PlayerPrefs.SetInt("Level10", 1);
                }

                if (MainMenu.levelNumber == 10)
                {
                    PlayerPrefs.SetInt("Level11", 1);
                }

                if (MainMenu.levelNumber == 11)
                {
                    PlayerPrefs.SetInt("Level12", 1);
                }

                if (MainMenu.levelNumber == 12)
                {
                    PlayerPrefs.SetInt("Level13", 1);
                }

                if (MainMenu.levelNumber == 13)
                {
                    PlayerPrefs.SetInt("Level14", 1);
                }

                if (MainMenu.levelNumber == 14)
                {
                    PlayerPrefs.SetInt("Level15", 1);
                }

            }


        }
    }

    /// <summary>
    /// Stops time and sets PlayerControllers.speed to 0. Ads are shown only when ADSUNLOCK is not
    /// 1.
    /// </summary>
    public void PauseButton()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            GoogleMobileAdsManager.Instance.Show_LargeBanner();
            GoogleMobileAdsManager.Instance.ShowAdmobUnity();
        }
        Time.timeScale = 0f;
        PlayerControllers.speed = 0;
        Pausepanel.SetActive(true);
    }

    /// <summary>
    /// Reverses PauseButton by restoring timeScale to 1 and speed to 0.5. The large banner is
    /// hidden whether or not ads were shown.
    /// </summary>
    public void ResumeButtom()
    {
        GoogleMobileAdsManager.Instance.Hide_LargeBanner();
        Time.timeScale = 1f;
        PlayerControllers.speed = 0.5f;
        Pausepanel.SetActive(false);
    }

    public void RestartButton()
    {
        // Coins are banked before reloading because PlayerController.coins belongs to the run
        // being discarded; a failed run has banked them already.
        if (!score) PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + PlayerController.coins);
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Sets levelNumber and leveltoload to 0 before loading build index 2. Loading later opens the
    /// scene whose index leveltoload holds.
    /// </summary>
    public void NextButton()
    {
        if (!score) PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + PlayerController.coins);
        nextbool = true;
        MainMenu.levelNumber = MainMenu.leveltoload = 0;
       Application.LoadLevel(2);

    }

    /// <summary>
    /// Unlike NextButton, this leaves levelNumber unchanged and resets only leveltoload.
    /// </summary>
    public void MainMenuButton()
    {
        if (!score) PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + PlayerController.coins);
        MainMenu.leveltoload = 0;
        Application.LoadLevel(2);
    }

    public void QuitMenuYes()
    {
        Application.Quit();
    }

    /// <summary>
    /// Declining to quit shows the pause panel again.
    /// </summary>
    public void QuitMenuNo()
    {
        Pausepanel.SetActive(true);
    }

}
