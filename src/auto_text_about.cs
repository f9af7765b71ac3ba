using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the about panel's entrance on "setting_about" in main. bandau prepares the staged reveal
/// and start_about starts it; all timings are delays from when each coroutine starts, so the
/// background and the texts overlap rather than queue.
/// </summary>
public class auto_text_about : MonoBehaviour {

	/// <summary>
	/// False while the about screen shows. Once it is true the staged reveal stops at its next step.
	/// </summary>
	public static bool check_tat_about = true;
	private IEnumerator coroutine_rac;
	private IEnumerator coroutine;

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
		Transform bg_den_about = GameObject.Find ("setting_about").transform.FindChild ("bg_den_about").transform;
		iTween.FadeTo (bg_den_about.gameObject, 0, 0);
		Transform setting_resume_about = GameObject.Find ("setting_about").transform.FindChild ("setting_resume_about").transform;
		iTween.FadeTo (setting_resume_about.gameObject, 0, 0);

		// Stored only; start_about starts them.
		coroutine_rac = vaoabout1 (0.1f);
		coroutine = text (0.3f);
	}

	IEnumerator vaoabout1(float times)
	{
		yield  return new WaitForSeconds(times);
		if (!check_tat_about) {
			Transform bg_den_about = GameObject.Find ("setting_about").transform.FindChild ("bg_den_about").transform;
			bg_den_about.gameObject.SetActive (true);
			// It was faded to 0 in bandau, so FadeTo 1 rather than FadeFrom brings it back.
			iTween.FadeTo (bg_den_about.gameObject, 1, 0.2f);
		}
	}

	/// <summary>
	/// Types the texts under setting_about/Canvas_about one after another, then shows the resume
	/// button.
	/// </summary>
	IEnumerator text (float times)
	{
		yield  return new WaitForSeconds(times);
		if (!check_tat_about) {
			Transform canvas_about = GameObject.Find ("setting_about").transform.FindChild ("Canvas_about").transform;
			canvas_about.gameObject.SetActive (true);
			foreach (Transform chu in canvas_about) {
				if (!check_tat_about) {
					// The object is activated before its uiTextRun method is called.
					chu.gameObject.SetActive (true);
					chu.gameObject.GetComponent <uiTextRun>().goilai_chaychu();
					yield  return new WaitForSeconds(0.5f);
				}
			}
			if (!check_tat_about) {
				coroutine_rac = hien_resume (0.2f);
				StartCoroutine (coroutine_rac);
			}
		}
	}

	IEnumerator hien_resume (float times)
	{
		yield  return new WaitForSeconds(times);
		if (!check_tat_about) {
			Transform setting_resume_about = GameObject.Find ("setting_about").transform.FindChild ("setting_resume_about").transform;
			setting_resume_about.gameObject.SetActive (true);
			// The collider is enabled only when the button shows, so it cannot be tapped earlier.
			setting_resume_about.gameObject.GetComponent<Collider2D> ().enabled = true;
			iTween.FadeTo (setting_resume_about.gameObject, 1, 0.16f);
		}
	}
}
