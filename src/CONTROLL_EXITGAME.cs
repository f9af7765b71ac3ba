/*
 * Plays the exit-dialog intro as a chain of delayed coroutines started from Start through bandau,
 * each found by name under the "setting_controll_EXIT" and "Canvas_abc" objects. bandau fades the
 * backing, line and both buttons to alpha 0, and each coroutine then waits its delay before
 * showing one piece or starting the next step. From Start, the backing appears at 0.1 s, the first
 * text at 0.72 s, the second at 1.52 s, the line at 3.31 s, and NO then YES at 3.53 and 3.54 s.
 * stop_about and start_about pause and restart only the two enumerators last stored in the fields.
 */
using UnityEngine;
using System.Collections;

public class CONTROLL_EXITGAME : MonoBehaviour {

	/// <summary>
	/// Reassigned at every step, so it holds only the coroutine started most recently.
	/// </summary>
	private IEnumerator coroutine_rac;
	private IEnumerator coroutine;
	void Start () {
		bandau ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void stop_about()
	{
		// The null checks cover calls made before any coroutine has been stored.
		if(coroutine!=null)StopCoroutine(coroutine);
		if(coroutine_rac!=null)StopCoroutine(coroutine_rac);
	}

	public void start_about()
	{
		// Passes the same stored enumerator objects back to StartCoroutine rather than building
		// new ones.
		if(coroutine!=null)StartCoroutine(coroutine);
		if(coroutine_rac!=null)StartCoroutine(coroutine_rac);
	}
	
	public void bandau()
	{
		Transform bg_den_m5 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform;
		// An iTween duration of 0 sets alpha 0 at once, so nothing shows before its coroutine
		// fades it in.
		iTween.FadeTo (bg_den_m5.gameObject, 0, 0);
		Transform duongngang = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform.FindChild ("duongngang").transform;
		iTween.FadeTo (duongngang.gameObject, 0, 0);
		Transform click_YES = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_YES").transform;
		iTween.FadeTo (click_YES.gameObject, 0, 0);
		Transform click_NO = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_NO").transform;
		iTween.FadeTo (click_NO.gameObject, 0, 0);
		
		
		coroutine_rac = vaoexit1 (0.1f);
		StartCoroutine (coroutine_rac);
	}

	
	IEnumerator vaoexit1(float times)
	{
		yield  return new WaitForSeconds(times);
		Transform bg_den_m5 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform;
		bg_den_m5.gameObject.SetActive(true);

		iTween.FadeFrom (bg_den_m5.gameObject, 0, 0.2f);
		
		// Starts 0.21 s later, so it begins just after the 0.2 s fade above.
		coroutine_rac = hien_tung_phan (0.21f);
		StartCoroutine (coroutine_rac);
	}
	
	IEnumerator hien_tung_phan (float times)
	{
		yield  return new WaitForSeconds(times);	
		
		coroutine_rac = hien_text(0.21f);
		StartCoroutine (coroutine_rac);
		
		
		coroutine_rac = hien_duongngang (3f);
		StartCoroutine (coroutine_rac);	
		// YES waits 0.01 s longer than NO, so NO appears first.
		coroutine_rac = hien_click_YES (3.23f);
		StartCoroutine (coroutine_rac);
		coroutine_rac = hien_click_NO (3.22f);
		StartCoroutine (coroutine_rac);	
	}

	IEnumerator hien_duongngang (float times)
	{
		yield  return new WaitForSeconds(times);	
		Transform duongngang = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform.FindChild ("duongngang").transform;
		duongngang.gameObject.SetActive(true);
		iTween.FadeTo (duongngang.gameObject, 1, 0.2f);
	
	}

	IEnumerator hien_click_NO (float times)
	{
		yield  return new WaitForSeconds(times);	
		Transform click_NO = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_NO").transform;
		click_NO.gameObject.SetActive (true);
		// Clicks are accepted only once the button is shown, because its collider is enabled here.
		click_NO.gameObject.GetComponent<Collider2D> ().enabled = true;
		iTween.FadeFrom (click_NO.gameObject, 0, 0.16f);
	}

	
	IEnumerator hien_click_YES (float times)
	{
		yield  return new WaitForSeconds(times);	
		Transform click_YES = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_YES").transform;
		click_YES.gameObject.SetActive (true);
		click_YES.gameObject.GetComponent<Collider2D> ().enabled = true;
		iTween.FadeFrom (click_YES.gameObject, 0, 0.16f);
	}

		
	
	IEnumerator hien_text (float times)
	{
		yield  return new WaitForSeconds(times);
		coroutine = text (0.2f);
		StartCoroutine (coroutine);
		
		coroutine = text1 (1f);
		StartCoroutine (coroutine);
	}
	

	
	
	
	IEnumerator text (float times)
	{
		yield  return new WaitForSeconds(times);
		Transform anm_saochay = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("anm_saochay_op").transform;
		anm_saochay.gameObject.SetActive(true);
		
		Transform chu = GameObject.Find ("Canvas_abc").transform.FindChild ("Text").transform;
		chu.gameObject.SetActive (true);
	
		
	}
	
	
	IEnumerator text1 (float times)
	{
		yield  return new WaitForSeconds(times);
		Transform chu = GameObject.Find ("Canvas_abc").transform.FindChild ("Text1").transform;
		chu.gameObject.SetActive(true);
		// Text1 is activated before uiTextRun is called, so the component belongs to an active
		// object.
		chu.gameObject.GetComponent <uiTextRun>().goilai_chaychu();
	}


}
