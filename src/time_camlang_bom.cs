/*
 * Shows the static time_camlang as up to three digit sprites, num1 for hundreds through num3 for
 * ones, and hides leading positions it does not need. changeSprite has to be called after the
 * value changes, since no code in this class calls it.
 */
using UnityEngine;


public class time_camlang_bom : MonoBehaviour {

	public static int time_camlang;
	//so
	public Sprite[] newSprite;
	//doi tuong dc thay the
	public GameObject num1,num2,num3;

	SpriteRenderer thayso;

	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void changeSprite(){

		// Hiding both first means only the branch below re-enables the positions it uses. num3 is
		// activated only in the 1 to 9 branch, so the zero case leaves num3 in whatever state it
		// was in.
		num1.SetActive (false);
		num2.SetActive (false);
		if (time_camlang <= 0) {
			// Values at or below zero are clamped to 0 and shown as 0.
			time_camlang = 0;
			num3.GetComponent<SpriteRenderer> ().sprite = newSprite [0];
		} else if (time_camlang < 10) {
			int so1 = time_camlang;
			num3.SetActive (true);

			num3.GetComponent<SpriteRenderer> ().sprite = newSprite [so1];
			num2.SetActive (false);
			num1.SetActive (false);
		} else if (time_camlang < 100) {
			int so10 = time_camlang / 10;
			int so11 = time_camlang % 10;
			num2.SetActive (true);

			num2.GetComponent<SpriteRenderer> ().sprite = newSprite [so10];
			num3.GetComponent<SpriteRenderer> ().sprite = newSprite [so11];
			num1.SetActive (false);
		} else if (time_camlang < 1000) {
			int so100 = time_camlang / 100;
			int so101 = (time_camlang % 100) / 10;
			int so102 = (time_camlang % 100) % 10;
			num2.SetActive (true);
			num1.SetActive (true);

			num1.GetComponent<SpriteRenderer> ().sprite = newSprite [so100];
			num2.GetComponent<SpriteRenderer> ().sprite = newSprite [so101];
			num3.GetComponent<SpriteRenderer> ().sprite = newSprite [so102];
		}
	}

}
