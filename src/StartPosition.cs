/*
 * Spawns one of six tagged astronaut objects at a random spot near the top or bottom, with a
 * random rotation and gravity, then steers it by device tilt. Start hides all six, picks one,
 * places it and sets its gravity scale. FixedUpdate keeps no record of that choice and finds the
 * astronaut again each physics step by testing whose SpriteRenderer is enabled. All six tags must
 * resolve to objects that carry a SpriteRenderer, Collider2D and Rigidbody2D, because every call
 * here uses them directly.
 */
using UnityEngine;

public class StartPosition : MonoBehaviour {
	/// <summary>
	/// Index of the chosen astronaut, 1 to 6; the integer Random.Range excludes its upper bound, so
	/// Range(1, 7) never yields 7.
	/// </summary>
	int rand;
	/// <summary>
	/// Spawn side: 1 is the top half with positive gravity, 2 the bottom half with negative
	/// gravity; Range(1, 3) gives only 1 or 2.
	/// </summary>
	int pos;
	float grav;
	float x, y;
	float ro;
	private GameObject blue, yellow, green, orange, pink, red;
	/// <summary>
	/// Latest accelerometer readings, refreshed at the start of each FixedUpdate and read only
	/// there.
	/// </summary>
	float accX;
	float accY;
	// Use this for initialization
	void Start () {

		//Kosmonavti
		blue = GameObject.FindGameObjectWithTag ("Blue");
		yellow = GameObject.FindGameObjectWithTag ("Yellow");
		green = GameObject.FindGameObjectWithTag ("Green");
		orange = GameObject.FindGameObjectWithTag ("Orange");
		pink = GameObject.FindGameObjectWithTag ("Pink");
		red = GameObject.FindGameObjectWithTag ("Red");

		rand = Random.Range (1, 7);
		pos = Random.Range (1, 3);
		// The integer overload is used, so the start rotation is a whole number of degrees from 0
		// to 359.
		ro = Random.Range(0, 360);
		if (pos == 1) {
			y = Random.Range(5.5f, 6f);
			x = Random.Range(-2.4f, 0.5f);
			// The integer overload gives a scale of 4, 5 or 6, and a positive scale pulls the body
			// toward negative y, down from its start near y 6.
			grav = Random.Range(4, 7);
		}
		else if (pos == 2) {
			y = Random.Range(-5.5f, -6f);
			x = Random.Range(-2.4f, 2.4f);
			// A negative scale reverses gravity, so a body spawned near y -6 is pulled upward.
			grav = Random.Range(-4, -7);
		}
		//povrnemo vse
		// All six are hidden and have no collider first, so the unused ones neither show nor
		// block. FixedUpdate finds the active astronaut by its enabled SpriteRenderer, so exactly
		// one may stay enabled.
		blue.GetComponent<SpriteRenderer> ().enabled = false;
		blue.GetComponent<Collider2D> ().enabled = false;
		yellow.GetComponent<SpriteRenderer> ().enabled = false;
		yellow.GetComponent<Collider2D> ().enabled = false;
		red.GetComponent<SpriteRenderer>().enabled = false;
		red.GetComponent<Collider2D> ().enabled = false;
		green.GetComponent<SpriteRenderer> ().enabled = false;
		green.GetComponent<Collider2D> ().enabled = false;
		pink.GetComponent<SpriteRenderer> ().enabled = false;
		pink.GetComponent<Collider2D> ().enabled = false;
		orange.GetComponent<SpriteRenderer> ().enabled = false;
		orange.GetComponent<Collider2D> ().enabled = false;

		// Each branch does the same steps on a different object. Setting the Rigidbody2D position
		// moves the body there directly rather than sliding it, and MoveRotation applies ro during
		// the next physics step.
		if (rand == 1) {
			blue.GetComponent<Rigidbody2D> ().position = new Vector2 (x, y);
			blue.GetComponent<SpriteRenderer> ().enabled = true;
			blue.GetComponent<Collider2D> ().enabled = true;
			blue.GetComponent<Rigidbody2D> ().gravityScale = grav;
			blue.GetComponent<Rigidbody2D> ().MoveRotation (ro);
		} else if (rand == 2) {
			yellow.GetComponent<Rigidbody2D> ().position = new Vector2 (x, y);
			yellow.GetComponent<SpriteRenderer> ().enabled = true;
			yellow.GetComponent<Collider2D> ().enabled = true;
			yellow.GetComponent<Rigidbody2D> ().gravityScale = grav;
			yellow.GetComponent<Rigidbody2D> ().MoveRotation (ro);
		}else if (rand == 3) {
			red.GetComponent<Rigidbody2D> ().position = new Vector2 (x, y);
			red.GetComponent<SpriteRenderer> ().enabled = true;
			red.GetComponent<Collider2D> ().enabled = true;
			red.GetComponent<Rigidbody2D> ().gravityScale = grav;
			red.GetComponent<Rigidbody2D> ().MoveRotation (ro);
		}else if (rand == 4) {
			green.GetComponent<Rigidbody2D> ().position = new Vector2 (x, y);
			green.GetComponent<SpriteRenderer> ().enabled = true;
			green.GetComponent<Collider2D> ().enabled = true;
			green.GetComponent<Rigidbody2D> ().gravityScale = grav;
			green.GetComponent<Rigidbody2D> ().MoveRotation (ro);
		}else if (rand == 5) {
			pink.GetComponent<Rigidbody2D> ().position = new Vector2 (x, y);
			pink.GetComponent<SpriteRenderer> ().enabled = true;
			pink.GetComponent<Collider2D> ().enabled = true;
			pink.GetComponent<Rigidbody2D> ().gravityScale = grav;
			pink.GetComponent<Rigidbody2D> ().MoveRotation (ro);
		}else if (rand == 6) {
			orange.GetComponent<Rigidbody2D> ().position = new Vector2 (x, y);
			orange.GetComponent<SpriteRenderer> ().enabled = true;
			orange.GetComponent<Collider2D> ().enabled = true;
			orange.GetComponent<Rigidbody2D> ().gravityScale = grav;
			orange.GetComponent<Rigidbody2D> ().MoveRotation (ro);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Tilt beyond 0.1 either way selects one of four fixed velocities of 2 units per second. The x
	/// axis is tested first, so x -0.3 with y 0.5 gives (-2, 0), x 0.05 with y 0.5 gives (0, 2),
	/// and readings inside 0.1 on both axes give (0, 0).
	/// </summary>
	void FixedUpdate(){
		accX = Input.acceleration.x;
		accY = Input.acceleration.y;
		// Renderers are tested in the order blue, orange, red, green, pink, yellow. Only the first
		// enabled one is steered and the remaining branches are skipped.
		if (blue.GetComponent<SpriteRenderer> ().enabled) {
			if (accX < -0.1f) {
				// Assigning the whole velocity every step throws away the vertical speed gravity
				// added during the last step. As a result, gravity does not build up across steps
				// while this method runs.
				blue.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-2, 0);
			} else if (accX > 0.1f) {
				blue.GetComponent<Rigidbody2D> ().velocity = new Vector2 (2, 0);
			}
			else if (accY < -0.1f) {
				blue.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -2);
			} else if (accY > 0.1f) {
				blue.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 2);
			} else {
				blue.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			}
		} else if (orange.GetComponent<SpriteRenderer> ().enabled) {
			if (accX < -0.1f) {
				orange.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-2, 0);
			} else if (accX > 0.1f) {
				orange.GetComponent<Rigidbody2D> ().velocity = new Vector2 (2, 0);
			}
			else if (accY < -0.1f) {
				orange.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -2);
			} else if (accY > 0.1f) {
				orange.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 2);
			} else {
				orange.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			}
		}else if (red.GetComponent<SpriteRenderer> ().enabled) {
			if (accX < -0.1f) {
				red.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-2, 0);
			} else if (accX > 0.1f) {
				red.GetComponent<Rigidbody2D> ().velocity = new Vector2 (2, 0);
			}
			else if (accY < -0.1f) {
				red.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -2);
			} else if (accY > 0.1f) {
				red.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 2);
			} else {
				red.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			}
		}else if (green.GetComponent<SpriteRenderer> ().enabled) {
			if (accX < -0.1f) {
				green.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-2, 0);
			} else if (accX > 0.1f) {
				green.GetComponent<Rigidbody2D> ().velocity = new Vector2 (2, 0);
			}
			else if (accY < -0.1f) {
				green.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -2);
			} else if (accY > 0.1f) {
				green.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 2);
			} else {
				green.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			}
		}else if (pink.GetComponent<SpriteRenderer> ().enabled) {
			if (accX < -0.1f) {
				pink.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-2, 0);
			} else if (accX > 0.1f) {
				pink.GetComponent<Rigidbody2D> ().velocity = new Vector2 (2, 0);
			}
			else if (accY < -0.1f) {
				pink.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -2);
			} else if (accY > 0.1f) {
				pink.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 2);
			} else {
				pink.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			}
		}else if (yellow.GetComponent<SpriteRenderer> ().enabled) {
			if (accX < -0.1f) {
				yellow.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-2, 0);
			} else if (accX > 0.1f) {
				yellow.GetComponent<Rigidbody2D> ().velocity = new Vector2 (2, 0);
			}
			else if (accY < -0.1f) {
				yellow.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -2);
			} else if (accY > 0.1f) {
				yellow.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 2);
			} else {
				yellow.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			}
		}
	}
}
