/*
 * Slides the camera toward `main`'s x at a capped speed, keeping its y and a z of -45. It stops
 * where its view edge would pass world x ±20.
 */
using UnityEngine;

public class camfollow : MonoBehaviour {
	public Transform main;
	public bool follow;
	public float speed;

	public Transform pos1;
	public Transform pos2;

	public float dis_1;
	public float dis_2;

	void Start () {
		// `dis_2` is the distance from the origin to the left view edge at y 0, which is half the
		// visible width for a centred camera.
		Vector3 topLeft=Camera.main.ViewportToWorldPoint(new Vector2(0,1));
		dis_1=Vector3.Distance(pos1.transform.position,Vector3.zero);
		pos1.transform.position = new Vector3 (topLeft.x, 0f, 0f);
		dis_2=Vector3.Distance(pos1.transform.position,Vector3.zero);

		
		
	}
	
	void Update () {
		if (follow) {
			Vector3 dest = Vector3.MoveTowards (transform.position, new Vector3 (main.transform.position.x, transform.position.y, -45f), Time.deltaTime * speed);
			// If a step would cross the bound, it is dropped rather than clamped. With `dis_2` =
			// 8, x stays between -12 and 12.
			if (Vector3.Distance (new Vector3 (dest.x, dest.y, 0), new Vector3 (-20, dest.y, 0)) > dis_2 && Vector3.Distance (new Vector3 (dest.x, dest.y, 0), new Vector3 (20, dest.y, 0)) > dis_2) {
				transform.position = dest;
			}
		}
	}
}
