using UnityEngine;

public class script_dell : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object removes itself two seconds after it starts.
		Invoke ("sadsa", 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void sadsa()
	{Destroy (this.gameObject);}
}
