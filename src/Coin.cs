/*
 * Each coin spins in place and is removed once the player is 20 units past it along z. Touching
 * the player plays the shared coin sound, adds one to PlayerController.coins and spawns the pickup
 * effect. While the static magnet flag is set, all coins share one static countdown, and coins
 * within 30 units move toward the player until it reaches zero. Start finds the player, sound and
 * effect points by tag, so Update and OnTriggerEnter depend on those tagged objects being in the
 * scene.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{

    public GameObject Player;
    public static bool magnet;
    public float distance;
    public static float magnettimer;
    static int countedFrame;

    public GameObject effect;
    public GameObject effectpoint;

    public GameObject mageffect;
    public GameObject magpoint;
    public float lifetimer;

    public GameObject coinsound;
    // Use this for initialization
    void Start()
    {
        coinsound = GameObject.FindGameObjectWithTag("coinsound");

        magpoint = GameObject.FindGameObjectWithTag("magnetpoint");
        effectpoint = GameObject.FindGameObjectWithTag("coinpoint");
        Player = GameObject.FindGameObjectWithTag("Player");

    }

    // Update is called once per frame
    void Update()
    {

        // Only z is compared: with the player at z 125, a coin at z 100 is destroyed because 125 >
        // 120.
        if (Player.transform.position.z > this.gameObject.transform.position.z + 20.0f)
        {
            Destroy(this.gameObject);
        }

        this.gameObject.transform.Rotate(0f, 16f, 0f);
        distance = Vector3.Distance(Player.transform.position, this.gameObject.transform.position);
        if (magnet == true)
        {
            if (magnettimer > 0)
            {
                // All coins share the one timer, so only the first coin to update in a frame counts
                // it down.
                if (countedFrame != Time.frameCount)
                {
                    countedFrame = Time.frameCount;
                    magnettimer = magnettimer - Time.deltaTime;
                }
                if (distance < 30.0f)
                {
                    // MoveTowards moves at most 1.5 units per call and does not overshoot the
                    // player, so the pull speed depends on the frame rate.
                    this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, Player.transform.position, 1.5f);

                }
            }
            // Any coin reaching this check can clear the shared flag, which stops the pull for
            // every coin.
            if (magnettimer <= 0)
            {
                magnet = false;
            }
        }
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {

            coinsound.GetComponent<AudioSource>().Play();
            PlayerController.coins = PlayerController.coins + 1;
            Instantiate(effect, effectpoint.transform.position, effectpoint.transform.rotation);
            Debug.Log("coin");
            Destroy(this.gameObject);
        }

    }
}
