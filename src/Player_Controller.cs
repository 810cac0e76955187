using UnityEngine;

/// <summary>
/// The park character: walks by the Joystick stick, opens a stand's ride panel or, while that ride
/// is not owned, its buy panel, marks the slide it stands at, and starts the slide run.
/// </summary>
public class Player_Controller : MonoBehaviour {

	/// <summary>
	/// True while the character stands in the trigger tagged slide1, slide2 or slide3.
	/// </summary>
	public static bool slide1;
	public static bool slide2;
	public static bool slide3;

	public GameObject buyTube2;
	public GameObject buyTube3;
	public GameObject buyBoat1;
	public GameObject buyBoat2;

	public float speed = 5.0f;

	void Start () {
		slide1 = false;
		slide2 = false;
		slide3 = false;
	}

	void Update () {
		transform.Translate (TouchControlsKit.InputManager.GetAxis ("Joystick", "Horizontal") * speed * Time.deltaTime, 0,
			TouchControlsKit.InputManager.GetAxis ("Joystick", "Vertical") * speed * Time.deltaTime);
	}

	void OnTriggerEnter (Collider col)
	{
		MarkSlide (col, true);

		// Tube 1 is always owned; the others use the keys General_Script's Buy methods write.
		if (col.gameObject.tag == "tube1") {
			General_Script.instance.tube1_Panel.SetActive (true);
		}
		if (col.gameObject.tag == "tube2") {
			OpenStand ("tube2", General_Script.instance.tube2_Panel, buyTube2);
		}
		if (col.gameObject.tag == "tube3") {
			OpenStand ("tube3", General_Script.instance.tube3_Panel, buyTube3);
		}
		if (col.gameObject.tag == "boat1") {
			OpenStand ("boat1", General_Script.instance.boat1_Panel, buyBoat1);
		}
		if (col.gameObject.tag == "boat2") {
			OpenStand ("boat2", General_Script.instance.boat2_Panel, buyBoat2);
		}
	}

	void OnTriggerExit (Collider col)
	{
		MarkSlide (col, false);
	}

	void MarkSlide (Collider col, bool inside)
	{
		if (col.gameObject.tag == "slide1") {
			slide1 = inside;
		}
		if (col.gameObject.tag == "slide2") {
			slide2 = inside;
		}
		if (col.gameObject.tag == "slide3") {
			slide3 = inside;
		}
	}

	void OpenStand (string key, GameObject ridePanel, GameObject buyPanel)
	{
		if (PlayerPrefs.GetInt (key) == 1) {
			ridePanel.SetActive (true);
		} else {
			buyPanel.SetActive (true);
		}
	}

	public void Slide1Start ()
	{
		StartSlide ();
	}

	public void Slide2Start ()
	{
		StartSlide ();
	}

	public void Slide3Start ()
	{
		StartSlide ();
	}

	/// <summary>
	/// Saves the chosen ride for General and starts an endless run through the loading scene, as
	/// MainMenu's buttons do.
	/// </summary>
	void StartSlide ()
	{
		PlayerPrefs.SetInt ("ride", General_Script.selectdRide);
		MainMenu.leveltoload = 1;
		MainMenu.levelNumber = 0;
		MainMenu.endless = true;
		Application.LoadLevel (2);
	}
}
