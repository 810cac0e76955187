using UnityEngine;

/// <summary>
/// Pushes its object forward 0.3 units every frame, so its speed depends on frame rate.
/// </summary>
public class pointMover : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        gameObject.transform.Translate(0, 0, 0.3f);
	}
}
