using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the exit panel's entrance. All timings are delays from when each coroutine starts, so the
/// steps overlap rather than queue.
/// </summary>
public class CONTROLL_EXITGAME : MonoBehaviour {

	private IEnumerator coroutine_rac;
	private IEnumerator coroutine;
	void Start () {
		bandau ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only the enumerators last stored in the two fields are stopped. Coroutines started earlier
	/// under the same field keep running.
	/// </summary>
	public void stop_about()
	{
		if(coroutine!=null)StopCoroutine(coroutine);
		if(coroutine_rac!=null)StopCoroutine(coroutine_rac);
	}

	/// <summary>
	/// Restarts the same stored enumerator objects, not fresh ones.
	/// </summary>
	public void start_about()
	{
		if(coroutine!=null)StartCoroutine(coroutine);
		if(coroutine_rac!=null)StartCoroutine(coroutine_rac);
	}
	
	public void bandau()
	{
		// Every panel part is made fully transparent at once, so the later fades start from
		// invisible.
		Transform ab2 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform;
		iTween.FadeTo (ab2.gameObject, 0, 0);
		Transform ab22 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform.FindChild ("duongngang").transform;
		iTween.FadeTo (ab22.gameObject, 0, 0);
		Transform ab3 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_YES").transform;
		iTween.FadeTo (ab3.gameObject, 0, 0);
		Transform ab4 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_NO").transform;
		iTween.FadeTo (ab4.gameObject, 0, 0);
		
		
		// Each step stores its next enumerator in coroutine_rac, overwriting the previous one.
		coroutine_rac = vaodemo1 (0.1f);
		StartCoroutine (coroutine_rac);
	}

	
	IEnumerator vaodemo1(float times)
	{
		yield  return new WaitForSeconds(times);
		Transform ab211 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform;
		ab211.gameObject.SetActive(true);

		iTween.FadeFrom (ab211.gameObject, 0, 0.2f);
		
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
		coroutine_rac = hien_click_YES (3.23f);
		StartCoroutine (coroutine_rac);
		coroutine_rac = hien_click_NO (3.22f);
		StartCoroutine (coroutine_rac);	
	}

	IEnumerator hien_duongngang (float times)
	{
		yield  return new WaitForSeconds(times);	
		Transform ab2 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("bg_den_m5").transform.FindChild ("duongngang").transform;
		ab2.gameObject.SetActive(true);
		iTween.FadeTo (ab2.gameObject, 1, 0.2f);
	
	}

	IEnumerator hien_click_NO (float times)
	{
		yield  return new WaitForSeconds(times);	
		Transform ab4 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_NO").transform;
		ab4.gameObject.SetActive (true);
		// The collider is enabled only when the button shows, so NO cannot be clicked earlier.
		ab4.gameObject.GetComponent<Collider2D> ().enabled = true;
		iTween.FadeFrom (ab4.gameObject, 0, 0.16f);
	}

	
	IEnumerator hien_click_YES (float times)
	{
		yield  return new WaitForSeconds(times);	
		Transform ab4 = GameObject.Find ("setting_controll_EXIT").transform.FindChild ("click_YES").transform;
		ab4.gameObject.SetActive (true);
		// Same as NO: YES accepts clicks only from this moment.
		ab4.gameObject.GetComponent<Collider2D> ().enabled = true;
		iTween.FadeFrom (ab4.gameObject, 0, 0.16f);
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
		// The object is activated before its uiTextRun method is called.
		Transform chu = GameObject.Find ("Canvas_abc").transform.FindChild ("Text1").transform;
		chu.gameObject.SetActive(true);
		chu.gameObject.GetComponent <uiTextRun>().goilai_chaychu();
	}


}
