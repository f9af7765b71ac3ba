/*
 * Drives a settings overlay. bandau sets the alpha of every panel piece to zero, then a chain of
 * Invoke timers reveals the dark backdrop, the options panel and each button in turn. Last, it
 * enables the buttons' colliders, so they can be clicked only after the reveal has run. quaylai
 * runs the reverse: it hides and deactivates the same pieces, sets Time.timeScale back to 1 and
 * enables the colliders of the active scene's own controls. Each step finds its objects by name
 * through GameObject.Find and Transform.FindChild, so the hierarchy under setting_controll_main
 * and setting_click_all must keep those names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class controll_setting_main : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Opens the menu. FadeTo with a time of 0 puts each piece straight at alpha 0, including every
    /// child of setting_click_all, so the later fades start from invisible. GameObject.Find returns
    /// only active objects, so setting_controll_main and setting_click_all must be active when this
    /// runs.
    /// </summary>
    public void bandau()
    {
        Transform bg_den = GameObject.Find("setting_controll_main").transform.FindChild("bg_den");
        iTween.FadeTo(bg_den.gameObject, 0f, 0f);

        Transform setting_sound_options = GameObject.Find("setting_controll_main").transform.FindChild("setting_sound_options");
        iTween.FadeTo(setting_sound_options.gameObject, 0f, 0f);
        Transform setting = GameObject.Find("setting_controll_main").transform.FindChild("setting_click_all");
        foreach (Transform child in setting)
        {
            iTween.FadeTo(child.gameObject, 0f, 0f);
        }

        Transform duongngang = GameObject.Find("setting_controll_main").transform.FindChild("bg_den").transform.FindChild("duongngang");
        iTween.FadeTo(duongngang.gameObject, 0f, 0f);
        Transform click_sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1");
        iTween.FadeTo(click_sound.gameObject, 0f, 0f);
        Transform sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform.FindChild("setting_sound_sound");
        iTween.FadeTo(sound.gameObject, 0f, 0f);

        Transform sound_music = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1").transform.FindChild("setting_sound_music");
        iTween.FadeTo(sound_music.gameObject, 0f, 0f);


        // Starts the reveal chain. The delays add up, so the backdrop appears 0.1 s after this
        // call and the options panel at 0.35 s (0.1 + 0.25). Invoke counts scaled time.
        Invoke("hien_bg_den", 0.1f);

        

    }

    void hien_bg_den()
    {
        Transform bg_den = GameObject.Find("setting_controll_main").transform.FindChild("bg_den");
        bg_den.gameObject.SetActive(true);
        iTween.FadeFrom(bg_den.gameObject, 0f, 0.16f);

        // The 0.25 s wait lets the 0.16 s backdrop fade finish before the panel starts.
        Invoke("hien_sound_options", 0.25f);
    }
    
    
    void hien_sound_options()
    {
        Transform setting_sound_options = GameObject.Find("setting_controll_main").transform.FindChild("setting_sound_options");
        setting_sound_options.gameObject.SetActive(true);
        iTween.FadeFrom(setting_sound_options.gameObject, 0f, 0.3f);

        // The anm_saochay object is only switched on here and only switched off in an_setting.
        Transform saochay = GameObject.Find("setting_controll_main").transform.FindChild("anm_saochay");
        saochay.gameObject.SetActive(true);

        // The exit button exists only in the "main" scene, so hien_setting_exit is skipped elsewhere.
        if (SceneManager.GetActiveScene().name == "main")
        {
            Invoke("hien_setting_exit", 0.1f);
        }


        // The button timers are 0.02 s apart, from 0.12 s to 0.24 s, so counted from bandau they
        // fire between 0.47 s and 0.59 s. hien_setting_resume is last and starts the collider
        // step.
        Invoke("hien_setting_sound", 0.12f);
        Invoke("hien_nut_sound", 0.14f);
        Invoke("hien_setting_music", 0.16f);
        Invoke("hien_nut_music", 0.18f);
        Invoke("hien_duongngang", 0.2f);
        Invoke("hien_setting_more", 0.22f);
        Invoke("hien_setting_resume", 0.24f);
    }

    void hien_setting_exit()
    {
        Transform setting = GameObject.Find("setting_click_all").transform.FindChild("setting_exxit_main");
        setting.gameObject.SetActive(true);
        iTween.FadeFrom(setting.gameObject, 0f, 0.16f);
    }
    void hien_setting_sound()
    {
        Transform setting = GameObject.Find("setting_click_all").transform.FindChild("setting_sound");
        setting.gameObject.SetActive(true);
        iTween.FadeFrom(setting.gameObject, 0f, 0.16f);

        Transform click_sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1");
        click_sound.gameObject.SetActive(true);
        iTween.FadeFrom(click_sound.gameObject, 0f, 0.1f);

        
    }
    /// <summary>
    /// Uses FadeTo 1 rather than FadeFrom, raising the inner sound icon to full opacity from the
    /// alpha 0 that bandau gave it.
    /// </summary>
    void hien_nut_sound()
    {
        Transform sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform.FindChild("setting_sound_sound");
        sound.gameObject.SetActive(true);
        iTween.FadeTo(sound.gameObject, 1f, 0.1f);
        
    }
    void hien_setting_music()
    {
        Transform setting = GameObject.Find("setting_click_all").transform.FindChild("setting_music");
        setting.gameObject.SetActive(true);
        iTween.FadeFrom(setting.gameObject, 0f, 0.16f);

        Transform click_sound = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1");
        click_sound.gameObject.SetActive(true);
        iTween.FadeFrom(click_sound.gameObject, 0f, 0.1f);

      
    }
    /// <summary>
    /// Same pattern as hien_nut_sound, for the music icon under click_music_main1.
    /// </summary>
    void hien_nut_music()
    {
        Transform sound = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1").transform.FindChild("setting_sound_music");
        sound.gameObject.SetActive(true);
        iTween.FadeTo(sound.gameObject, 1f, 0.1f);
    }
    /// <summary>
    /// The divider under bg_den is also raised to alpha 1 explicitly, over 0.2 s.
    /// </summary>
    void hien_duongngang()
    {
        Transform duongngang = GameObject.Find("setting_controll_main").transform.FindChild("bg_den").transform.FindChild("duongngang");
        duongngang.gameObject.SetActive(true);
        iTween.FadeTo(duongngang.gameObject, 1f, 0.2f);
    }
    void hien_setting_more()
    {
        Transform setting = GameObject.Find("setting_click_all").transform.FindChild("setting_more_main");
        setting.gameObject.SetActive(true);
        iTween.FadeFrom(setting.gameObject, 0f, 0.16f);
    }
    void hien_setting_resume()
    {
        Transform setting = GameObject.Find("setting_click_all").transform.FindChild("setting_resume_main");
        setting.gameObject.SetActive(true);
        iTween.FadeFrom(setting.gameObject, 0f, 0.16f);

        // mobox fires 0.2 s after the last button, about 0.79 s after bandau (0.59 + 0.2).
        Invoke("mobox", 0.2f);
    }
    /// <summary>
    /// Makes the menu clickable by enabling the Collider2D on each direct child of
    /// setting_click_all. Each child it touches must carry a Collider2D, or GetComponent returns
    /// null.
    /// </summary>
    void mobox()
    {
        Transform setting_click_all = GameObject.Find("setting_controll_main").transform.FindChild("setting_click_all");
        foreach (Transform child in setting_click_all)
        {
            // click_sound_main1 and click_music_main1 are skipped, so this step never switches
            // their colliders on.
            if (child.name != "click_sound_main1" && child.name != "click_music_main1")
            {
              
                child.gameObject.GetComponent<Collider2D>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Closes the menu. It hides the backdrop at once, and an_setting hides the rest 0.1 s later.
    /// </summary>
    public void quaylai()
    {
        Transform bg_den = GameObject.Find("setting_controll_main").transform.FindChild("bg_den");
        iTween.FadeTo(bg_den.gameObject, 0f, 1f);
        bg_den.gameObject.SetActive(false);

        Invoke("an_setting", 0.1f);
        // Sets game time back to normal speed. an_setting, scheduled just above, runs on that
        // scaled clock.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Deactivates every menu piece, then hands input back to the current scene. Enumerating a
    /// Transform also visits inactive children, so each child of setting_click_all is switched off
    /// whatever its state.
    /// </summary>
    void an_setting()
    {
        Transform setting_sound_options = GameObject.Find("setting_controll_main").transform.FindChild("setting_sound_options");
        iTween.FadeTo(setting_sound_options.gameObject, 0f, 0.2f);
        setting_sound_options.gameObject.SetActive(false);

        Transform setting = GameObject.Find("setting_controll_main").transform.FindChild("setting_click_all");
        foreach (Transform child in setting)
        {
            iTween.FadeTo(child.gameObject, 0f, 0.2f);
            child.gameObject.SetActive(false);
        }

        Transform saochay = GameObject.Find("setting_controll_main").transform.FindChild("anm_saochay");
        saochay.gameObject.SetActive(false);

        Transform duongngang = GameObject.Find("setting_controll_main").transform.FindChild("bg_den").transform.FindChild("duongngang");
        iTween.FadeTo(duongngang.gameObject, 0f, 0.2f);
        duongngang.gameObject.SetActive(false);

        Transform click_sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1");
        iTween.FadeTo(click_sound.gameObject, 0f, 0.2f);
        click_sound.gameObject.SetActive(false);
        Transform sound = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform.FindChild("setting_sound_sound");
        iTween.FadeTo(sound.gameObject, 0f, 0.2f);
        sound.gameObject.SetActive(false);

        Transform sound_music = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1").transform.FindChild("setting_sound_music");
        iTween.FadeTo(sound_music.gameObject, 0f, 0.2f);
        sound_music.gameObject.SetActive(false);
        // In the main scene, click_setting_main, each child of botton, and about get their
        // Collider2D enabled again. Each must be active for GameObject.Find to locate it.
        if (SceneManager.GetActiveScene().name == "main")
        {//main
            Transform headMenu = GameObject.Find("click_setting_main").transform;
            headMenu.gameObject.GetComponent<Collider2D>().enabled = true;

            Transform botton = GameObject.Find("botton").transform;
            foreach (Transform child3 in botton)
            {
                child3.gameObject.GetComponent<Collider2D>().enabled = true;
            }

            Transform about = GameObject.Find("about").transform;
            about.gameObject.GetComponent<Collider2D>().enabled = true;

        }
        // In select_dokho, back_dokho and setting_dokho get their colliders back, and check_mokhoa
        // is called on controll_map_dokho. Any other scene name gets no collider changes.
        if (SceneManager.GetActiveScene().name == "select_dokho")
        {
            Transform back_dokho = GameObject.Find("back_dokho").transform;
            back_dokho.gameObject.GetComponent<Collider2D>().enabled = true;
            Transform setting_dokho = GameObject.Find("setting_dokho").transform;
            setting_dokho.gameObject.GetComponent<Collider2D>().enabled = true;

            Transform check_mokhoa = GameObject.Find("controll_map_dokho").transform;
            check_mokhoa.gameObject.GetComponent<controll_dokho>().check_mokhoa();
        }

    }
}
