using UnityEngine;


public class WallMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// x comes from Time.time alone, replacing any x set in the editor.
		transform.position = new Vector3 (Mathf.PingPong (Time.time * 0.9f, 1.8f), transform.position.y, transform.position.z);
	}
}
