/*
 * Draws the static time_life_loading as up to three digit sprites when changeSprite is called,
 * hiding the leading digit objects that are not needed.
 */
using UnityEngine;

public class time_loading_run : MonoBehaviour {
	public static int time_life_loading;
	
	public bool stoptime;
	public Sprite[] newSprite;


	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Example: 7 shows only num3 with sprite 7; 42 shows num2 as 4 and num3 as 2; 305 shows num1
	/// as 3, num2 as 0 and num3 as 5. Values of 0 or less are clamped to 0 with no sprite change,
	/// and 1000 or more change nothing.
	/// </summary>
	public void changeSprite(){
		if(time_life_loading <=0){
			time_life_loading =0;

		}else if (time_life_loading < 10){
			int num11 = time_life_loading;
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[num11];
			this.num2.SetActive(false);
			this.num1.SetActive(false); 
			
		}else if(time_life_loading < 100){
			int num11 = time_life_loading/10;
			int num22 = time_life_loading%10;
			this.num2.SetActive(true);
			this.num2.GetComponent<SpriteRenderer>().sprite = newSprite[num11];
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[num22];
			this.num1.SetActive(false);
		}else if(time_life_loading < 1000){
			int num11 = time_life_loading/100;
			int num1split = time_life_loading%100;
			int num22 = num1split /10;
			int num33 = num1split % 10; 
			this.num2.SetActive(true);
			this.num1.SetActive(true);
			this.num1.GetComponent<SpriteRenderer>().sprite = newSprite[num11];
			this.num2.GetComponent<SpriteRenderer>().sprite = newSprite[num22];
			this.num3.GetComponent<SpriteRenderer>().sprite = newSprite[num33];
		}

	}
}
