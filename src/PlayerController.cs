/*
 * Keeps track of one run's health, distance and coins in static fields that other scripts read,
 * and Start resets them. Each frame it adds distance, pays bonus coins at set distances, marks the
 * run as failed when health runs out, shows the magnet icon and counts down the boost. Trigger
 * hits with barriers or "duzz" objects cost health or end the run.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public GameObject right;
    public GameObject left;

    public bool leftlook;
    public bool rightlook;
    public bool hit;


    public static float timertoboost;

    public GameObject coinffect;
    public GameObject magneteffect;
    public GameObject boosteffect;
    public GameObject shieldeffect;


    public GameObject coin;
    public GameObject magnet;
    public GameObject shield;
    bool once;

    public GameObject magimg;

    public GameObject Ragdoll;

    public static float health;
    public static bool over;
    public float hittimer;
    public static float distance;
    public static int coins;
    public GameObject hitsound;
    public static bool boosting;

    bool reward;
    int rand;

	// Use this for initialization
	void Start ()
    {
        Time.timeScale = 1;

        once = false;
        
        health = 100.0f;
        over = false;
        hittimer = 1;
        coins = 0;
        distance = 0;
        reward = false;

        // With integer arguments, Random.Range includes 10 but excludes 20, so the bonus is 10 to
        // 19.
        rand = Random.Range(10, 20);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The reward flag flips at each window, so each window pays only once. With rand 14, the
        // runs at 50, 100 and 200 pay 42 coins in total.
        if (distance > 50 && distance < 55 && reward == false)
        {
            coins = coins + rand;
            reward = true;
        }
        if (distance > 100 && distance < 105 && reward == true)
        {
            coins = coins + rand;
            reward = false;
        }
        if (distance > 200 && distance < 205 && reward == false)
        {
            coins = coins + rand;
            reward = true;
        }

        // Distance grows by 1 per second, or 5 per second while boosting, and stops once the level
        // is complete or health is 1 or less.
        if(health>1 && General.complete == false)
        {
            if (Boost.booster == true)
            {
                Debug.Log("double");
                distance += Time.deltaTime * 5;
            }
            else
            {
                distance += Time.deltaTime;
            }
        }

        // A barrier costs 10 health, so ten hits take the starting 100 down to 0 and fail the run.
        if (health <= 1)
        {
            General.failed = true;
        }

        if (Coin.magnet == true)
        {
            magimg.SetActive (true);
        }
        else
        {
            magimg.SetActive (false);
        }



        if (Boost.booster == true)
        {
            // timertoboost has to be loaded before Boost.booster is raised. If it is 0 or below,
            // the boost ends on that same frame.
            if(timertoboost>0)
            {
                if(!once)
                {
                    once = true;
                }

                boosting = true;
                timertoboost -= Time.deltaTime;
            }

            if(timertoboost<=0)
            {
                boosting = false;
                Time.timeScale = 1;
                once = false;
                Boost.booster = false;
            }

        }

    }

    void OnTriggerEnter (Collider col)
    {
        // Hitting a barrier takes 10 health and triggers a short slowdown in PlayerControllers.
        if (col.gameObject.tag == "barrier")
        {
            hitsound.GetComponent<AudioSource>().Play();
            // Starts the half-second slowdown that PlayerControllers runs in FixedUpdate.
            PlayerControllers.slowww = true;
            health -= 10;
        }

        if (col.gameObject.tag == "duzz")
        {
            General.failed = true;


        }
    }
}
