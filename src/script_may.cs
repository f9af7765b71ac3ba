using UnityEngine;

public class script_may : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
// Movement and cleanup both pause while click_main.check_stop is set.
if(!click_main.check_stop)
{
		transform.Translate(new Vector3(0,-speed,0)*Time.deltaTime);
		// Drifts downward and is destroyed below world y -45.
		if(transform.position.y<-45)
		{Destroy(this.gameObject);}}
	}
}
