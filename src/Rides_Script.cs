/*
 * Tracks which ride the player is using and switches between the walking camera and the ride
 * cameras. Entering a ride trigger tagged "tea", "jhoola", "circle" or "coaster" clears
 * General_Script's four destination flags, sets the matching static ride flag and shows
 * Ride_Panel. Leaving the trigger hides the panel. The public ride methods switch to the ride
 * camera and hide the joystick and destination button, and ExitRide or the Escape key restores
 * them. While any ride flag is set, the "cam" touch axes turn all three ride cameras.
 */
using UnityEngine;
#pragma warning disable CS0618 // Suppress the obsolete warning

public class Rides_Script : MonoBehaviour
{

    public GameObject Player_Camera;
    public GameObject TeaCup_Camera;
    public GameObject Jhoola_Camera;
    public GameObject Coaster_Camera;

    /// <summary>
    /// Static, so every instance shares them. OnTriggerEnter leaves only one set, but the ride
    /// methods only set their own flag, and nothing here clears them except Start.
    /// </summary>
    public static bool injhoola;
    public static bool goljhoola;
    public static bool cup;
    public static bool coasterJhoola;

    public GameObject Ride_Panel;

    public Animation Roller;

    public GameObject JoystickController;
    public GameObject DestinationButton;
    // Use this for initialization
    void Start()
    {
        injhoola = false;
        goljhoola = false;
        cup = false;
        coasterJhoola = false;
    }

    // Update is called once per frame
    void Update()
    {
       
        // Does the same as ExitRide, so the back key also leaves a ride.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            TeaCup_Camera.SetActive(false);
            Jhoola_Camera.SetActive(false);
            Player_Camera.SetActive(true);
            Coaster_Camera.SetActive(false);
            JoystickController.SetActive(true);
            DestinationButton.SetActive(true);
        }

        if (Coaster_Camera.activeInHierarchy)
        {
            // Play is called every frame while the coaster camera is active in the hierarchy.
            Roller.Play("Take 001");
        }

        // Vertical input lowers pitch and horizontal input raises yaw. For example, angles (10,
        // 90, 0) with vertical 2 and horizontal 3 become (8, 93, 0). All three cameras turn, even
        // inactive ones.
        if (injhoola == true || goljhoola == true || cup == true || coasterJhoola == true)
        {
            TeaCup_Camera.transform.eulerAngles = new Vector3(
                      TeaCup_Camera.transform.eulerAngles.x - TouchControlsKit.InputManager.GetAxis("cam", "Vertical"),
                      TeaCup_Camera.transform.eulerAngles.y + TouchControlsKit.InputManager.GetAxis("cam", "Horizontal"),
                     TeaCup_Camera.transform.eulerAngles.z);
            Jhoola_Camera.transform.eulerAngles = new Vector3(
                      Jhoola_Camera.transform.eulerAngles.x - TouchControlsKit.InputManager.GetAxis("cam", "Vertical"),
                      Jhoola_Camera.transform.eulerAngles.y + TouchControlsKit.InputManager.GetAxis("cam", "Horizontal"),
                     Jhoola_Camera.transform.eulerAngles.z);
            Coaster_Camera.transform.eulerAngles = new Vector3(
                      Coaster_Camera.transform.eulerAngles.x - TouchControlsKit.InputManager.GetAxis("cam", "Vertical"),
                      Coaster_Camera.transform.eulerAngles.y + TouchControlsKit.InputManager.GetAxis("cam", "Horizontal"),
                     Coaster_Camera.transform.eulerAngles.z);
        }
      


    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "tea")
        {
            // Each ride zone clears all four destination flags, whichever ride it belongs to.
            General_Script.destination_slides = false;
            General_Script.destination_Swings = false;
            General_Script.destination_teacup = false;
            General_Script.destination_coaster = false;
            cup = true;
            injhoola = false;
            goljhoola = false;
            coasterJhoola = false;
            Ride_Panel.SetActive(true);
        }
        if (col.gameObject.tag == "jhoola")
        {
            General_Script.destination_slides = false;
            General_Script.destination_Swings = false;
            General_Script.destination_teacup = false;
            General_Script.destination_coaster = false;
            injhoola = true;
            goljhoola = false;
            cup = false;
            coasterJhoola = false;
            Ride_Panel.SetActive(true);
        }

        if (col.gameObject.tag == "circle")
        {
            General_Script.destination_slides = false;
            General_Script.destination_Swings = false;
            General_Script.destination_teacup = false;
            General_Script.destination_coaster = false;
            goljhoola = true;
            injhoola = false;
            coasterJhoola = false;
            cup = false;
            Ride_Panel.SetActive(true);
        }

        if (col.gameObject.tag == "coaster")
        {
            General_Script.destination_slides = false;
            General_Script.destination_Swings = false;
            General_Script.destination_teacup = false;
            General_Script.destination_coaster = false;
            goljhoola = false;
            injhoola = false;
            cup = false;
            coasterJhoola = true;
            Ride_Panel.SetActive(true);
        }
    }

    void OnTriggerExit(Collider col2)
    {
        // Only the panel is hidden here; the ride flag set on entry stays true after the player
        // leaves the zone.
        if (col2.gameObject.tag == "tea")
        {
            Ride_Panel.SetActive(false);

        }
        if (col2.gameObject.tag == "jhoola")
        {
            Ride_Panel.SetActive(false);

        }

        if (col2.gameObject.tag == "circle")
        {
            Ride_Panel.SetActive(false);

        }

        if (col2.gameObject.tag == "coaster")
        {
            Ride_Panel.SetActive(false);

        }
    }

    /// <summary>
    /// The ride methods each set their flag, swap cameras and hide the panel, joystick and
    /// destination button. They differ only in the flag and the camera they turn on.
    /// </summary>
    public void CupFunction()
    {
        cup = true;
        Player_Camera.SetActive(false);
        TeaCup_Camera.SetActive(true);
        Ride_Panel.SetActive(false);
        JoystickController.SetActive(false);
        DestinationButton.SetActive(false);
    }

    public void JhoolaFunction()
    {
        injhoola = true;
        Player_Camera.SetActive(false);
        Jhoola_Camera.SetActive(true);
        Ride_Panel.SetActive(false);
        JoystickController.SetActive(false);
        DestinationButton.SetActive(false);
    }

    public void CircleFunction()
    {
        goljhoola = true;
        Player_Camera.SetActive(false);
        // The circle ride uses Jhoola_Camera, the same camera as the swing ride.
        Jhoola_Camera.SetActive(true);
        Ride_Panel.SetActive(false);
        JoystickController.SetActive(false);
        DestinationButton.SetActive(false);
    }

    public void CoasterFunction()
    {
        coasterJhoola = true;
        Player_Camera.SetActive(false);
        Coaster_Camera.SetActive(true);
        Ride_Panel.SetActive(false);
        JoystickController.SetActive(false);
        DestinationButton.SetActive(false);
    }

    public void RidePanelExit()
    {
        Ride_Panel.SetActive(false);
    }

    /// <summary>
    /// Restores the walking camera and controls but leaves the ride flags unchanged, so camera
    /// input in Update keeps turning the ride cameras.
    /// </summary>
    public void ExitRide()
    {
        TeaCup_Camera.SetActive(false);
        Jhoola_Camera.SetActive(false);
        Coaster_Camera.SetActive(false);
        Player_Camera.SetActive(true);
        JoystickController.SetActive(true);
        DestinationButton.SetActive(true);
    }
}
