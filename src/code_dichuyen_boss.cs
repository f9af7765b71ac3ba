/*
 * Wanders the object at random inside a box: x is re-rolled every 5 seconds and at ±10, y every
 * frame within the 6 to 11.5 band, and both stop while paused.
 */
using UnityEngine;

public class code_dichuyen_boss : MonoBehaviour {
	public int time_life;
	public float speed;
	public float speed_x;
	
	void Start () {
		InvokeRepeating ("countTime", 1f, 1f);
	}
	
	void countTime(){
		if (click_main.check_stop == false) {
			time_life++;
			if (time_life % 5 == 0) {
				randPos (0);
			}
		}
	}
	
	void randPos(int huong=0){
		if (huong==0) {
			speed_x = Random.Range (-2, 3);
		}
		if (huong==1) {
			speed_x = Random.Range (-2, 0);
		}
		if (huong==2) {
			speed_x = Random.Range (0, 3);
		}
		// After this reset the counter reaches 5 four ticks later, giving the next reroll.
		time_life = 1;
	}
	
	void Update () {
		if (click_main.check_stop == false) {
			if (transform.localPosition.x >= 10f) {
				randPos (1);
			}
			if (transform.localPosition.x < -10f) {
				randPos (2);
			}
			
			
			// Inside the band y gets -1, 0 or 1; above it -2 or -1; below it 0 or 1.
			if (transform.localPosition.y <= 11.5f) {
				if (transform.localPosition.y >= 6f) {
					speed = Random.Range (-1, 2);
				}
			}
			if (transform.localPosition.y > 11.5f) {
				speed = Random.Range (-2, 0);
			}
			if (transform.localPosition.y < 6f) {
				speed = Random.Range (0, 2);
			}
			
			
			transform.Translate(new Vector3(speed_x,speed,0f)*Time.deltaTime*3f);
		}
	}
}
