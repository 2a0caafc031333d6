// Does the engine's part for the game's scripts: builds the one level in code and runs frames
// from typed input, one line a frame or N frames (see README.md).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each frame with time running adds this to Time.time and passes it to Physics2D.Simulate, so
	/// five frames advance 0.1 seconds.
	/// </summary>
	public const float Step = 0.02f;
	static readonly string[] colours = { "Blue", "Yellow", "Green", "Orange", "Pink", "Red" };
	/// <summary>
	/// Objects that have already had Start; Send uses it so Start reaches each object once, and
	/// Load clears it for the new level.
	/// </summary>
	static HashSet<GameObject> started = new HashSet<GameObject>();
	/// <summary>
	/// The game-over text, shared by every Bounce and read by Status.
	/// </summary>
	static Text over;

	static void Main()
	{
		Load();
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
		// When input ends, scripts get OnDestroy before the program exits.
		Send("OnDestroy");
	}

	// Builds the level anew and starts its scripts.
	public static void Load()
	{
		// Send and Status walk GameObject.all, so clearing it drops the previous level's objects
		// before the new ones are made.
		GameObject.all.Clear();
		// A 600 by 1000 screen with orthographicSize 5 gives a camera view from x -3 to 3 and y -5
		// to 5 around the camera position.
		Screen.width = 600;
		Screen.height = 1000;
		GameObject view = new GameObject();
		Camera cam = view.AddComponent<Camera>();
		cam.orthographicSize = 5;
		walls w = view.AddComponent<walls>();
		w.kam = cam;
		w.top = view.AddComponent<BoxCollider2D>();
		w.bottom = view.AddComponent<BoxCollider2D>();
		w.left = view.AddComponent<BoxCollider2D>();
		w.right = view.AddComponent<BoxCollider2D>();
		over = new GameObject().AddComponent<Text>();
		Text level = new GameObject().AddComponent<Text>();
		AudioClip success = new AudioClip { name = "success" };
		AudioClip crash = new AudioClip { name = "crash" };
		// One astronaut per colour, tagged with it; all of them share the same two texts and the
		// two clips.
		foreach (string colour in colours)
		{
			GameObject a = new GameObject { tag = colour };
			a.AddComponent<SpriteRenderer>();
			a.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			a.AddComponent<Rigidbody2D>();
			a.AddComponent<AudioSource>();
			a.AddComponent<Move>().rychlost = 100;
			Bounce b = a.AddComponent<Bounce>();
			b.text = over;
			b.levText = level;
			b.colEf = success;
			b.colCr = crash;
		}
		// Goal tags are the colour plus W; only the first three get mover scripts.
		Goal("BlueW", -2, 1).AddComponent<VMove>();
		Goal("YellowW", 2, -2).AddComponent<VWMove>();
		Goal("GreenW", 2.6f, 3).AddComponent<WMove>();
		Goal("OrangeW", -2, -4);
		Goal("PinkW", 0.5f, -4);
		Goal("RedW", 2, 1);
		GameObject wall = new GameObject { tag = "Wall" };
		wall.transform.position = new Vector3(0, -0.5f, 0);
		wall.AddComponent<SpriteRenderer>();
		wall.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 0.3f);
		wall.AddComponent<WallMove>();
		GameObject score = new GameObject { tag = "Score" };
		score.AddComponent<Text>();
		score.AddComponent<Score>();
		new GameObject().AddComponent<StartPosition>();
		new GameObject().AddComponent<Ad>();
		// Clearing first means every object of the new level gets Start, not only ones unseen
		// before.
		started.Clear();
		Send("Start");
	}

	/// <summary>
	/// A goal has a collider but no Rigidbody2D, so Simulate reports an overlap between two goals
	/// or a goal and the wall only if one of them has a body.
	/// </summary>
	static GameObject Goal(string tag, float x, float y)
	{
		GameObject g = new GameObject { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider2D>();
		g.AddComponent<Animator>();
		g.AddComponent<Anim>();
		return g;
	}

	// Runs one typed line: [N] then any of left, right, up, down, space, click, tilt X Y.
	public static string Run(string line)
	{
		// Dropping empty entries lets an empty line run one frame with no input.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		HashSet<KeyCode> keys = new HashSet<KeyCode>();
		bool click = false;
		// Tilt is reset for every line, so it lasts only for the frames of a line that names it.
		Input.acceleration = new Vector3(0, 0, 0);
		int frames;
		int i = 0;
		// A leading number is the frame count: "5 left" runs five frames holding left, and "0"
		// runs none.
		if (words.Length > 0 && int.TryParse(words[0], out frames))
			i = 1;
		else
			frames = 1;
		for (; i < words.Length; i++)
		{
			if (words[i] == "left")
				keys.Add(KeyCode.LeftArrow);
			else if (words[i] == "right")
				keys.Add(KeyCode.RightArrow);
			else if (words[i] == "up")
				keys.Add(KeyCode.UpArrow);
			else if (words[i] == "down")
				keys.Add(KeyCode.DownArrow);
			else if (words[i] == "space")
				keys.Add(KeyCode.Space);
			else if (words[i] == "click")
				click = true;
			else if (words[i] == "tilt" && i + 2 < words.Length)
			{
				Input.acceleration = new Vector3(float.Parse(words[i + 1]), float.Parse(words[i + 2]), 0);
				i += 2;
			}
		}
		for (int f = 0; f < frames; f++)
		{
			// Keys are held for all frames, but key-down and click happen only on the first.
			Input.Set(keys, click, f == 0);
			Frame();
		}
		return Status();
	}

	static void Frame()
	{
		// Objects made during the last frame get Start before their first FixedUpdate.
		Send("Start");
		// At timeScale 0, time and physics stop, but Update still runs, so input can still restart
		// the game.
		if (Time.timeScale > 0)
		{
			Time.time += Step;
			Send("FixedUpdate");
			Physics2D.Simulate(Step);
		}
		Send("Update");
		// The reload waits until every Update of this frame has run, and the old objects get
		// OnDestroy before Load replaces them.
		if (Application.loading)
		{
			Application.loading = false;
			Send("OnDestroy");
			Load();
		}
	}

	// Start goes once to each object's scripts; other messages to all of them.
	public static void Send(string message)
	{
		// The snapshot keeps objects made during a message out of this pass.
		foreach (GameObject g in GameObject.all.ToArray())
		{
			if (message != "Start" || started.Add(g))
				g.SendMessage(message);
		}
	}

	// Time, each visible sprite's tag and position, the score line and the game-over text.
	static string Status()
	{
		// For example "0.10 Blue(1.00, 5.90) … | Score: 1 / 1 | Game Over!", with hidden sprites
		// left out.
		string s = Time.time.ToString("F2");
		foreach (GameObject g in GameObject.all)
		{
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			if (sprite && sprite.enabled)
				s += " " + g.tag + "(" + g.transform.position.x.ToString("F2") + ", " + g.transform.position.y.ToString("F2") + ")";
		}
		return s + " | " + GameObject.FindGameObjectWithTag("Score").GetComponent<Text>().text + " | " + over.text;
	}
}
