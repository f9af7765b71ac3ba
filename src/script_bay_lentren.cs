using UnityEngine;

/// <summary>
/// Moves up at speed units per second, or down when speed is negative, while the game is not
/// stopped.
/// </summary>
public class script_bay_lentren : MonoBehaviour {

		public float speed;

		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
				if (click_main.check_stop == false) {
						// cho con map di chuyen :
						transform.Translate (new Vector3 (0, speed, 0) * Time.deltaTime);
						//xoá map  :
						if (transform.localPosition.y <= -24f) {
								Destroy (gameObject);
						}
			
				}
	
		}
}
