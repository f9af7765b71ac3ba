using UnityEngine;

public class script_dilen_die : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removed once above y 28 or outside x -24..24 in local space.
		if( this.transform.localPosition.y>=28||(this.transform.localPosition.x<-24|| this.transform.localPosition.x>24))
	{Destroy(this.gameObject);}
	}
}
