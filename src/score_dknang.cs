/*
 * Shows one per-object number, score_hienthi, as a left-aligned sprite counter of up to seven
 * digits. Start takes the first value from the dk_update field of the click_nangcap component two
 * levels up the hierarchy, and draws it. addScore then animates a change up or down, one step per
 * frame, redrawing after each step.
 */
using UnityEngine;
using System.Collections;

public class score_dknang : MonoBehaviour {
	/// <summary>
	/// This is an instance field, unlike the static scores of the other counters, so each object
	/// keeps its own number.
	/// </summary>
	public int score_hienthi;
	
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
		
		Transform parent_manager = transform.parent.parent;
		score_hienthi = parent_manager.gameObject.GetComponent<click_nangcap>().dk_update;
		changeSprite ();
	}
	
	public void addScore(int num){
		StartCoroutine(addScore(num, 1));
	}
	
	/// <summary>
	/// A positive num counts up and a negative num counts down by its absolute value; zero does
	/// nothing. Steps are the absolute value divided by 60 when it is at least 60, else 1, and the
	/// last step is trimmed to what remains. For example, -150 lowers the value by 2 per frame for
	/// 75 frames.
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
					score_hienthi += val;
					changeSprite();
					yield return new WaitForEndOfFrame();
				}
		}
		else if(num < 0)
		{
			int val = 1;
			if(Mathf.Abs(num) >= 60)
			{
				val =Mathf.Abs(num)/60;
			}
			
			int existNum = Mathf.Abs(num);
			while (existNum > 0)
			{
				val = existNum -val > 0 ? val : existNum;
				existNum -= val;
				score_hienthi -= val;
				changeSprite();
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Digits fill rightward from num1. num1 always holds the leading digit and is never hidden
	/// here. num2 to num7 are hidden first, and only as many are shown again as the value has
	/// further digits.
	/// </summary>
	public void changeSprite()
	{

		num2.SetActive (false);
		num3.SetActive (false);
		num4.SetActive (false);
		num5.SetActive (false);
		num6.SetActive (false);
		num7.SetActive (false);
		
		// For example, 345 shows 3, 4, 5 on num1 to num3 with num4 to num7 hidden, and 7 shows
		// only num1. Values of 10,000,000 or more match no branch: num1 keeps its old sprite and
		// every other slot stays hidden.
		if(score_hienthi < 10)
		{
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[score_hienthi];
		}
		else if(score_hienthi < 100)
		{
			int ch = score_hienthi/10;
			int ch1 =score_hienthi%10;
			num2.SetActive (true);
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
		}
		else if(score_hienthi < 1000)
		{
			int ch = score_hienthi/100;
			int ch1 =(score_hienthi%100)/10;
			int ch2 =(score_hienthi%100)%10;
			num2.SetActive (true);
			num3.SetActive (true);
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
		}
		else if(score_hienthi < 10000)
		{
			// Each branch splits the value by repeated quotient and remainder; for example, 4096
			// gives 4, 0, 9, 6 for num1 to num4.
			int ch = score_hienthi/1000;
			int ch1 =(score_hienthi%1000)/100;
			int ch2 =((score_hienthi%1000)%100)/10;
			int ch3 = ((score_hienthi%1000)%100)%10;
			num2.SetActive (true);
			num3.SetActive (true);
			num4.SetActive (true);
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
			num4.GetComponent<SpriteRenderer>().sprite = listSprite[ch3];
		}
		else if(score_hienthi < 100000)
		{
			int ch = score_hienthi/10000;
			int ch1 =(score_hienthi%10000)/1000;
			int ch2 =((score_hienthi%10000)%1000)/100;
			int ch3 = (((score_hienthi%10000)%1000)%100)/10;
			int ch4 = (((score_hienthi%10000)%1000)%100)%10;
			num2.SetActive (true);
			num3.SetActive (true);
			num4.SetActive (true);
			num5.SetActive (true);
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
			num4.GetComponent<SpriteRenderer>().sprite = listSprite[ch3];
			num5.GetComponent<SpriteRenderer>().sprite = listSprite[ch4];
		}
		else if(score_hienthi < 1000000)
		{
			int ch = score_hienthi/100000;
			int ch1 =(score_hienthi%100000)/10000;
			int ch2 =((score_hienthi%100000)%10000)/1000;
			int ch3 = (((score_hienthi%100000)%10000)%1000)/100;
			int ch4 = ((((score_hienthi%100000)%10000)%1000)%100)/10;
			int ch5 = ((((score_hienthi%100000)%10000)%1000)%100)%10;
			num2.SetActive (true);
			num3.SetActive (true);
			num4.SetActive (true);
			num5.SetActive (true);
			num6.SetActive (true);
			num1.GetComponent<SpriteRenderer>().sprite = listSprite[ch];
			num2.GetComponent<SpriteRenderer>().sprite = listSprite[ch1];
			num3.GetComponent<SpriteRenderer>().sprite = listSprite[ch2];
			num4.GetComponent<SpriteRenderer>().sprite = listSprite[ch3];
			num5.GetComponent<SpriteRenderer>().sprite = listSprite[ch4];
			num6.GetComponent<SpriteRenderer>().sprite = listSprite[ch5];
		}
		else if(score_hienthi < 10000000)
		{
			int ch = score_hienthi/1000000;
			int ch1 =(score_hienthi%1000000)/100000;
			int ch2 =((score_hienthi%1000000)%100000)/10000;
			int ch3 = (((score_hienthi%1000000)%100000)%10000)/1000;
			int ch4 = ((((score_hienthi%1000000)%100000)%10000)%1000)/100;
			int ch5 = (((((score_hienthi%1000000)%100000)%10000)%1000)%100)/10;
			int ch6 = (((((score_hienthi%1000000)%100000)%10000)%1000)%100)%10;
			num2.SetActive (true);
			num3.SetActive (true);
			num4.SetActive (true);
			num5.SetActive (true);
			num6.SetActive (true);
			num7.SetActive (true);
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
