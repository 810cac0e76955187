/*
 * Spawns Splash at splashpoint on a repeating timer and destroys the object tagged "splash" about
 * five seconds later, then starts the cycle again.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour
{

	public GameObject Splash;
	public float timer;
	public GameObject splashpoint;
	public GameObject splashtodestroy;
	// Use this for initialization
	void Start ()
	{
		timer = 10;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (timer > -2) {
			timer -= Time.deltaTime;
		}

		if (timer <= -2) {
			Destroy (splashtodestroy);
			timer = 10;
		}



		// The timer enters this window about five seconds after starting from 10; resetting it to
		// 3 moves it out again, so each cycle spawns once.
		if (timer < 5 && timer > 4) {
			Instantiate (Splash, splashpoint.transform.position, splashpoint.transform.rotation);
			splashtodestroy = GameObject.FindGameObjectWithTag ("splash");
			timer = 3;

		}


	}
}
