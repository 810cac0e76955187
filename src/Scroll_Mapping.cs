/*
 * Scrolls this renderer's texture along y at 5 units per second, with x fixed at 0.01.
 */
using UnityEngine;

public class Scroll_Mapping : MonoBehaviour
{
	private float Offset;
    private float ScrollSpeed = 5;


   
	void Update ()
	{

		Offset = Offset + Time.deltaTime * ScrollSpeed;

        
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.01f, Offset);
		
	}
}
