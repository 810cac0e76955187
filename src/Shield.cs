using UnityEngine;

/// <summary>
/// Shield pickup: touching the player turns on the shared shield flag and resets the obstacle
/// timer.
/// </summary>
public class Shield : MonoBehaviour {

    public static bool active;
  
	// Use this for initialization
	void Start ()
    {
        active = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
      

    }

    void OnTriggerEnter (Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            active = true;
            // Resets the shield length to 3, so picking up another shield restarts the full
            // duration.
            ObstecleScript.timer = 3;

            // Destroying the pickup means it fires only once.
            Destroy(this.gameObject);
        }
    }

}
