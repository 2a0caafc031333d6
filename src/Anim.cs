/*
 * Plays the animation for the colour of whatever enters this object's 2D trigger by firing the
 * Animator trigger named after that collider's tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Anim : MonoBehaviour
{
	Animator anim;
	// Use this for initialization
	void Start()
	{
		anim = GetComponent<Animator>();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Tags other than these six fire no trigger.
		if(col.tag == "Yellow")
		{
			anim.SetTrigger("Yellow");
		}
		else if(col.tag == "Blue")
		{
			anim.SetTrigger("Blue");
		}
		else if(col.tag == "Green")
		{
			anim.SetTrigger("Green");
		}
		else if(col.tag == "Red")
		{
			anim.SetTrigger("Red");
		}
		else if(col.tag == "Pink")
		{
			anim.SetTrigger("Pink");
		}
		else if(col.tag =="Orange")
		{
			anim.SetTrigger("Orange");
		}
	}

}
