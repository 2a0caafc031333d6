/*
 * Drives the whole level through Program.Load and Program.Run and checks the status line, object
 * state and the printed ad, sound and animation lines. The constructor removes the prefs file,
 * sends console output to a StringWriter and loads a fresh level, so each test starts with no best
 * score and an empty log. The helpers find the single visible astronaut, place it on a goal for
 * one frame, measure how far a typed line moves it, and check that it starts at an edge matching
 * its gravity.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests run one at a time: the stand-in's world is static.
public class GameTests
{
	/// <summary>
	/// Fresh empties this before Load, so it holds only what was printed since the last load,
	/// including the banner request made at Start.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests()
	{
		File.Delete(PlayerPrefs.file);
		System.Console.SetOut(output);
		Fresh();
	}

	void Fresh()
	{
		// Load does not reset the clock, and an earlier crash may have left timeScale at 0.
		Time.time = 0;
		Time.timeScale = 1;
		output.GetStringBuilder().Clear();
		Program.Load();
	}

	// The astronaut that shows now.
	static GameObject Astronaut()
	{
		GameObject shown = null;
		foreach (GameObject g in GameObject.all)
		{
			if (g.GetComponent<Bounce>() && g.GetComponent<SpriteRenderer>().enabled)
			{
				// Fails if two astronauts show at once; returns null if none does.
				Assert.Null(shown);
				shown = g;
			}
		}
		return shown;
	}

	// Puts the astronaut on the left part of the object with that tag for one frame, clear of the
	// right wall that the green goal swings into.
	static string Touch(GameObject astronaut, string tag)
	{
		Vector3 goal = GameObject.FindGameObjectWithTag(tag).transform.position;
		// The 0.5 astronaut box and the 1 by 1 goal box overlap while their centres are less than
		// 0.75 apart on each axis, so 0.4 to the left still overlaps after one frame of fall.
		astronaut.GetComponent<Rigidbody2D>().position = new Vector2(goal.x - 0.4f, goal.y);
		return Program.Run("");
	}

	static Vector2 Moved(GameObject astronaut, string line)
	{
		Vector2 before = astronaut.transform.position;
		Program.Run(line);
		return new Vector2(astronaut.transform.position.x - before.x, astronaut.transform.position.y - before.y);
	}

	static void AtEdge(GameObject astronaut)
	{
		float y = astronaut.transform.position.y;
		float grav = astronaut.GetComponent<Rigidbody2D>().gravityScale;
		// Positive gravityScale pulls down, so such an astronaut must start at the top (5.5 to 6);
		// a negative one must start at the bottom.
		Assert.True(y >= 5.5f && y <= 6 && grav > 0 || y >= -6 && y <= -5.5f && grav < 0);
	}

	[Fact]
	public void StartShowsOneAstronautAtAnEdge()
	{
		GameObject a = Astronaut();
		AtEdge(a);
		int hidden = 0;
		foreach (GameObject g in GameObject.all)
		{
			if (g.GetComponent<Bounce>() && g != a && !g.GetComponent<SpriteRenderer>().enabled && !g.GetComponent<Collider2D>().enabled)
				hidden++;
		}
		// The other five astronauts have both sprite and collider off.
		Assert.Equal(5, hidden);
	}

	[Fact]
	public void BannerIsRequestedAtTopRight()
	{
		Assert.Contains("ad: banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX 320x50 at TopRight", output.ToString());
	}

	[Fact]
	public void TiltSteersAtSpeedTwoBeforeAndAfterAPoint()
	{
		GameObject a = Astronaut();
		// Five frames with no input give the gravity drift, which must run against the sign of
		// gravityScale.
		Vector2 level = Moved(a, "5");
		Assert.Equal(0, level.x);
		Assert.True(level.y * a.GetComponent<Rigidbody2D>().gravityScale < 0);
		// Over five frames (0.1 s) a full tilt adds 0.2 to the drift, a speed of 2; values are
		// compared to four decimals.
		Assert.Equal(level.y + 0.2f, Moved(a, "5 tilt 0 1").y, 4);
		Assert.Equal(level.y - 0.2f, Moved(a, "5 tilt 0 -1").y, 4);
		Assert.Equal(-0.2f, Moved(a, "5 tilt -1 0").x, 4);
		Assert.Equal(0.2f, Moved(a, "5 tilt 1 0").x, 4);
		// Scoring brings a new astronaut, which must steer the same way.
		Touch(a, a.tag + "W");
		GameObject next = Astronaut();
		Assert.Equal(0.2f, Moved(next, "5 tilt 1 0").x, 4);
		Assert.Equal(-0.2f, Moved(next, "5 tilt -1 0").x, 4);
	}

	[Fact]
	public void ArrowKeysPushTheAstronaut()
	{
		GameObject a = Astronaut();
		Vector2 level = Moved(a, "5");
		Assert.Equal(-0.2f, Moved(a, "5 left").x, 4);
		Assert.Equal(0.2f, Moved(a, "5 right").x, 4);
		Assert.Equal(level.y + 0.2f, Moved(a, "5 up").y, 4);
		Assert.Equal(level.y - 0.2f, Moved(a, "5 down").y, 4);
	}

	[Fact]
	public void OwnGoalScoresAndBringsANewAstronaut()
	{
		GameObject a = Astronaut();
		string status = Touch(a, a.tag + "W");
		Assert.Contains("| Score: 1 / 1 | ", status);
		Assert.False(a.GetComponent<SpriteRenderer>().enabled);
		Assert.Contains("sound: " + a.tag + " plays success", output.ToString());
		Assert.NotSame(a, Astronaut());
		AtEdge(Astronaut());
	}

	[Fact]
	public void CrashStopsTimeUntilSpaceOrClickReloads()
	{
		Touch(Astronaut(), Astronaut().tag + "W");
		GameObject a = Astronaut();
		// Touching another colour's goal crashes: RedW, or BlueW when the astronaut is red.
		string status = Touch(a, a.tag == "Red" ? "BlueW" : "RedW");
		Assert.Contains("sound: " + a.tag + " plays crash", output.ToString());
		Assert.EndsWith("| Game Over!", status);
		float time = Time.time;
		// Ten frames pass but the clock does not move, so time is stopped.
		Program.Run("10");
		Assert.Equal(time, Time.time);
		Program.Run("space");
		// Space reloads during its own frame; the next status shows score 0 with best 1.
		Assert.EndsWith("| Score: 0 / 1 | ", Program.Run(""));
		Assert.True(Time.time > time);

		a = Astronaut();
		// At x -3.2 the astronaut is past the view's left edge at -3, and the next frame ends the
		// game.
		a.GetComponent<Rigidbody2D>().position = new Vector2(-3.2f, 0);
		Assert.EndsWith("| Game Over!", Program.Run(""));
		Program.Run("click");
		Assert.EndsWith("| Score: 0 / 1 | ", Program.Run(""));
	}

	[Fact]
	public void BestScoreIsKeptAfterAQuit()
	{
		Touch(Astronaut(), Astronaut().tag + "W");
		// OnDestroy then Fresh act as a quit and restart; the best score must come back from the
		// file.
		Program.Send("OnDestroy");
		Fresh();
		Assert.EndsWith("| Score: 0 / 1 | ", Program.Run(""));
	}

	[Fact]
	public void GoalAnimatesTheColourThatEnters()
	{
		GameObject a = Astronaut();
		Touch(a, "RedW");
		Assert.Contains("animation: RedW triggers " + a.tag, output.ToString());

		Fresh();
		a = Astronaut();
		// A tag with no matching colour must trigger no animation.
		a.tag = "Purple";
		Touch(a, "RedW");
		Assert.DoesNotContain("animation:", output.ToString());
	}

	[Fact]
	public void MoversSwingWithinTheirRanges()
	{
		// With its collider off, the astronaut cannot end the run during the 250 frames (5 s).
		Astronaut().GetComponent<Collider2D>().enabled = false;
		Transform[] movers = { GameObject.FindGameObjectWithTag("BlueW").transform, GameObject.FindGameObjectWithTag("YellowW").transform, GameObject.FindGameObjectWithTag("GreenW").transform, GameObject.FindGameObjectWithTag("Wall").transform };
		// The first two movers swing in y, the others in x.
		float[] low = { 1, -2.6f, 2.6f, 0 };
		float[] high = { 2, -1.6f, 3.6f, 1.8f };
		float[] min = { 9, 9, 9, 9 };
		float[] max = { -9, -9, -9, -9 };
		for (int f = 0; f < 250; f++)
		{
			Program.Run("");
			for (int i = 0; i < 4; i++)
			{
				float v = i < 2 ? movers[i].position.y : movers[i].position.x;
				min[i] = System.Math.Min(min[i], v);
				max[i] = System.Math.Max(max[i], v);
			}
		}
		for (int i = 0; i < 4; i++)
		{
			// Each mover must come within 0.05 of each end of its range without passing it by more
			// than 0.001.
			Assert.InRange(min[i], low[i] - 0.001f, low[i] + 0.05f);
			Assert.InRange(max[i], high[i] - 0.05f, high[i] + 0.001f);
		}
	}

	[Fact]
	public void ScreenWallsSitAtTheEdges()
	{
		// The camera object is made first in Load.
		walls w = GameObject.all[0].GetComponent<walls>();
		Assert.Equal(-3.5f, w.left.offset.x, 4);
		Assert.Equal(3.5f, w.right.offset.x, 4);
		Assert.Equal(8, w.top.offset.y, 4);
		Assert.Equal(-8, w.bottom.offset.y, 4);
		Assert.Equal(9, w.top.size.x, 4);
		Assert.Equal(15, w.left.size.y, 4);
	}
}
