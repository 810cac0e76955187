/*
 * Moves the rider down the slide in FixedUpdate and steers with device tilt or the A and D keys.
 * It shares the static speed and the slowww flag with PlayerController, which raises slowww on a
 * barrier hit. Once the pooled section is active, coming within 12 units of the tagged endpoint
 * switches to the end dive: the camera turns off, time slows, the tube is detached and the rider
 * is moved to the endpoint. Steering angles are kept between -30 and 30 degrees.
 */
using UnityEngine;

public class PlayerControllers : MonoBehaviour {

    public GameObject left;
    public GameObject right;
    public Vector3 myRotation;

    public static float speed;

    public GameObject endpoint;
    
    float distance;
    public GameObject maincamera;
    public GameObject player;
    public GameObject tube;

   float  centervar;
    public float timer;


    public static bool slowww;
    float slowtime;
    // Use this for initialization
    void Start ()
    {
        Time.timeScale = 1;
        speed = 0.5f;
        timer = 0;
        slowww = false;
        // A slowdown lasts 0.5 seconds of physics time. In FixedUpdate, Time.deltaTime is the
        // fixed step.
        slowtime = 0.5f;
	}

    void FixedUpdate()
    {

        // Holds the speed at 0.1 until the timer runs out, then puts back 0.5 and reloads the
        // timer for the next hit.
        if (slowww == true)
        {
            if (slowtime > 0)
            {
                slowtime -= Time.deltaTime;
                speed = 0.1f;
            }
            if (slowtime <= 0)
            {
                slowww = false;
                speed = 0.5f;
                slowtime = 0.5f;
            }
        }
        // The endpoint is looked up by tag on every step, so the object in use is whichever one
        // has that tag at the time.
        endpoint = GameObject.FindGameObjectWithTag("endpoint");

   
        transform.Rotate(0, 0, Input.acceleration.x * 2);

        if(Boost.booster== true)
        {
            Debug.Log("double score");
        }

        // When the run is over, speed is set to 0 and none of the movement or steering below runs.
        if (PlayerController.over == true)
        {
            speed = 0;
        }
        else
        {


            if (InstantiationScript.poolbool == true)
            {
                distance = Vector3.Distance(gameObject.transform.position, endpoint.transform.position);

                // timer starts at 0, so on the first step inside 12 units the main camera turns
                // off and time drops to 0.3.
                if (distance < 12f)
                {
                    if (timer > 0)
                    {
                        timer -= Time.deltaTime;
                    }

                    if(timer <= 0)
                    {
                        maincamera.SetActive(false);
                    Time.timeScale = 0.3f;
                    }

                    tube.transform.SetParent(null);

                    player.GetComponent<Animator>().SetBool("dive", true);

                    
                    gameObject.transform.LookAt(endpoint.transform.position);

                    // Moves at 5 units per second straight toward the endpoint, and a boost does
                    // not speed this up.
                    transform.position = Vector3.MoveTowards(transform.position, endpoint.transform.position, Time.deltaTime * 5f);
                }
                else
                {
                    // Moves speed units per physics step along the local forward axis.
                    transform.Translate(0, 0, speed);
                }

            }


            else

              if (Boost.booster == true)
            {
                // A boost doubles the step, from 0.5 to 1 unit.
                transform.Translate(0, 0, speed * 2);

            }
            else
            {
                transform.Translate(0, 0, speed);
            }

        if (Input.acceleration.x <  -0.1)   //mobile controll left
        {
            if (transform.rotation.z <326)
            {
                leftturn ();
            }
        }

        if (Input.acceleration.x > 0.1)    //mobile control right
        {
            if (transform.rotation.z <= 30)
            {
                Rightturn ();
            }
        }
           
        // Tilt between -0.1 and 0.1 counts as level and calls center.
        if (Input.acceleration.x > -0.1)     //mobile control center input is -0.1-0.1
        {
            if (Input.acceleration.x < 0.1)
            {
               center ();
            }
        }

        
            if (Input.GetKey (KeyCode.A))  // keybooard controll left
		      {

            // Each key step turns 10 degrees, twice the tilt step, within the same ±30 limit.
            myRotation.z = Mathf.Clamp(myRotation.z - 10, -30, 30);
            transform.rotation = Quaternion.Euler(myRotation);

        }

        

            if (Input.GetKey (KeyCode.D))  // keyboard controll right
		        {
            myRotation.z = Mathf.Clamp(myRotation.z + 10, -30, 30);
            transform.rotation = Quaternion.Euler(myRotation);

        }

        }
    }

    public void leftturn ()       // left turn using Rotation
    {
        myRotation.z = Mathf.Clamp(myRotation.z - 5, -30, 30);
        transform.rotation = Quaternion.Euler(myRotation);
    }

    public void Rightturn ()        // right turn using Rotation
    {
        myRotation.z = Mathf.Clamp(myRotation.z + 5, -30, 30);
        transform.rotation = Quaternion.Euler(myRotation);
    }

    public void center ()        // center turn using rotation
    {
        // Each step moves 20% of the way toward the small tilt value. For example, an angle of 30
        // with tilt 0.05 becomes about 24.01.
        myRotation.z = Mathf.Lerp(myRotation.z, Input.acceleration.x, 0.2f);
        transform.rotation = Quaternion.Euler(myRotation);
    }
}
