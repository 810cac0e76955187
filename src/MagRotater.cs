using UnityEngine;

public class MagRotater : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 10 degrees a frame, so speed varies with frame rate.
        this.gameObject.transform.Rotate(0, 0, 10);
	}
}
