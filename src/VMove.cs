using UnityEngine;

public class VMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// PingPong swings between 0 and 1, so y runs from 1 to 2 and back every 3.3 seconds.
		transform.position = new Vector3 (transform.position.x, Mathf.PingPong (Time.time * 0.6f, 1) + 1, transform.position.z);
	}
}
