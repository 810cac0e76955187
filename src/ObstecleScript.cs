using UnityEngine;

/// <summary>
/// Turns off the colliders of every listed obstacle while a shield is active and turns them back on
/// once the shared timer runs out.
/// </summary>
public class ObstecleScript : MonoBehaviour {


    public GameObject[] LevelObstacles;
    public static float timer;
	// Use this for initialization
	void Start ()
    {
        // Default of 3 seconds; Shield pickups set it to 3 again.
        timer = 3;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Shield.active == true)
        {

            // The colliders stay off while the timer counts down the shield's length.
            if (timer > 0)
            {
                timer -= Time.deltaTime;

                for (int i = 0; i < LevelObstacles.Length; i++)
                {
                    LevelObstacles[i].GetComponent<BoxCollider>().enabled = false;
                  
                }
                
            }



            if (timer <= 0)
            {
                for (int i = 0; i < LevelObstacles.Length; i++)
                {
                    LevelObstacles[i].GetComponent<BoxCollider>().enabled = true;
                }

                // Clearing the flag ends the check, so the colliders are not re-enabled every
                // frame.
                Shield.active = false;
            }
            
        }


	
	}
}
