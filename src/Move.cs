/*
 * Pushes this object's Rigidbody2D with the arrow keys along one axis at a time, with force equal
 * to the input axis value times rychlost.
 */
using UnityEngine.UI;
using UnityEngine;

public class Move : MonoBehaviour
{

public float rychlost;
	

	// Use this for initialization
	void Start()
	{
		
	}

void FixedUpdate()
	{
		// Only the first held key in left, right, up, down order acts, so diagonals never combine;
		// the axis value supplies the sign.
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			GetComponent<Rigidbody2D>().AddForce(new Vector2(Input.GetAxis("Horizontal") *rychlost, 0));
		}
		else if (Input.GetKey(KeyCode.RightArrow))
		{

			
			GetComponent<Rigidbody2D>().AddForce(new Vector2(Input.GetAxis("Horizontal") * rychlost, 0));
		}
		else if (Input.GetKey(KeyCode.UpArrow))
		{

			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Input.GetAxis("Vertical") * rychlost));
		}
		else if (Input.GetKey(KeyCode.DownArrow))
		{

			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, Input.GetAxis("Vertical") * rychlost));

		}

	

	}
}
