using UnityEngine;

public class Boost : MonoBehaviour
{
	public static bool booster;
	// Use this for initialization
	void Start ()
	{
		booster = false;
	}

	// Update is called once per frame
	void Update ()
	{
		this.transform.Rotate(0f,16f,0f);
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			
            booster = true;
            // Touching the player sets the shared boost timer to the stored value and removes this
            // pickup.
            PlayerController.timertoboost = PlayerPrefs.GetFloat("boosttimer");
            Destroy (this.gameObject);
		}
	}
}
