/*
 * Moves spawned clones each frame based on their clone name and the active scene, and destroys
 * them once they pass a lower y limit. Start runs once per clone: explosions schedule their own
 * removal, the demo clone resets a shared fall speed, and each coin clone adds one to a shared
 * static counter. In main_demo and main1, movement stops while click_main.check_stop is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class code_roi_free : MonoBehaviour {
	public float speed;
	public static int soluong_tien_roi;
	public static float speed_demo_tructhang;
	bool stop_run=false;
	// Use this for initialization
	void Start () {
		if (this.name == "Explosion1(Clone)") {
			// Explosion clones remove themselves after ten seconds through tuhuy.
			Invoke ("tuhuy",10f);
		}
		if (this.name == "tructhang_demo(Clone)") {
			// Static, so all demo clones share one speed, and each new clone's Start sets it back
			// to 2.
			speed_demo_tructhang = 2f;
		}
		if (this.name == "tien(Clone)") {
			soluong_tien_roi = soluong_tien_roi + 1;

		}
		}
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "main_demo" && click_main.check_stop == false) {
			if (this.name == "tructhang_demo(Clone)") {
				transform.Translate (Vector3.down * speed_demo_tructhang * Time.deltaTime);
				if (this.transform.localPosition.y <= -20.5) {
					Destroy (this.gameObject);
				}
			} else {
				transform.Translate (Vector3.down * speed * Time.deltaTime);
				if (this.transform.localPosition.y <= -20.5) {
					Destroy (this.gameObject);
				}
			}
		}
		if (Application.loadedLevelName == "main1" && click_main.check_stop == false) {
			
			// In main1 the two tank clones slide sideways instead of falling, and every other
			// clone falls at its own speed.
			if(this.name!="XETANG_trai(Clone)"&&this.name!="XETANG_phai(Clone)"){
				transform.Translate (Vector3.down * speed * Time.deltaTime);	
		}
			if (this.name == "XETANG_trai(Clone)") {

				transform.Translate (Vector3.left * speed * Time.deltaTime);
			}
			if (this.name == "XETANG_phai(Clone)") {

				transform.Translate (Vector3.right * speed * Time.deltaTime);
		}
			if(this.name!="main_sos(Clone)"){
		if(this.transform.localPosition.y <= -22.5){

			Destroy(this.gameObject);
					
		}
			}
			// The SOS clone is removed only below -45.6 rather than -22.5, so it travels further
			// down first.
			if(this.name=="main_sos(Clone)"){
				if(this.transform.localPosition.y <= -45.6){
					
					Destroy(this.gameObject);
					
				}
			}
		
	}
		// In MAIN_TEST every clone moves left, whatever the pause flag says.
		if (SceneManager.GetActiveScene ().name == "MAIN_TEST") {
			this.transform.Translate (Vector3.left * speed * Time.deltaTime);
		}
	}
	void tuhuy(){
		Destroy (this.gameObject);
	}
}
