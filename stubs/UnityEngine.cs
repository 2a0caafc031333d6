// Stands in for the Unity engine: only the members that src/ calls, plus the few that the host
// program in example/ needs to build the level and run frames. Sound and animation only print.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator *(Vector2 a, float d)
		{
			return new Vector2(a.x * d, a.y * d);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public enum KeyCode { Space, LeftArrow, RightArrow, UpArrow, DownArrow }

	public class Object
	{
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		// A new object with the original's tag and a copy of each of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject { tag = source.tag };
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					Component clone = (Component)c.MemberwiseClone();
					clone.gameObject = copy;
					copy.components.Add(clone);
				}
			}
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// Every object of the loaded level, in the order they were made.
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject()
		{
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in all)
			{
				if (g.tag == tag)
					return g;
			}
			return null;
		}

		// Calls the method of that name, public or not, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour))
					continue;
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class SpriteRenderer : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float rotation;
		internal Vector2 force;

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void AddForce(Vector2 f)
		{
			force = force + f;
		}

		public void MoveRotation(float angle)
		{
			rotation = angle;
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		// One physics step: gravity and the added forces change velocity, velocity moves the
		// bodies, then each pair of colliders that begins to overlap gets OnTriggerEnter2D.
		public static void Simulate(float step)
		{
			List<BoxCollider2D> boxes = new List<BoxCollider2D>();
			foreach (GameObject g in GameObject.all.ToArray())
			{
				Rigidbody2D body = g.GetComponent<Rigidbody2D>();
				if (body)
				{
					body.velocity = body.velocity + (gravity * body.gravityScale + body.force) * step;
					body.force = new Vector2(0, 0);
					body.position = body.position + body.velocity * step;
				}
				foreach (Component c in g.components)
				{
					if (c is BoxCollider2D && ((BoxCollider2D)c).enabled)
						boxes.Add((BoxCollider2D)c);
				}
			}
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			List<(BoxCollider2D, BoxCollider2D)> entered = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && Overlap(a, b))
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
							entered.Add((a, b));
					}
				}
			}
			touching = now;
			foreach ((BoxCollider2D a, BoxCollider2D b) in entered)
			{
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			float dx = a.transform.position.x + a.offset.x - b.transform.position.x - b.offset.x;
			float dy = a.transform.position.y + a.offset.y - b.transform.position.y - b.offset.y;
			return System.Math.Abs(dx) < (a.size.x + b.size.x) / 2 && System.Math.Abs(dy) < (a.size.y + b.size.y) / 2;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3(transform.position.x + (p.x / Screen.width * 2 - 1) * halfWidth, transform.position.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static bool clicked;

		// One frame of the host's typed input: keys and the button go down on a line's first frame.
		public static void Set(HashSet<KeyCode> keys, bool click, bool firstFrame)
		{
			held = keys;
			down = firstFrame ? keys : new HashSet<KeyCode>();
			clicked = click && firstFrame;
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && clicked;
		}

		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The max is left out; reversed bounds give a value between the two.
		public static int Range(int min, int max)
		{
			return min <= max ? random.Next(min, max) : random.Next(max + 1, min + 1);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * random.NextSingle();
		}
	}

	public static class Mathf
	{
		// Goes back and forth between 0 and length.
		public static float PingPong(float t, float length)
		{
			float r = t - (float)System.Math.Floor(t / (length * 2)) * length * 2;
			return length - System.Math.Abs(r - length);
		}
	}

	public static class PlayerPrefs
	{
		// Kept in a file so that they survive a restart.
		public const string file = "playerprefs.txt";

		public static int GetInt(string key)
		{
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					if (line.StartsWith(key + "="))
						return int.Parse(line.Substring(key.Length + 1));
				}
			}
			return 0;
		}

		public static void SetInt(string key, int value)
		{
			List<string> lines = new List<string>();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					if (!line.StartsWith(key + "="))
						lines.Add(line);
				}
			}
			lines.Add(key + "=" + value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// Set by LoadLevel; the host loads the level again at the end of the frame.
		public static bool loading;

		public static void LoadLevel(int level)
		{
			loadedLevel = level;
			loading = true;
		}
	}

	public class AudioClip : Object
	{
		public string name;
	}

	// A device that cannot be had: prints what it would play.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			System.Console.WriteLine("sound: " + tag + " plays " + clip.name + " at volume " + volumeScale);
		}
	}

	// A renderer that cannot be had: prints the trigger it would animate.
	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
			System.Console.WriteLine("animation: " + tag + " triggers " + name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
