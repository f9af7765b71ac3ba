/*
 * Moves the object xxx across and yyy down per second, unless paused.
 */
using UnityEngine;

public class code_run_Cheo : MonoBehaviour {
	public float xxx;
	public float yyy;
	void Start () {
	
	}

	void Update () {
		if (click_main.check_stop == false) {
			transform.Translate(new Vector3(xxx,-yyy,0f)*Time.deltaTime);
		}
	}
}
