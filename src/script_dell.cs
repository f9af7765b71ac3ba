using UnityEngine;

public class script_dell : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object removes itself two seconds after it starts.
		Invoke ("tuhuy", 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void tuhuy()
	{Destroy (this.gameObject);}
}
