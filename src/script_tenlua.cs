using UnityEngine;

/// <summary>
/// Empty behaviour with no logic.
/// </summary>
public class script_tenlua : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
