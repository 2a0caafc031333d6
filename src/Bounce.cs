/*
 * Handles a coloured piece meeting triggers: one tagged with its own tag plus W scores a point,
 * hides the piece and spawns a random coloured copy at the top or bottom edge, while any other tag
 * ends the game. The static coll flag is shared by every instance, so one crash makes Update
 * freeze time until a tap or Space reloads the scene. FixedUpdate steers the latest spawned copy
 * by device tilt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bounce : MonoBehaviour
{

	public Text text;
	public Text levText;
	private static bool coll;
	private static int streak = 4;
	private static int crashes;

	private int rand;
	private int pos;
	private float grav;
	private float x, y, ro;
	private float accX, accY;
	private GameObject crNe;
	private GameObject createNew;
	public AudioClip colEf;
	public AudioClip colCr;
	private AudioSource colSo;




	// Use this for initialization
	void Start()
	{
		coll = false;
		text.text = string.Empty;
		levText.text = string.Empty;
		colSo = GetComponent<AudioSource>();

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// The piece hides itself only while no crash has been recorded.
		if (col.tag == tag+"W"&&coll==false)
		{
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<Collider2D>().enabled = false;
		}
		if (col.tag!= tag+"W")
		{
			colSo.PlayOneShot(colCr, 0.7f);
			streak = 4;
			coll = true;
		
			if (crashes == 0)
				crashes = crashes + 1;
			if (crashes > 0)
				crashes = 0;
			if (streak >= 4 && crashes > 0)
				streak = 4;
		}
		if (col.tag == tag+"W")
		{
			Score.Point();
			streak++;
			crashes = 0;
			colSo.PlayOneShot(colEf, 0.7f);

			// Integer Random.Range excludes its maximum, so rand is 1 to 6 and pos is 1 or 2.
			rand = Random.Range(1, 7);

			pos = Random.Range(1, 3);
			ro = Random.Range(0, 360);
			// Spawning above uses positive gravity so the copy falls; spawning below uses negative
			// gravity so it rises.
			if (pos == 1)
			{
				y = Random.Range(5.5f, 6f);
				grav = Random.Range(4, 7);
				x = Random.Range(-2.4f, 0.5f);
			}
			else
			{
				y = Random.Range(-5.5f, -6f);
				x = Random.Range(-2.4f, 2.4f);
				grav = Random.Range(-4, -7);
			}



			if (rand == 1)
			{
				// The template is an existing scene object with that tag, possibly one already
				// hidden, so the clone's renderer and collider are switched back on below.
				crNe = GameObject.FindGameObjectWithTag("Blue");

			}
			else if (rand == 2)
			{
				crNe = GameObject.FindGameObjectWithTag("Yellow");

			}
			else if (rand == 3)
			{
				crNe = GameObject.FindGameObjectWithTag("Red");

			}
			else if (rand == 4)
			{
				crNe = GameObject.FindGameObjectWithTag("Green");

			}
			else if (rand == 5)
			{
				crNe = GameObject.FindGameObjectWithTag("Pink");

			}
			else if (rand == 6)
			{
				crNe = GameObject.FindGameObjectWithTag("Orange");

			}

			createNew = Instantiate(
			crNe, new Vector2(x, y), Quaternion.identity) as GameObject;
			createNew.GetComponent<SpriteRenderer>().enabled = true;
			createNew.GetComponent<Collider2D>().enabled = true;
			createNew.GetComponent<Rigidbody2D>().position = new Vector2(x, y);
			createNew.GetComponent<Rigidbody2D>().gravityScale = grav;
			createNew.GetComponent<Rigidbody2D>().MoveRotation(ro);
	}
	}
	void Update()
	{
		if (coll == true)
		{
			Time.timeScale = 0;
			text.text = "Game Over!";
			if (Input.GetKeyDown(KeyCode.Space)||(Input.GetMouseButtonDown(0)))
			{
				// Time scale is global, so it is restored before the reload.
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
			
		}
	}

	void FixedUpdate()
	{
		accX = Input.acceleration.x;
		accY = Input.acceleration.y;
		if (createNew && createNew.GetComponent<SpriteRenderer>().enabled)
		{
			// Horizontal tilt beyond the 0.1 dead zone wins over vertical; with accX -0.3 and accY
			// 0.5 the velocity becomes (-2, 0).
			if (accX < -0.1f)
			{
				createNew.GetComponent<Rigidbody2D>().velocity = new Vector2(-2f, 0f);
			}
			else if (accX > 0.1f)
			{
				createNew.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
			}

			else if (accY < -0.1f)
			{
				createNew.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -2f);
			}
			else if (accY > 0.1f)
			{
				createNew.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 2);
			}
			else { createNew.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f); }
		}
	}
}
