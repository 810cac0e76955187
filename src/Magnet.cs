/*
 * A spinning pickup that turns on the coin magnet. Start finds the objects tagged magnetpoint and
 * magsound. On touching the Player, it plays that sound, spawns the effect at magpoint, sets
 * Coin.magnet and its saved duration, and destroys itself.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

    public GameObject mageffect;
    public GameObject magpoint;

    public GameObject magsound;
    void Start()
    {
        magpoint = GameObject.FindGameObjectWithTag("magnetpoint");

        magsound = GameObject.FindGameObjectWithTag("magsound");
    }

    void Update()
    {
        transform.Rotate(0, 16, 0);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {

            magsound.GetComponent<AudioSource>().Play();

            Instantiate(mageffect, magpoint.transform.position, mageffect.transform.rotation);
            // Duration comes from the saved "magnettimer" value, which the main menu starts and
            // upgrades.
            Coin.magnet = true;

            Coin.magnettimer = PlayerPrefs.GetFloat("magnettimer");
            Destroy(this.gameObject);
        }
    }
}
