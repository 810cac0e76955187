using UnityEngine;

public class Lock_Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 5 degrees about the Y axis every frame, so at 60 fps that is 300 degrees per
		// second.
		this.gameObject.transform.Rotate (0, 5, 0);
	}
}
