/*
 * Sizes and places four box colliders as boundaries just outside the camera's view, using
 * screen-to-world conversions made once in Start.
 */
using UnityEngine;

public class walls : MonoBehaviour {

    public Camera kam;
    public BoxCollider2D top;
    public BoxCollider2D bottom;
    public BoxCollider2D left;
    public BoxCollider2D right;
    public Transform pl;

	// Use this for initialization
	void Start () {
        // The width is the world x of a point two screen widths to the right. With the camera
        // centred on x 0 and a visible half-width of 3, that gives 9.
        top.size = new Vector2(kam.ScreenToWorldPoint(new Vector3(Screen.width * 2, 0, 0)).x, 1);
        top.offset = new Vector2(0, kam.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y+3);

        bottom.size = new Vector2(kam.ScreenToWorldPoint(new Vector3(Screen.width*2, 0, 0)).x, 1);
        bottom.offset = new Vector2(0, kam.ScreenToWorldPoint(new Vector3(0, 0, 0)).y-3);

        left.size = new Vector2(1, kam.ScreenToWorldPoint(new Vector3(0, Screen.height*2, 0)).y);
        left.offset = new Vector2(kam.ScreenToWorldPoint(new Vector3(0, 0, 0)).x-.5f, 0);

        right.size = new Vector2(1, kam.ScreenToWorldPoint(new Vector3(0, Screen.height*2, 0)).y);
        right.offset = new Vector2(kam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x+.5f, 0);

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
