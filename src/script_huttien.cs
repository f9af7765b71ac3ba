/*
 * Pulls collected objects toward this object and destroys them on arrival. OnTriggerEnter2D sorts
 * entering objects by tag into three lists. Each frame, Update moves every listed object toward
 * this transform's position at 50 units per second. An object is removed and destroyed once it
 * reaches that point, and entries that have turned null are dropped.
 */
using System.Collections.Generic;
using UnityEngine;


public class script_huttien : MonoBehaviour {
//curency
	public List<GameObject> listXien = new List<GameObject>();

	//color
	public List<GameObject> listMau = new List<GameObject>();

	//power
	public List<GameObject> listNangcap = new List<GameObject>();

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	
		if (listXien.Count > 0) {
			for (int i = 0; i < listXien.Count; i++) {
				if (listXien [i] != null) {
					GameObject final_money = listXien [i];
					if (final_money != null) {
						// MoveTowards returns the target exactly once it is within one step, about
						// 0.83 units at 60 fps, so the equality check below succeeds on arrival.
						final_money.transform.position = Vector3.MoveTowards (final_money.transform.position, transform.position, Time.deltaTime*50f);
						if (final_money.transform.position == transform.position) {
							// Removing inside the loop shifts later items down one slot, so the
							// item that moves into slot i waits until the next frame. The two
							// loops below behave the same way.
							listXien.Remove (final_money);
							Destroy (final_money.gameObject);
						}
					}
				} else {
					listXien.RemoveAt (i);
				}
			}
		}

		if (listMau.Count > 0) {
			for (int i = 0; i < listMau.Count; i++) {
				if (listMau [i] != null) {
					GameObject final_color = listMau [i];
					if (final_color != null) {
						final_color.transform.position = Vector3.MoveTowards (final_color.transform.position, transform.position, Time.deltaTime*50f);
						if (final_color.transform.position == transform.position) {
							listMau.Remove (final_color);
							Destroy (final_color.gameObject);
						}
					}
				} else {
					listMau.RemoveAt (i);
				}
			}
		}

		if (listNangcap.Count > 0) {
			for (int i = 0; i < listNangcap.Count; i++) {
				if (listNangcap [i] != null) {
					GameObject final_power = listNangcap [i];
					if (final_power != null) {
						final_power.transform.position = Vector3.MoveTowards (final_power.transform.position, transform.position, Time.deltaTime*50f);
						if (final_power.transform.position == transform.position) {
							listNangcap.Remove (final_power);
							Destroy (final_power.gameObject);
						}
					}
				} else {
					listNangcap.RemoveAt (i);
				}
			}
		}



	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "box_tien") {//curency
			// No duplicate check: an object that re-enters while still listed is added twice, and
			// the extra entry is later dropped by the null branch.
			listXien.Add (other.gameObject);
		}
		//color
		if (other.tag == "box_mau") {
			listMau.Add (other.gameObject);
		}
		//power
		if (other.tag == "box_nangcap") {
			listNangcap.Add (other.gameObject);
		}

	}
}
