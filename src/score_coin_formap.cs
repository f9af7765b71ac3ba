/*
 * Holds the static score used on the map screen and shows it as a seven-digit, zero-padded sprite
 * counter. At scene start it counts up by script_char.tien_for_map in main1, or by
 * socre_timdiem.score in main_demo. loading.hack_time also adds 20 straight to score; that change
 * only appears on the next changeSprite call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class score_coin_formap : MonoBehaviour {

	/// <summary>
	/// This is static, so it keeps its value between scenes and is not reset in Start. Each
	/// addScore adds on top of the current value.
	/// </summary>
	public static int score;
	public Sprite[] listSprite;
	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	public GameObject num4;
	public GameObject num5;
	public GameObject num6;
	public GameObject num7;
	// Use this for initialization
	void Start () {
		if (SceneManager.GetActiveScene().name == "main1") {
			addScore(script_char.tien_for_map);
		}
		if (SceneManager.GetActiveScene().name == "main_demo") {
			
			addScore (socre_timdiem.score);
		}
	}

	public void addScore(int num)
	{
		StartCoroutine(addScore(num, 1));
	}
	
	/// <summary>
	/// Zero or negative num adds nothing. Otherwise it adds steps of num/60 when num is 60 or more,
	/// else steps of 1, one step per frame, cutting the last step to what remains. For example, 125
	/// adds 2 per frame for 62 frames, leaving 1, which a 63rd frame adds for exactly 125.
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

	//hien thi tren man hinh
	public void changeSprite()
	{
		// Every slot is reset to digit 0 first. The branches then fill leftward from num7 (ones),
		// so 4321 shows num4 to num7 as 4, 3, 2, 1 behind three zeros. Scores of 10,000,000 or
		// more match no branch and show all zeros.
		num1.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num2.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num3.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num4.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num5.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num6.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		num7.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		if(score < 10)
		{
			num7.GetComponent<SpriteRenderer>().sprite = listSprite[score];
		}
		else if(score < 100)
		{
			int ch = score/10;
			int ch1 =score%10;
			num6.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num7.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
		}
		else if(score < 1000)
		{
			int ch = score/100;
			int ch1 =(score%100)/10;
			int ch2 =(score%100)%10;
			num5.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num6.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num7.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
		}
		else if(score < 10000)
		{
			// Chained modulos equal a single one; for example, (score%1000)%100 is score%100. Each
			// digit is the quotient of what remains below its place.
			int ch = score/1000;
			int ch1 =(score%1000)/100;
			int ch2 =((score%1000)%100)/10;
			int ch3 = ((score%1000)%100)%10;
			num4.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num5.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num6.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
			num7.GetComponent<SpriteRenderer>().sprite = listSprite[ch3];
		}
		else if(score < 100000)
		{
			int ch = score/10000;
			int ch1 =(score%10000)/1000;
			int ch2 =((score%10000)%1000)/100;
			int ch3 = (((score%10000)%1000)%100)/10;
			int ch4 = (((score%10000)%1000)%100)%10;
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num4.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num5.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
			num6.GetComponent<SpriteRenderer>().sprite = listSprite[ch3];
			num7.GetComponent<SpriteRenderer>().sprite = listSprite[ch4];
		}
		else if(score < 1000000)
		{
			int ch = score/100000;
			int ch1 =(score%100000)/10000;
			int ch2 =((score%100000)%10000)/1000;
			int ch3 = (((score%100000)%10000)%1000)/100;
			int ch4 = ((((score%100000)%10000)%1000)%100)/10;
			int ch5 = ((((score%100000)%10000)%1000)%100)%10;
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num4.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
			num5.GetComponent<SpriteRenderer>().sprite = listSprite[ch3];
			num6.GetComponent<SpriteRenderer>().sprite = listSprite[ch4];
			num7.GetComponent<SpriteRenderer>().sprite = listSprite[ch5];
		}
		else if(score < 10000000)
		{
			int ch = score/1000000;
			int ch1 =(score%1000000)/100000;
			int ch2 =((score%1000000)%100000)/10000;
			int ch3 = (((score%1000000)%100000)%10000)/1000;
			int ch4 = ((((score%1000000)%100000)%10000)%1000)/100;
			int ch5 = (((((score%1000000)%100000)%10000)%1000)%100)/10;
			int ch6 = (((((score%1000000)%100000)%10000)%1000)%100)%10;
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
			num4.GetComponent<SpriteRenderer>().sprite = listSprite[ch3];
			num5.GetComponent<SpriteRenderer>().sprite = listSprite[ch4];
			num6.GetComponent<SpriteRenderer>().sprite = listSprite[ch5];
			num7.GetComponent<SpriteRenderer>().sprite = listSprite[ch6];
		}
	}
}
