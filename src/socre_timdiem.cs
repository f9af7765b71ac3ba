/*
 * Keeps a running score and draws it with seven digit sprites. addScore starts a coroutine that
 * adds the amount in chunks, one chunk per frame, redrawing after each so the total appears to
 * count up. changeSprite resets all seven renderers to listSprite[0], then writes the score's
 * digits into the rightmost positions, with num7 as the ones digit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class socre_timdiem : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares one total. Nothing here resets it, and concurrent addScore
	/// calls all add to it.
	/// </summary>
	public static int score = 0;

	//chuyen doi cac hinh anh so
	public Sprite[] listSprite;

	public GameObject num1,num2,num3,num4,num5,num6,num7;
	// Use this for initialization
	void Start () {
		changeSprite ();



	}
	
	// Update is called once per frame
	void Update () {



	}


	public void addScore(int num){
		// Each call starts its own coroutine, so overlapping calls count up at the same time.
		StartCoroutine (addScore (num, 1));
	}

	IEnumerator addScore(int num,int seconds){
		if (num > 0) {
			// Chunk size is num / 60 for amounts of 60 or more, else 1. For num = 125, val = 2: 62
			// chunks of 2 leave 1, and the line below shrinks the last chunk to 1, giving 63
			// frames. Amounts of zero or less add nothing.
			int val = 1;
			if (num >= 60) {
				val = num / 60;
			}
			int existNum = num;
			while (existNum > 0) {
				val = existNum - val > 0 ? val : existNum;
				existNum = existNum - val;
				score += val; //Add score .


				changeSprite ();
				// Waiting for the end of frame gives one chunk per rendered frame.
				yield return new WaitForEndOfFrame ();
			}
		}
	}

	public void changeSprite(){
		// Resetting first leaves listSprite[0] in positions left of the highest digit. For
		// example, 4072 puts 4, 0, 7, 2 in num4 to num7 and leaves num1 to num3 at sprite 0.
		num1.GetComponent<SpriteRenderer> ().sprite = listSprite [0];
		num2.GetComponent<SpriteRenderer> ().sprite = listSprite [0];
		num3.GetComponent<SpriteRenderer> ().sprite = listSprite [0];
		num4.GetComponent<SpriteRenderer> ().sprite = listSprite [0];
		num5.GetComponent<SpriteRenderer> ().sprite = listSprite [0];
		num6.GetComponent<SpriteRenderer> ().sprite = listSprite [0];
		num7.GetComponent<SpriteRenderer> ().sprite = listSprite [0];


		// Each branch handles one digit count. A score of 10,000,000 or more matches none and
		// leaves all seven at listSprite[0].
		if (score < 10) {
			int n1=score;
			num7.GetComponent<SpriteRenderer> ().sprite = listSprite [n1];
		} else if (score < 100) {
			int n10=score/10;
			int n11=score%10;
			num6.GetComponent<SpriteRenderer> ().sprite = listSprite [n10];
			num7.GetComponent<SpriteRenderer> ().sprite = listSprite [n11];
		} else if (score < 1000) {
			int n100=score/100;
			int n101=(score%100)/10;
			int n102=(score%100)%10;
			num5.GetComponent<SpriteRenderer> ().sprite = listSprite [n100];
			num6.GetComponent<SpriteRenderer> ().sprite = listSprite [n101];
			num7.GetComponent<SpriteRenderer> ().sprite = listSprite [n102];
		}else if (score < 10000) {
			int n1000=score/1000;
			int n1001=(score%1000)/100;
			int n1002=((score%1000)%100)/10;
			int n1003=((score%1000)%100)%10;
			num4.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000];
			num5.GetComponent<SpriteRenderer> ().sprite = listSprite [n1001];
			num6.GetComponent<SpriteRenderer> ().sprite = listSprite [n1002];
			num7.GetComponent<SpriteRenderer> ().sprite = listSprite [n1003];
		}
		else if (score < 100000) {
			int n10000=score/10000;
			int n10001=(score%10000)/1000;
			int n10002=((score%10000)%1000)/100;
			int n10003=(((score%10000)%1000)%100)/10;
			int n10004=(((score%10000)%1000)%100)%10;
			num3.GetComponent<SpriteRenderer> ().sprite = listSprite [n10000];
			num4.GetComponent<SpriteRenderer> ().sprite = listSprite [n10001];
			num5.GetComponent<SpriteRenderer> ().sprite = listSprite [n10002];
			num6.GetComponent<SpriteRenderer> ().sprite = listSprite [n10003];
			num7.GetComponent<SpriteRenderer> ().sprite = listSprite [n10004];
		}
		else if (score < 1000000) {
			int n100000=score/100000;
			int n100001=(score%100000)/10000;
			int n100002=((score%100000)%10000)/1000;
			int n100003=(((score%100000)%10000)%1000)/100;
			int n100004=((((score%100000)%10000)%1000)%100)/10;
			int n100005=((((score%100000)%10000)%1000)%100)%10;
			num2.GetComponent<SpriteRenderer> ().sprite = listSprite [n100000];
			num3.GetComponent<SpriteRenderer> ().sprite = listSprite [n100001];
			num4.GetComponent<SpriteRenderer> ().sprite = listSprite [n100002];
			num5.GetComponent<SpriteRenderer> ().sprite = listSprite [n100003];
			num6.GetComponent<SpriteRenderer> ().sprite = listSprite [n100004];
			num7.GetComponent<SpriteRenderer> ().sprite = listSprite [n100005];
		}
		else if (score < 10000000) {
			int n1000000=score/1000000;
			int n1000001=(score%1000000)/100000;
			int n1000002=((score%1000000)%100000)/10000;
			int n1000003=(((score%1000000)%100000)%10000)/1000;
			int n1000004=((((score%1000000)%100000)%10000)%1000)/100;
			int n1000005=(((((score%1000000)%100000)%10000)%1000)%100)/10;
			int n1000006=(((((score%1000000)%100000)%10000)%1000)%100)%10;
			num1.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000000];
			num2.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000001];
			num3.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000002];
			num4.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000003];
			num5.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000004];
			num6.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000005];
			num7.GetComponent<SpriteRenderer> ().sprite = listSprite [n1000006];
		}
	}
}
