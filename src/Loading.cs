/*
 * Shows a five-second loading screen, then loads the scene whose build index MainMenu.leveltoload
 * holds. Start resets timeScale to 1, because General leaves it at 0 on pause, failure and
 * completion. Banners are shown unless ads are unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    public GameObject adobj;

    public Image loadingimage;
    public float timer;
    public Text loadingtext;
    private float counter;

    bool ad;
    void Start()
    {
        ad = false;
        counter = 1;
        Time.timeScale = 1;

        timer = 5;

        loadingimage.fillAmount = 0f;

        // Targets 0, 4 and 5 get banners only; any other target also triggers ShowAdmobUnity.
        if (MainMenu.leveltoload == 0 || MainMenu.leveltoload == 4 || MainMenu.leveltoload == 5)
        {


            if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            {
                GoogleMobileAdsManager.Instance.Show_LargeBanner();
                GoogleMobileAdsManager.Instance.Hide_SmallBanner();
            }
        }

        else
        {
            if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            {
                GoogleMobileAdsManager.Instance.Show_LargeBanner();
                GoogleMobileAdsManager.Instance.Hide_SmallBanner();
                GoogleMobileAdsManager.Instance.ShowAdmobUnity();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        loadingtext.text = counter.ToString("F0");

        if (timer > 0)
        {
            timer -= Time.deltaTime;
            // The fill grows by deltaTime/5, so it reaches 1 just as the five-second timer runs
            // out.
            loadingimage.fillAmount += Time.deltaTime / 5;
        }

        if (timer <= 0)
        {
            Application.LoadLevel(MainMenu.leveltoload);
        }

        // The percent text climbs from 1 at 20 per second and reaches 100 after about 4.95
        // seconds, just before the timer ends.
        counter = Mathf.MoveTowards(counter, 100, Time.deltaTime * 20);
    }

 
}
