/*
 * Runs a timed intro for the map 5 scene. Start stops dragging and clicks on the ship, the in-game
 * settings button and click_sieubom. It also shows bg_den_m5 and shrinks the game over panel to
 * scale 0 with its script disabled. A chain of Invoke calls then fades in the dark background,
 * shows three texts and a line in turn, and finally makes click_goodgame clickable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controll_setting_map5 : MonoBehaviour
{

	void Start ()
	{
        Transform character_main = GameObject.Find("aaaa").transform.FindChild("char_main (1)").transform;
        character_main.gameObject.GetComponent<Collider2D>().enabled = false;
        character_main.gameObject.GetComponent<lb_drag>().enabled = false;
        Transform btnsetting_ingame = GameObject.Find("setting_game_main1").transform;
        btnsetting_ingame.gameObject.GetComponent<Collider2D>().enabled = false;
        Transform click_b = GameObject.Find("click_sieubom").transform; click_b.gameObject.GetComponent<Collider2D>().enabled = false;
        // Invoke counts scaled time, so the whole sequence waits while Time.timeScale is 0.
        Invoke("bandau", 0.1f);
        // Transform lookup by child name finds the child even while it is inactive, which
        // GameObject.Find cannot do.
        Transform tb_bg_den = GameObject.Find("setting_controll_map5").transform.FindChild("bg_den_m5").transform; tb_bg_den.gameObject.SetActive(true);

        Transform tb_game_over_main = GameObject.Find("game_over_main").transform.FindChild("game_over").transform;
        tb_game_over_main.transform.localScale = new Vector3(0, 0, 0);
        tb_game_over_main.gameObject.GetComponent<script_game_over>().enabled = false;
	}

	// Update is called once per frame
	void Update () {


	}
    void bandau()
    {
        Transform click_goodgame = GameObject.Find("setting_controll_map5").transform.FindChild("click_goodgame").transform;
        
        // Makes click_goodgame fully transparent at once, so hien_click_goodgame can fade it back in later.
        iTween.FadeTo(click_goodgame.gameObject, 0, 0);
        Invoke("hien_bg_den", 0.1f);
    }
    void hien_bg_den()
    {
        Transform bg_den_m5 = GameObject.Find("setting_controll_map5").transform.FindChild("bg_den_m5").transform;
        // Fades bg_den_m5 from full opacity back to its own alpha over 0.16 s.
        iTween.FadeFrom(bg_den_m5.gameObject, 1, 0.16f);

        bg_den_m5.gameObject.SetActive(true);
        Invoke("hien_text", 0.25f);
    }
    void hien_text()
    {
        Transform sowtext_sounds = GameObject.Find("sound_small text showup").transform;
        // The sound plays only when btnSound has not paused sound and the clip is not already
        // playing, so it never restarts mid-clip.
        if (btnSound.sound_pau == false && sowtext_sounds.gameObject.GetComponent<AudioSource>().isPlaying == false)
        {
            sowtext_sounds.GetComponent<AudioSource>().volume = 1f;
            sowtext_sounds.gameObject.GetComponent<AudioSource>().Play();

        }

        Transform text = GameObject.Find("Canvas_abc").transform.FindChild("Text").transform;

        text.gameObject.SetActive(true);
     
        // Counted from Start, Text shows at about 0.45 s, Text2 at 1.95 s, Text3 at 2.45 s, the
        // line at 3.95 s and click_goodgame at 4.45 s.
        Invoke("hien_text2", 1.5f);
        Invoke("hien_text3", 2f);
        Invoke("hien_duongngang", 3.5f);
        Invoke("hien_click_goodgame", 4);
    }
    void hien_text2()
    {
        Transform text2 = GameObject.Find("Canvas_abc").transform.FindChild("Text2").transform;

        text2.gameObject.SetActive(true);
    }
    void hien_text3()
    {
        Transform text3 = GameObject.Find("Canvas_abc").transform.FindChild("Text3").transform;

        text3.gameObject.SetActive(true);
    }
    void hien_duongngang()
    {
        // GameObject.Find works here only because Start already activated bg_den_m5.
        Transform duongngang = GameObject.Find("bg_den_m5").transform.FindChild("duongngang").transform;

        duongngang.gameObject.SetActive(true);
    }
    void hien_click_goodgame()
    {
        Transform click_goodgame = GameObject.Find("setting_controll_map5").transform.FindChild("click_goodgame").transform;


        click_goodgame.gameObject.SetActive(true);
        // The collider is enabled only now, and the object fades from the transparency set in
        // bandau to full over 0.15 s.
        click_goodgame.gameObject.GetComponent<Collider2D>().enabled = true;
        iTween.FadeTo(click_goodgame.gameObject, 1, 0.15f);
    }



}
