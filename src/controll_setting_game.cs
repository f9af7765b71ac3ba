/*
 * Animates a settings panel under the setting_controll object open and closed. bandau makes every
 * panel piece transparent at once. A chain of Invoke calls then fades in the dark backdrop, the
 * options frame and, 0.02 s apart, each button; mobox ends the chain by enabling button colliders
 * and freezing the game with Time.timeScale 0. quaylai restores time and an_setting hides
 * everything again. In main1 the layout and which buttons appear depend on whether NANGCAP_MAIN1's
 * bg_nc is active, while main_demo has one fixed layout. All objects are looked up by name on each
 * call, so the hierarchy names must match exactly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class controll_setting_game : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Entry point that opens the panel: it only zeroes alpha here and leaves activation and fading
	/// in to the Invoke chain that starts 0.1 s later.
	/// </summary>
	public void bandau()
	{
		// A zero-duration FadeTo sets alpha to 0 immediately, so the later FadeFrom and FadeTo
		// calls start from a transparent sprite instead of flashing at full opacity.
		Transform den = GameObject.Find ("setting_controll").transform.FindChild ("bg_den").transform;
		iTween.FadeTo (den.gameObject, 0f, 0f);

		Transform options_sound = GameObject.Find ("setting_controll").transform.FindChild ("setting_sound_options").transform;
		iTween.FadeTo (options_sound.gameObject, 0f, 0f);

		Transform click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
		// Iterating a Transform visits only direct children, so the icons nested inside the
		// toggles are zeroed separately below.
		foreach (Transform children_click_all in click_all) 
		{
			iTween.FadeTo (children_click_all.gameObject, 0f, 0f);
		}

		Transform duong = GameObject.Find ("setting_controll").transform.FindChild ("bg_den").transform.FindChild ("duongngang").transform;
		iTween.FadeTo (duong.gameObject, 0f, 0f);

		// GameObject.Find returns only active objects, so setting_click_all itself must be active
		// here; FindChild also finds inactive children.
		Transform click_sound1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform;
		iTween.FadeTo (click_sound1.gameObject, 0f, 0f);

		Transform sound_sound1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform.FindChild ("setting_sound_sound").transform;
		iTween.FadeTo (sound_sound1.gameObject, 0f, 0f);

		Transform music_music1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform.FindChild ("setting_sound_music").transform;
		iTween.FadeTo (music_music1.gameObject, 0f, 0f);

		Invoke ("hien_bg_den",0.1f);
	}
	/// <summary>
	/// Second step of the chain, about 0.1 s after bandau: the backdrop fades in over 0.3 − 0.14 =
	/// 0.16 s.
	/// </summary>
	void hien_bg_den()
	{
		Transform den = GameObject.Find ("setting_controll").transform.FindChild ("bg_den").transform;
		den.gameObject.SetActive (true);
		iTween.FadeFrom (den.gameObject, 0f, 0.3f-0.14f);
		// 0.3 − 0.05 = 0.25 s, so the options frame starts about 0.35 s after bandau.
		Invoke ("hien_sound_options",0.3f-0.05f);
	}
	void hien_sound_options()
	{
		Transform options_sound = GameObject.Find ("setting_controll").transform.FindChild ("setting_sound_options").transform;
		options_sound.gameObject.SetActive (true);
		iTween.FadeFrom (options_sound.gameObject, 0f, 0.5f-0.2f);

		// anm_saochay is only switched on here and off in an_setting, with no fade.
		Transform saochay = GameObject.Find ("setting_controll").transform.FindChild ("anm_saochay").transform;
		saochay.gameObject.SetActive (true);

		// Ten buttons are staggered 0.02 s apart, from 0.1 to 0.28 s, so the last one (resume)
		// starts about 0.63 s after bandau; Invoke counts scaled time, which is still 1 at this
		// point.
		Invoke ("hien_setting_replay",0.1f);
		Invoke ("hien_setting_select",0.12f);
		Invoke ("hien_setting_sound",0.14f);
		Invoke ("hien_nut_sound",0.16f);
		Invoke ("hien_setting_music",0.18f);
		Invoke ("hien_nut_music",0.2f);
		Invoke ("hien_setting_update",0.22f);
		Invoke ("hien_duongngang",0.24f);
		Invoke ("hien_setting_more",0.26f);
		Invoke ("hien_setting_resume",0.28f);
	}
	void hien_setting_replay()
	{
		// In main1 this requires active objects named game_over_main and NANGCAP_MAIN1, or
		// GameObject.Find returns null and the FindChild call throws.
		if (SceneManager.GetActiveScene ().name == "main1") {

			GameObject game_over = GameObject.Find ("game_over_main").transform.FindChild ("game_over").gameObject;
			GameObject bg_nc=GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;
			// Replay is shown in main1 only while bg_nc is inactive; in a scene other than main1
			// or main_demo no replay button is shown at all.
			if (bg_nc.gameObject.activeSelf==false) {

				Transform replay2 = GameObject.Find ("setting_click_all").transform.FindChild ("setting_replay").transform;
				replay2.gameObject.SetActive (true);
				iTween.FadeFrom (replay2.gameObject, 0f, 0.3f-0.14f);
			}
		}
		if (SceneManager.GetActiveScene ().name == "main_demo" ) 
		{
			Transform replay = GameObject.Find ("setting_click_all").transform.FindChild ("setting_replay").transform;
			replay.gameObject.SetActive (true);
			iTween.FadeFrom (replay.gameObject, 0f, 0.3f-0.14f);
		}
	}
	void hien_setting_select()
	{
		if (SceneManager.GetActiveScene ().name == "main1") {
			GameObject game_over = GameObject.Find ("game_over_main").transform.FindChild ("game_over").gameObject;
			GameObject bg_nc=GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;
			if (bg_nc.gameObject.activeSelf==false) {
				Transform select = GameObject.Find ("setting_click_all").transform.FindChild ("setting_select").transform;
				select.gameObject.SetActive (true);
				iTween.FadeFrom (select.gameObject, 0f, 0.3f-0.14f);
				select.transform.localPosition = new Vector3 (-0.98f, 2.95f, 0f);
			} else if (bg_nc.gameObject.activeSelf==true) {

				Transform select1 = GameObject.Find ("setting_click_all").transform.FindChild ("setting_select").transform;
				select1.gameObject.SetActive (true);
				iTween.FadeFrom (select1.gameObject, 0f, 0.3f-0.14f);
				// With bg_nc active, select, sound and music are all moved down by roughly one
				// row; select goes from (-0.98, 2.95) to (-2.09, 1.84), and replay and update stay
				// hidden.
				select1.transform.localPosition = new Vector3 (-2.09f, 1.84f, 0f);
			}
		}
		if (SceneManager.GetActiveScene ().name == "main_demo" ) {
			Transform select = GameObject.Find ("setting_click_all").transform.FindChild ("setting_select").transform;
			select.gameObject.SetActive (true);
			iTween.FadeFrom (select.gameObject, 0f, 0.3f-0.14f);
			select.transform.localPosition = new Vector3 (-0.98f, 2.95f, 0f);
		} 
	}
	void hien_setting_sound()
	{
		if (SceneManager.GetActiveScene ().name == "main1") {
			GameObject game_over = GameObject.Find ("game_over_main").transform.FindChild ("game_over").gameObject;
			GameObject bg_nc=GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;
			if (bg_nc.gameObject.activeSelf==false) {
				Transform sound = GameObject.Find ("setting_click_all").transform.FindChild ("setting_sound").transform;
				sound.gameObject.SetActive (true);
				iTween.FadeFrom (sound.gameObject, 0f, 0.3f-0.14f);

				Transform click_sound = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform;
				click_sound.gameObject.SetActive (true);
				// The toggle fades over 0.1 s, faster than the 0.16 s of its label.
				iTween.FadeFrom (click_sound.gameObject, 0f, 0.1f);


				sound.transform.localPosition = new Vector3 (-0.56f, 1.91f, 0f);
				// The toggle sits at local z −10, apart in depth from its label at z 0; each
				// layout keeps it about one unit to the label's right, here 0.41 against −0.56.
				click_sound.transform.localPosition = new Vector3 (0.41f, 1.925f, -10f);
			} else if (bg_nc.gameObject.activeSelf==true) {
				Transform sound = GameObject.Find ("setting_click_all").transform.FindChild ("setting_sound").transform;
				sound.gameObject.SetActive (true);
				iTween.FadeFrom (sound.gameObject, 0f, 0.3f-0.14f);

				Transform click_sound = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform;
				click_sound.gameObject.SetActive (true);
				iTween.FadeFrom (click_sound.gameObject, 0f, 0.1f);


				sound.transform.localPosition = new Vector3 (-0.71f, 0.86f, 0f);
				click_sound.transform.localPosition = new Vector3 (0.23f, 0.88f, -10f);
			}
		}
		if (SceneManager.GetActiveScene ().name == "main_demo") {
			Transform sound = GameObject.Find ("setting_click_all").transform.FindChild ("setting_sound").transform;
			sound.gameObject.SetActive (true);
			iTween.FadeFrom (sound.gameObject, 0f, 0.3f-0.14f);

			Transform click_sound = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform;
			click_sound.gameObject.SetActive (true);
			iTween.FadeFrom (click_sound.gameObject, 0f, 0.1f);

			sound.transform.localPosition = new Vector3 (-0.56f, 1.91f, 0f);
			click_sound.transform.localPosition = new Vector3 (0.41f, 1.925f, -10f);
		}
	}
	/// <summary>
	/// The icon inside the sound toggle had its alpha set to 0 by bandau, so FadeTo 1 brings it
	/// back over 0.1 s; it is a grandchild of setting_click_all, so the loops over that object
	/// never reach it.
	/// </summary>
	void hien_nut_sound()
	{
		Transform sound_sound1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform.FindChild ("setting_sound_sound").transform;
		sound_sound1.gameObject.SetActive (true);
		iTween.FadeTo (sound_sound1.gameObject, 1f, 0.1f);
	}
	void hien_setting_music()
	{
		if (SceneManager.GetActiveScene ().name == "main1") {
			GameObject game_over = GameObject.Find ("game_over_main").transform.FindChild ("game_over").gameObject;
			GameObject bg_nc=GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;
			if (bg_nc.gameObject.activeSelf==false) {
				Transform music = GameObject.Find ("setting_click_all").transform.FindChild ("setting_music").transform;
				music.gameObject.SetActive (true);
				iTween.FadeFrom (music.gameObject, 0f, 0.3f-0.14f);

				Transform click_music = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform;
				click_music.gameObject.SetActive (true);
				iTween.FadeFrom (click_music.gameObject, 0f, 0.1f);

				music.transform.localPosition = new Vector3 (1.72f, 0.907f, 0f);
				click_music.transform.localPosition = new Vector3 (2.715f, 0.915f, -10f);
			} else if (bg_nc.gameObject.activeSelf==true) {
				

				Transform music = GameObject.Find ("setting_click_all").transform.FindChild ("setting_music").transform;
				music.gameObject.SetActive (true);
				iTween.FadeFrom (music.gameObject, 0f, 0.3f-0.14f);

				Transform click_music = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform;
				click_music.gameObject.SetActive (true);
				iTween.FadeFrom (click_music.gameObject, 0f, 0.1f);

				music.transform.localPosition = new Vector3 (1.6f, -0.15f, 0f);
				click_music.transform.localPosition = new Vector3 (2.5f, -0.15f, -10f);
			}
		}
		if (SceneManager.GetActiveScene ().name == "main_demo" ) {
			Transform music = GameObject.Find ("setting_click_all").transform.FindChild ("setting_music").transform;
			music.gameObject.SetActive (true);
			iTween.FadeFrom (music.gameObject, 0f, 0.3f-0.14f);

			Transform click_music = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform;
			click_music.gameObject.SetActive (true);
			iTween.FadeFrom (click_music.gameObject, 0f, 0.1f);

			music.transform.localPosition = new Vector3 (1.72f, 0.907f, 0f);
			click_music.transform.localPosition = new Vector3 (2.715f, 0.915f, -10f);
		}
	}
	/// <summary>
	/// Same as hien_nut_sound for the icon inside the music toggle.
	/// </summary>
	void hien_nut_music()
	{
		Transform music_music1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform.FindChild ("setting_sound_music").transform;
		music_music1.gameObject.SetActive (true);
		iTween.FadeTo (music_music1.gameObject, 1f, 0.1f);
	}
	/// <summary>
	/// Update is shown only in main1 with bg_nc inactive; main_demo never activates it, though
	/// mobox still enables its collider there.
	/// </summary>
	void hien_setting_update()
	{
		if (SceneManager.GetActiveScene ().name == "main1") {
			GameObject game_over = GameObject.Find ("game_over_main").transform.FindChild ("game_over").gameObject;
			GameObject bg_nc=GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;
			if (bg_nc.gameObject.activeSelf==false) {
				Transform update = GameObject.Find ("setting_click_all").transform.FindChild ("setting_update").transform;
				update.gameObject.SetActive (true);
				iTween.FadeTo (update.gameObject, 1f, 0.1f);
			}
		}
	}
	/// <summary>
	/// duongngang is a child of bg_den rather than of setting_click_all, so it is handled on its
	/// own; it fades to full alpha over 0.4 − 0.2 = 0.2 s.
	/// </summary>
	void hien_duongngang()
	{
		Transform duong = GameObject.Find ("setting_controll").transform.FindChild ("bg_den").transform.FindChild ("duongngang").transform;
		duong.gameObject.SetActive (true);
		iTween.FadeTo (duong.gameObject, 1f, 0.4f-0.2f);
	}
	void hien_setting_more()
	{
		Transform more = GameObject.Find ("setting_click_all").transform.FindChild ("setting_more").transform;
		more.gameObject.SetActive (true);
		iTween.FadeFrom (more.gameObject, 0f, 0.3f-0.14f);
	}
	void hien_setting_resume()
	{
		Transform resume = GameObject.Find ("setting_click_all").transform.FindChild ("setting_resume").transform;
		resume.gameObject.SetActive (true);
		iTween.FadeFrom (resume.gameObject, 0f, 0.3f-0.14f);

		// mobox runs about 1.23 s after bandau, after every fade in the chain has started.
		Invoke ("mobox",0.6f);
	}
	/// <summary>
	/// Last step of the opening chain. Button colliders are enabled only here, so buttons cannot be
	/// clicked while they are still fading in.
	/// </summary>
	void mobox()
	{
		Transform click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
		foreach (Transform children_click_all in click_all) 
		{
			// The sound and music toggles are excluded in both scenes, so this method never
			// enables their colliders.
			if (SceneManager.GetActiveScene ().name == "main_demo" 
				&& children_click_all.name!= "click_sound_main1" 
				&& children_click_all.name!= "click_music_main1") {
				// Each child reached here must carry a Collider2D, or GetComponent returns null
				// and the assignment throws.
				children_click_all.gameObject.GetComponent<Collider2D> ().enabled = true;
			}
		}
		foreach (Transform children_click_all in click_all) 
		{
			if (SceneManager.GetActiveScene ().name == "main1") {
				GameObject game_over = GameObject.Find ("game_over_main").transform.FindChild ("game_over").gameObject;
				GameObject bg_nc = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;
				if (bg_nc.gameObject.activeSelf == false) {
					if (children_click_all.name != "click_sound_main1" 
						&& children_click_all.name != "click_music_main1") {
						children_click_all.gameObject.GetComponent<Collider2D> ().enabled = true;
					}
				} else if (bg_nc.gameObject.activeSelf == true) {
					// Replay and update stay unclickable in this layout because the show methods
					// never activated them.
					if (children_click_all.name != "click_sound_main1" 
						&& children_click_all.name != "click_music_main1"
						&& children_click_all.name != "setting_replay"
						&& children_click_all.name != "setting_update") {
						children_click_all.gameObject.GetComponent<Collider2D> ().enabled = true;
					}
				}
			}
		}
		// Set only after every pending Invoke has fired; from here on, scaled-time Invokes stall
		// until quaylai sets the scale back to 1.
		Time.timeScale = 0f;//dung xuyen suot 
		// click_mobile must be an active object with a back_mobile component, since Find and
		// GetComponent results are used without checks.
		GameObject back = GameObject.Find ("click_mobile");
		back.GetComponent<back_mobile> ().changeAbc ();
	}

	/// <summary>
	/// Closes the menu: restores time, hides the backdrop, and clears the buttons 0.1 s later in
	/// an_setting.
	/// </summary>
	public void quaylai()
	{
		// Time is restored before scheduling an_setting, since with timeScale at 0 the Invoke below would
		// never fire and the buttons would stay on screen.
		Time.timeScale = 1f;//trở lại
		Transform den_bg = GameObject.Find ("setting_controll").transform.FindChild ("bg_den").transform;
		iTween.FadeTo (den_bg.gameObject, 0f, 1f);

		den_bg.gameObject.SetActive (false);
		// an_setting is delayed 0.1 s of scaled time, which elapses only because timeScale was set
		// to 1 above.
		Invoke ("an_setting",0.1f);
		Time.timeScale = 1f;
	}
	/// <summary>
	/// Hides every piece that bandau and the show sequence turned on, including all children of
	/// setting_click_all, and turns off the colliders mobox turned on, so the next bandau starts
	/// again from a hidden state.
	/// </summary>
	void an_setting()
	{
		Transform options_sound = GameObject.Find ("setting_controll").transform.FindChild ("setting_sound_options").transform;
		iTween.FadeTo (options_sound.gameObject, 0f, 0.2f);
		options_sound.gameObject.SetActive (false);


		Transform click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
		// Every direct child is deactivated, and the colliders mobox enabled are turned off. The
		// two toggles are skipped because mobox never enabled theirs.
		foreach (Transform children_click_all in click_all) 
		{
			iTween.FadeTo (children_click_all.gameObject, 0f, 0.2f);
			children_click_all.gameObject.SetActive (false);
			if (children_click_all.name != "click_sound_main1" && children_click_all.name != "click_music_main1") {
				children_click_all.gameObject.GetComponent<Collider2D> ().enabled = false;
			}
		}

		// Turns off the element that hien_sound_options switched on without a fade.
		Transform saochay = GameObject.Find ("setting_controll").transform.FindChild ("anm_saochay").transform;
		saochay.gameObject.SetActive (false);


		Transform duong_ngang = GameObject.Find ("setting_controll").transform.FindChild ("bg_den").transform.FindChild ("duongngang").transform;
		iTween.FadeTo (duong_ngang.gameObject, 0f, 0.2f);
		duong_ngang.gameObject.SetActive (false);

		// FindChild still finds click_sound_main1 after the loop above deactivated it, because
		// Transform lookup includes inactive children.
		Transform click_sound1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform;
		iTween.FadeTo (click_sound1.gameObject, 0f, 0.2f);
		click_sound1.gameObject.SetActive (false);

		// The icons inside the toggles are grandchildren, so the loop does not reach them; they
		// are deactivated here so that hien_nut_sound and hien_nut_music find them inactive on the
		// next opening.
		Transform sound_sound1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform.FindChild ("setting_sound_sound").transform;
		iTween.FadeTo (sound_sound1.gameObject, 0f, 0.2f);
		sound_sound1.gameObject.SetActive (false);

		Transform music_music1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform.FindChild ("setting_sound_music").transform;
		iTween.FadeTo (music_music1.gameObject, 0f, 0.2f);
		music_music1.gameObject.SetActive (false);
	}

}
