/*
 * Keeps a static score and best score that Point raises, loads the best from PlayerPrefs at start,
 * saves it on destroy, and shows both each frame in the Score-tagged text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
	private static int highScore;
	private static int score = 0;

	// Use this for initialization

	void Start()
	{
		highScore = PlayerPrefs.GetInt("highScore");
		score = 0;
	}
	public static void Point()
	{
		score = score + 1;
		if (score > highScore)
		{
			highScore = score;
		}

	}

	void OnDestroy()
	{
		PlayerPrefs.SetInt("highScore", highScore);
	}

	// Update is called once per frame
	void Update()
	{
		GameObject.FindGameObjectWithTag("Score").GetComponent<Text>().text = "Score: " + score + " / " + highScore;
	}
}
