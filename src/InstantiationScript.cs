/*
 * Spawns the track and pickups ahead of the object it is attached to. Update runs countdowns that
 * drop coin rows, magnets, flash and dil pickups at fixed distances ahead, and on timed levels it
 * raises instantiatepool once the run time reaches General.timertocomplete. OnTriggerEnter builds
 * the track from tagged triggers. A 'next' trigger places the following segment at the current
 * segment's eleventh child, cycling through three pipe prefabs. A 'previous' trigger destroys the
 * segment left behind, and a 'finish' trigger sets General.complete. Once instantiatepool is
 * raised outside endless mode, 'next' triggers place the pool instead of a pipe.
 */
using UnityEngine;

public class InstantiationScript : MonoBehaviour {

    public GameObject pipe1;
    public GameObject pipe2;
    public GameObject pipe3;
    public GameObject endpipe;
    public GameObject pipe4;

    /// <summary>
    /// Holds the parent of the last 'next' trigger hit. Only the most recent segment is kept, and
    /// the 'previous' trigger destroys it.
    /// </summary>
    public GameObject previous;
    public float timer;
    /// <summary>
    /// A float that cycles 1, 2, 3, 1 to choose pipe1, pipe2 or pipe3. It only ever holds whole
    /// values, so the == tests match exactly.
    /// </summary>
    public float counter;

    public GameObject point;

    public GameObject start;

    private int countertoint;

    public GameObject coins;

    private float coinstimer;

    public GameObject left;

    public GameObject Right;

    public int positionforcoin;

    private float timerformag;

    public GameObject magnet1;

    private float points = 8.97f;

    public GameObject flash;

    private float flashtimer;

    public GameObject dil;

    public float diltimer;

    public GameObject pool;

    /// <summary>
    /// Raised once the pool has been placed and cleared again in Start.
    /// </summary>
    public static bool poolbool;

    public static float leveltimer;

    /// <summary>
    /// Shared with General, which raises it on coin and distance goals. Outside endless mode it
    /// switches segment spawning from pipes to the pool.
    /// </summary>
    public static bool instantiatepool;

    public GameObject surfaceSplash;

    public GameObject watersplash;
	/// <summary>
	/// The statics are reset here because they keep their values across scene reloads. The first
	/// coins come after 5 seconds, the first magnet after 15, and the first flash and dil after 30.
	/// </summary>
	void Start () {
        counter = 1;
       
        timer = 3;

        countertoint = 5;

        coinstimer = 5;

        positionforcoin = 1;

        timerformag = 15;

        flashtimer = 30;

        diltimer = 30;

        poolbool = false;

        leveltimer = 0;

        instantiatepool = false;
    }
	
	// Update is called once per frame
	void Update ()
    {

        // Elapsed run time; levels 1, 4, 7, 10 and 13 finish once it reaches
        // General.timertocomplete.
        leveltimer += Time.deltaTime;

        if(MainMenu.levelNumber == 1 || MainMenu.levelNumber == 4 || MainMenu.levelNumber == 7 || MainMenu.levelNumber == 10 || MainMenu.levelNumber == 13)
        {

            if (leveltimer >= General.timertocomplete)
            {

                instantiatepool = true;

           

            }

        }

        // The dil countdown only runs while health is below 70. At 70 or more it pauses where it
        // is instead of resetting. Each time it expires it spawns a dil 30 units ahead and
        // restarts at 30 seconds.
        if(PlayerController.health <70)
        {

            if(diltimer >0)
            {
                diltimer -= Time.deltaTime;
            }

            if(diltimer<=0)
            {
                Instantiate(dil, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 30), this.gameObject.transform.rotation);

                diltimer = 30;

            }

        }

        // Every 5 seconds a row of four coins is placed 60, 70, 80 and 90 units ahead. Off center,
        // the row is shifted 1.3 toward x = 0, so at x = 2 it lands at x = 0.7. At exactly x = 0
        // it stays centered and sits 0.8 up instead of 1.
        if(coinstimer>0)
        {
            coinstimer -= Time.deltaTime;
        }

