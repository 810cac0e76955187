/*
 * Pulls the object back whenever its x passes 466.6, moving it to one unit left of Player at
 * Player's height and depth.
 */
using UnityEngine;
using VacuumShaders.CurvedWorld;

public class Left : MonoBehaviour {

    public GameObject Player;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (this.gameObject.transform.position.x > 466.6f)
        {
            this.gameObject.transform.position = new Vector3(Player.transform.position.x - 1, Player.transform.position.y, Player.transform.position.z);
        }
	}
}
