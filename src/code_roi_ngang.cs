/*
 * Moves tank clones along their local down axis only within an x limit, and moves mb2 clones right
 * until y leaves the range -25 to 25.
 */
using UnityEngine;

public class code_roi_ngang: MonoBehaviour {
	public float speed;
	bool check_stop=false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (this.name == "XETANG_trai(Clone)") {
						// The left tank moves only while x is below 11; check_stop stays false
						// here, so reaching 11 halts it.
						if (this.transform.localPosition.x < 11|| check_stop==true) {
								transform.Translate (Vector3.down * speed * Time.deltaTime);
						}
				}
		if (this.name == "XETANG_phai(Clone)") {
						if (this.transform.localPosition.x > -11|| check_stop==true) {
								transform.Translate (Vector3.down * speed * Time.deltaTime);
						}
				}
		if (this.name == "mb2(Clone)") {
			
			transform.Translate (Vector3.right * speed * Time.deltaTime);
			if (this.transform.localPosition.y <= -25 || this.transform.localPosition.y>25) {
				Destroy (this.gameObject);
			}
		}
	}
}
