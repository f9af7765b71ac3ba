/*
 * At scene start, shows the percentage of spawned coins that the player collected, as a
 * three-digit counter that counts up one frame at a time. The percent is script_char.an_tien in
 * main1, or script_char_demo.an_tien in main_demo, divided by code_roi_free.soluong_tien_roi. A
 * result of exactly 100 sets the static check_tb_ancoin flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class score_AnCoins : MonoBehaviour {

	public static int score;
	public Sprite[] listSprite;
	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	public static bool check_tb_ancoin;
	// Use this for initialization
	void Start () {
		// score is static, so it is reset here before the count-up adds the percent.
		score = 0;
		if (SceneManager.GetActiveScene().name == "main1") {
			Debug.Log(code_roi_free.soluong_tien_roi + "___tien_sinh__");
			Debug.Log(script_char.an_tien + "___tien_an__");
			// Float division keeps the fraction before truncation. Example: 7 of 9 gives 77.7,
			// shown as 77. If code_roi_free.soluong_tien_roi is 0 the result is infinity or NaN and the int cast
			// does not give a valid percent.
			float t = (float)script_char.an_tien / (float)code_roi_free.soluong_tien_roi * 100;
			int percent = (int)t;
			if(percent == 100){
				check_tb_ancoin = true;
			}
			Debug.Log(score + "ancoin");
			addScore(percent);
		}
		
		
		if (SceneManager.GetActiveScene().name == "main_demo") {
			float t = (float)script_char_demo.an_tien / (float)code_roi_free.soluong_tien_roi *100;
			int percent = (int)t;
			if(percent == 100){
				check_tb_ancoin = true;
			}
			addScore(percent);
		}
	}
	public void addScore(int num)
	{
		StartCoroutine(addScore(num, 1));
	}
	
	/// <summary>
	/// Adds in steps of num/60 (at least 1), one step per frame, with a smaller final step so the
	/// total is exact. For example, 77 takes 77 one-point frames.
	/// </summary>
	private IEnumerator addScore(int num, int seconds)
	{
		if(num > 0)
		{
			int val = 1;
			if(num >= 60)
			{
				val = num/60;
			}
			
			int existNum = num;
			while (existNum > 0)
			{
				val = existNum -val > 0 ? val : existNum;
				existNum -= val;
				score += val;
				changeSprite();
				yield return new WaitForEndOfFrame();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public void changeSprite()
	{
		// All three digits start at sprite 0, so values are zero-padded: 7 shows as 007.
		num1.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num2.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num3.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		if(score < 10)
		{
			int info = score;
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[info];
		}
		else if(score < 100)
		{
			int ch = score/10;
			int ch1 =score%10;
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
		}
		else if(score < 1000)
		{
			int ch = score/100;
			int ch1 =(score%100)/10;
			int ch2 =(score%100)%10;
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
		}
	}
}
