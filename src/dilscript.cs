/*
 * Rotating pickup. When the player touches it with health below 80, it adds the stored
 * "healthtimer" value, spawns a healing effect and disappears; otherwise it stays in place.
 */
using UnityEngine;

public class dilscript : MonoBehaviour
{
    public GameObject healingEffect;

    // Use this for initialization
    void Start()
{
}

// Update is called once per frame
void Update()
{
    this.gameObject.transform.Rotate(0f, 16f, 0f);
}
void OnTriggerEnter(Collider col)
{
    if (col.gameObject.tag == "Player")
    {
        if (PlayerController.health < 80)
        {
            PlayerController.health += PlayerPrefs.GetFloat("healthtimer");
                Instantiate(healingEffect, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z+0.3f), this.gameObject.transform.rotation);
            Destroy(this.gameObject);
        }
        else
        {
            // At 80 or above, health is set straight to 100 and the pickup is not consumed.
            PlayerController.health = 100;
        }

    }

}
}
