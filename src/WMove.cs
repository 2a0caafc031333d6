using UnityEngine;

public class WMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// x runs from 2.6 to 3.6 and back every 2.5 seconds.
		transform.position = new Vector3 (Mathf.PingPong (Time.time * 0.8f, 1) + 2.6f, transform.position.y, transform.position.z);
	}
}
