using UnityEngine;

public class script_sos : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
		// Overrides any speed set in the Inspector.
		speed = 8;
		Invoke ("xoa_cha", 15);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (new Vector3(0,speed,0)*Time.deltaTime);
		// The main_sos clone skips the height cutoff and relies only on the 15-second timer.
		if(this.name!="main_sos(Clone)")
		{	if(this.transform.localPosition.y>=40)
			{Destroy(this.gameObject);}
		}
	}
	/// <summary>
	/// Destroys the parent rather than this object, so the parent must exist.
	/// </summary>
	void xoa_cha()
	{Destroy(this.transform.parent.gameObject);}
}
