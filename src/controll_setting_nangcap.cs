/*
 * Shows and hides a settings panel found by name under "setting_controll_nc", using iTween fades
 * and chains of Invoke timers. bandau makes each piece transparent at once and starts the chain:
 * hien_bg_den runs 0.1 s later, hien_sound_options 0.25 s after that, and it schedules the
 * remaining pieces 0.1 to 0.24 s later, so outside main_map the resume step runs at 0.59 s and
 * mobox enables the button colliders at 0.79 s. quaylai reverses this through an_setting, which
 * hides the pieces and re-enables the colliders of the scene underneath, chosen by active scene
 * name. Objects are looked up by name on every call, so the hierarchy names must match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controll_setting_nangcap : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Sets every panel piece to alpha 0 at once, then hien_bg_den brings them back in a staggered order.
    /// </summary>
    public void bandau()
    {
        Transform bg_den = GameObject.Find("setting_controll_nc").transform.FindChild("bg_den").transform;
        // A time of 0 makes the piece transparent at once.
        iTween.FadeTo(bg_den.gameObject, 0, 0);

        Transform setting_sound_options = GameObject.Find("setting_controll_nc").transform.FindChild("setting_sound_options").transform;
        iTween.FadeTo(setting_sound_options.gameObject, 0, 0);

        Transform setting_click_all = GameObject.Find("setting_controll_nc").transform.FindChild("setting_click_all").transform;
        // Only direct children are faded here; the nested toggle graphics are reached by the
        // separate lookups below.
        foreach (Transform view in setting_click_all)
        {
            iTween.FadeTo(view.gameObject, 0, 0);
        }

        Transform duongngang = GameObject.Find("setting_controll_nc").transform.FindChild("bg_den").transform.FindChild("duongngang").transform;
        iTween.FadeTo(duongngang.gameObject, 0, 0);

        // GameObject.Find returns only active objects, so setting_click_all must be active
        // whenever bandau runs.
        Transform click_sound_main1 = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform;
        iTween.FadeTo(click_sound_main1.gameObject, 0, 0);

        Transform setting_sound_sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform.FindChild("setting_sound_sound").transform;
        iTween.FadeTo(setting_sound_sound.gameObject, 0, 0);

        Transform setting_sound_music = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1").transform.FindChild("setting_sound_music").transform;
        iTween.FadeTo(setting_sound_music.gameObject, 0, 0);
        // The short delay lets the instant fades finish before hien_bg_den starts fading pieces in.
        Invoke("hien_bg_den", 0.1f);
    }

    void hien_bg_den()
    {
		Transform bg_den = GameObject.Find ("setting_controll_nc").transform.FindChild ("bg_den").transform;
		bg_den.gameObject.SetActive (true);
		// Invoke delays count scaled time, so this chain only advances while Time.timeScale is
		// above 0.
		iTween.FadeFrom (bg_den.gameObject, 0, 0.16f);
		Invoke ("hien_sound_options", 0.25f);
	}

	void hien_sound_options()
	{
		Transform setting_sound_options = GameObject.Find ("setting_controll_nc").transform.FindChild ("setting_sound_options").transform;
		setting_sound_options.gameObject.SetActive (true);
		iTween.FadeFrom (setting_sound_options.gameObject, 0, 0.3f);

		Transform anm_saochay = GameObject.Find ("setting_controll_nc").transform.FindChild ("anm_saochay").transform;
		// The star animation is only switched on; it gets no fade.
		anm_saochay.gameObject.SetActive (true);

        // In main_map the select button is not shown; other scenes get it first, 0.1 s after this
        // call.
        if (SceneManager.GetActiveScene().name != "main_map")
        {
            Invoke("hien_setting_select", 0.1f);
        }
            // These delays count from this call, 0.35 s after bandau, spacing the pieces 0.02 s
            // apart from sound to resume.
            Invoke ("hien_setting_sound", 0.12f);
		Invoke ("hien_nut_sound", 0.14f);
		Invoke ("hien_setting_music", 0.16f);
		Invoke ("hien_nut_music", 0.18f);
		Invoke ("hien_duongngang", 0.2f);
		Invoke ("hien_setting_more", 0.22f);
		Invoke ("hien_setting_resume", 0.24f);
	}
	void hien_setting_select()
	{
		Transform setting_select = GameObject.Find ("setting_click_all").transform.FindChild ("setting_select").transform;
		setting_select.gameObject.SetActive (true);
		iTween.FadeFrom (setting_select.gameObject, 0, 0.16f);
    }

    void hien_setting_sound()
	{
		Transform setting_sound = GameObject.Find("setting_click_all").transform.FindChild("setting_sound").transform;
		setting_sound.gameObject.SetActive(true);
		iTween.FadeFrom(setting_sound.gameObject, 0, 0.16f);

			Transform click_sound_main1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform;
			click_sound_main1.gameObject.SetActive(true);
		// The button holder fades in over 0.1 s, faster than the 0.16 s label fade above.
		iTween.FadeFrom(click_sound_main1.gameObject, 0, 0.1f);        
    }

    void hien_nut_sound()
    {
			Transform setting_sound_sound = GameObject.Find ("setting_click_all").transform.FindChild ("click_sound_main1").transform.FindChild ("setting_sound_sound").transform;
			setting_sound_sound.gameObject.SetActive (true);
		// Unlike the panels, the toggle graphics use FadeTo toward full alpha rather than
		// FadeFrom.
		iTween.FadeTo(setting_sound_sound.gameObject, 1, 0.1f);        
    }

    void hien_setting_music()
    {
        Transform setting_music = GameObject.Find("setting_click_all").transform.FindChild("setting_music").transform;
        setting_music.gameObject.SetActive(true);
        iTween.FadeFrom(setting_music.gameObject, 0, 0.16f);

		Transform click_music_main1 = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform;
		click_music_main1.gameObject.SetActive(true);
		iTween.FadeFrom (click_music_main1.gameObject, 0, 0.1f);        
    }

    void hien_nut_music()
    {
			Transform setting_sound_music = GameObject.Find ("setting_click_all").transform.FindChild ("click_music_main1").transform.FindChild ("setting_sound_music").transform;
			setting_sound_music.gameObject.SetActive (true);
		iTween.FadeTo(setting_sound_music.gameObject, 1, 0.1f);            
    }

    void hien_duongngang()
    { 
        // duongngang sits under bg_den, so it is reached through that child instead of
        // setting_click_all.
        Transform duongngang = GameObject.Find("setting_controll_nc").transform.FindChild("bg_den").transform.FindChild("duongngang").transform;
        duongngang.gameObject.SetActive(true);
        iTween.FadeTo(duongngang.gameObject, 1, 0.2f); 
    }

    void hien_setting_more()
    {
        Transform setting_more = GameObject.Find("setting_click_all").transform.FindChild("setting_more").transform;
        setting_more.gameObject.SetActive(true);
        iTween.FadeFrom(setting_more.gameObject, 0, 0.16f);        
    }

    void hien_setting_resume()
    {
        // Only main_map and main_nangcap have a resume button; in any other scene neither is
        // shown, but mobox still runs.
        if(SceneManager.GetActiveScene().name == "main_map")
        {
            Transform setting_resume_map = GameObject.Find("setting_click_all").transform.FindChild("setting_resume_map").transform;
            setting_resume_map.gameObject.SetActive(true);
            iTween.FadeFrom(setting_resume_map.gameObject, 0, 0.16f); 
        }
        if (SceneManager.GetActiveScene().name == "main_nangcap")
        {
            Transform setting_resume_nc = GameObject.Find("setting_click_all").transform.FindChild("setting_resume_nc").transform;
            setting_resume_nc.gameObject.SetActive(true);
            iTween.FadeFrom(setting_resume_nc.gameObject, 0, 0.16f);
        }
        // mobox is the last step of the chain, 0.2 s after the resume button starts fading in.
        Invoke("mobox", 0.2f);
    }
	void mobox(){
		Transform setting_click_all = GameObject.Find("setting_controll_nc").transform.FindChild("setting_click_all").transform;
		foreach(Transform view in setting_click_all)
		{
			// The two toggle holders are skipped, so their colliders keep their current state;
			// every other child must carry a Collider2D, or GetComponent returns null and the
			// assignment throws.
			if(view.name != "click_music_main1"&& view.name != "click_sound_main1")
			{
			view.gameObject.GetComponent<Collider2D>().enabled = true;
			}
		}
	}
    public void quaylai()
    {
        Transform bg_den = GameObject.Find("setting_controll_nc").transform.FindChild("bg_den").transform;
        // SetActive(false) in the same call hides the backdrop immediately.
        iTween.FadeTo(bg_den.gameObject, 0, 1);
        bg_den.gameObject.SetActive(false);
        // Invoke counts scaled time, so setting timeScale to 1 in this same call lets the 0.1 s
        // delay elapse even if time had been stopped.
        Invoke("an_setting", 0.1f);
        Time.timeScale = 1;
    }

    void an_setting()
    {
        Transform setting_sound_options = GameObject.Find("setting_controll_nc").transform.FindChild("setting_sound_options").transform;
        iTween.FadeTo(setting_sound_options.gameObject, 0, 0.2f);
        setting_sound_options.gameObject.SetActive(false);

        Transform setting_click_all = GameObject.Find("setting_controll_nc").transform.FindChild("setting_click_all").transform;
        // Only the children are deactivated; setting_click_all itself stays active, which the
        // GameObject.Find calls below and in the next bandau depend on.
        foreach (Transform view in setting_click_all)
        {
            iTween.FadeTo(view.gameObject, 0, 0.2f);
            view.gameObject.SetActive(false);
        }

		Transform anm_saochay = GameObject.Find ("setting_controll_nc").transform.FindChild ("anm_saochay").transform;
		anm_saochay.gameObject.SetActive (false);

        // FindChild also returns inactive children, so this still finds click_sound_main1 after
        // the loop above switched it off.
        Transform click_sound_main1 = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform;
        iTween.FadeTo(click_sound_main1.gameObject, 0, 0.2f);
        click_sound_main1.gameObject.SetActive(false);

        Transform setting_sound_sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform.FindChild("setting_sound_sound").transform;
        iTween.FadeTo(setting_sound_sound.gameObject, 0, 0.2f);
        setting_sound_sound.gameObject.SetActive(false);

        Transform setting_sound_music = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1").transform.FindChild("setting_sound_music").transform;
        iTween.FadeTo(setting_sound_music.gameObject, 0, 0.2f);
        setting_sound_music.gameObject.SetActive(false);

        Transform duongngang = GameObject.Find("setting_controll_nc").transform.FindChild("bg_den").transform.FindChild("duongngang").transform;
        iTween.FadeTo(duongngang.gameObject, 0, 0.2f);
        duongngang.gameObject.SetActive(false);
        // active:
        Scene scene = SceneManager.GetActiveScene();
            // Each scene that can open the panel gets its own buttons' colliders back; a scene not
            // listed here gets none re-enabled.
            if (scene.name == "main_nangcap")
        {
            Transform setting_nangcap = GameObject.Find("setting_game_nangcap").transform;
            setting_nangcap.gameObject.GetComponent<Collider2D>().enabled = true;

            Transform back_nangcap = GameObject.Find("setting_back_nangcap").transform;
            back_nangcap.gameObject.GetComponent<Collider2D>().enabled = true;
        }
        Scene scene1 = SceneManager.GetActiveScene();
        if (scene1.name == "select_dokho")
        {
            Transform back_dokho = GameObject.Find("back_dokho").transform;
            back_dokho.gameObject.GetComponent<Collider2D>().enabled = true;

            Transform setting_dokho = GameObject.Find("setting_dokho").transform;
            setting_dokho.gameObject.GetComponent<Collider2D>().enabled = true;

            GameObject muc_do = GameObject.Find("muc_do");
            // Every child of muc_do must have a Collider2D.
            foreach(Transform view in muc_do.transform)
            {
                view.gameObject.GetComponent<Collider2D>().enabled = true;
            }
        }

        if (SceneManager.GetActiveScene().name == "main_map")
        {
            Transform back_map = GameObject.Find("back_map").transform;
            back_map.gameObject.GetComponent<Collider2D>().enabled = true;

            Transform setting_map = GameObject.Find("setting_game_map").transform;
            setting_map.gameObject.GetComponent<Collider2D>().enabled = true;

            Transform click_start = GameObject.Find("bg_den_main").transform.FindChild("click_start").transform;
            click_start.gameObject.GetComponent<Collider2D>().enabled = true;

            Transform click_upgrade = GameObject.Find("bg_den_main").transform.FindChild("click_upgrade").transform;
            click_upgrade.gameObject.GetComponent<Collider2D>().enabled = true;
            Transform nut_map1 = GameObject.Find("click_map_main").transform.FindChild("1");
            // The map button named "1" must carry a controll_dk_map component; its hoanthanh_new
            // runs last, after the map scene's buttons are enabled.
            nut_map1.gameObject.GetComponent<controll_dk_map>().hoanthanh_new();
        }
    }
}
