using UnityEngine;

public class VWMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This is the same swing shifted down, so y runs from -2.6 to -1.6.
		transform.position = new Vector3 (transform.position.x, Mathf.PingPong (Time.time * 0.6f, 1) - 2.6f, transform.position.z);
	}
}
