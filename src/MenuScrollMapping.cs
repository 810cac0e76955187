/*
 * Scrolls this renderer's texture sideways, moving the x offset 5 units per second while y stays
 * at -0.1.
 */
using UnityEngine;

public class MenuScrollMapping : MonoBehaviour
{
	private float Offset;
    private float ScrollSpeed = 5;


   
	void Update ()
	{

        Offset = Offset + Time.deltaTime * ScrollSpeed;

        
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Offset, -0.1f);
		
	}
}