        if(coinstimer<=0)
        {
            if(this.gameObject.transform.position.x >0)
            {
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x -1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 60), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x - 1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 70), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x - 1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 80), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x - 1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 90), this.gameObject.transform.rotation);

                positionforcoin = 2;

                coinstimer = 5;
            }

            else if (this.gameObject.transform.position.x < 0)
            {
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x + 1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 60), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x + 1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 70), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x + 1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 80), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x + 1.3f, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 90), this.gameObject.transform.rotation);

                positionforcoin = 2;

                coinstimer = 5;
            }

            else
            {
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.8f, this.gameObject.transform.position.z + 60), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.8f, this.gameObject.transform.position.z + 70), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.8f, this.gameObject.transform.position.z + 80), this.gameObject.transform.rotation);
                Instantiate(coins, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.8f, this.gameObject.transform.position.z + 90), this.gameObject.transform.rotation);

                positionforcoin = 2;

                coinstimer = 5;
            }
        }

        // Magnets are placed 100 units ahead and 1 unit toward the center, first after 15 seconds
        // and then every 50. At exactly x = 0 neither branch runs, so the timer stays at or below
        // 0 and the spawn is retried on the next frame.
        if (timerformag > 0)
        {
            timerformag -= Time.deltaTime;
        }

        if (timerformag <= 0)
        {


            if (this.gameObject.transform.position.x > 0)
            {
                Instantiate(magnet1, new Vector3(this.gameObject.transform.position.x-1, this.gameObject.transform.position.y + 0.8f, this.gameObject.transform.position.z + 100), this.gameObject.transform.rotation);
                timerformag = 50;
            }

            if (this.gameObject.transform.position.x < 0)
            {
                Instantiate(magnet1, new Vector3(this.gameObject.transform.position.x + 1, this.gameObject.transform.position.y + 0.8f, this.gameObject.transform.position.z + 100), this.gameObject.transform.rotation);
                timerformag = 50;
            }
        }

        // Flash pickups follow the same rule, first after 30 seconds and then every 60.
        if (flashtimer > 0)
        {
            flashtimer -= Time.deltaTime;
        }

        if (flashtimer <= 0)
        {


            if (this.gameObject.transform.position.x > 0)
            {
                Instantiate(flash, new Vector3(this.gameObject.transform.position.x - 1, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 100), this.gameObject.transform.rotation);
                flashtimer = 60;
            }

            if (this.gameObject.transform.position.x < 0)
            {
                Instantiate(flash, new Vector3(this.gameObject.transform.position.x + 1, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z + 100), this.gameObject.transform.rotation);
                flashtimer = 60;
            }
        }
    }

    /// <summary>
    /// Each segment's spawn point is read as child index 10 of the trigger's parent, so the parent
    /// needs at least eleven children.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "next")
        {

            Debug.Log("Next");
            // Endless mode ignores instantiatepool and keeps cycling through the pipes.
            if (MainMenu.endless == true)
            {

                Debug.Log("Next2");
                if (counter == 1)
                {
                    Debug.Log("Next3");
                    Instantiate(pipe1, col.gameObject.transform.parent.GetChild(10).position, col.gameObject.transform.rotation);
                    previous = col.gameObject.transform.parent.gameObject;
                    points = points + 80.97f;
                    counter = 2;

                }
                else if (counter == 2)
                {
                    Instantiate(pipe2, col.gameObject.transform.parent.GetChild(10).position, col.gameObject.transform.rotation);
                    previous = col.gameObject.transform.parent.gameObject;
                    points = points + 80.97f;
                    counter = 3;

                }

                else if (counter == 3)
                {
                    Instantiate(pipe3, col.gameObject.transform.parent.GetChild(10).position, col.gameObject.transform.rotation);
                    previous = col.gameObject.transform.parent.gameObject;
                    counter = 1;

                }

            }

            else
            {
                // Only one of this block and the pool block below runs, because nothing between
                // them changes instantiatepool.
                if (instantiatepool == false)
                {
                    if (counter == 1)
                    {
                        Instantiate(pipe1, col.gameObject.transform.parent.GetChild(10).position, col.gameObject.transform.rotation);
                        previous = col.gameObject.transform.parent.gameObject;
                        points = points + 80.97f;
                        counter = 2;

                    }
                    else if (counter == 2)
                    {
                        Instantiate(pipe2, col.gameObject.transform.parent.GetChild(10).position, col.gameObject.transform.rotation);
                        previous = col.gameObject.transform.parent.gameObject;
                        points = points + 80.97f;
                        counter = 3;

                    }

                    else
                    {
                        Instantiate(pipe3, col.gameObject.transform.parent.GetChild(10).position, col.gameObject.transform.rotation);
                        previous = col.gameObject.transform.parent.gameObject;
                        counter = 1;

                    }
                }

                if(instantiatepool == true)
                {

                    // The pool is placed 3 units below and 10 units beyond the spawn point, using
                    // that point's rotation rather than the trigger's. counter and previous are
                    // left unchanged, so each later 'next' trigger places another pool.
                    Instantiate(pool, new Vector3(col.gameObject.transform.parent.GetChild(10).position.x, col.gameObject.transform.parent.GetChild(10).position.y -3, col.gameObject.transform.parent.GetChild(10).position.z + 10), col.gameObject.transform.parent.GetChild(10).rotation);
                    poolbool = true;

                }
            }
        }

        // Removes the segment recorded at the last 'next' trigger.
        if (col.gameObject.tag == "previous")
        {
            Destroy(previous);
        }

        // Both splashes appear 5 units before the finish trigger. Setting General.complete starts
        // General's one-second countdown to the complete panel.
        if(col.gameObject.tag == "finish")
        {

            Instantiate(surfaceSplash, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z -5), col.transform.rotation);

            Instantiate(watersplash, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z -5), col.transform.rotation);

            General.complete = true;

        }


    }
}
