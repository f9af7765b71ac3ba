/*
 * Handles the Escape key, which Unity also reports for the Android back button, as a back action
 * that depends on the scene. Each frame, Update checks for a press, reads the active scene's name
 * and, for main, select_dokho, main_map, main_nangcap, main_demo and main1, looks at which overlay
 * panels are active. From that it closes a panel, opens a menu or loads the previous scene. Every
 * object is located by name through GameObject.Find and Transform.Find, so the hierarchy names
 * used here are part of each scene's contract. Static flags on other classes are read and reset
 * here, and the abc field gates the main1 handling until a branch or changeAbc clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class back_mobile : MonoBehaviour
{
    /// <summary>
    /// Gate for the main1 handling. While false, the next Escape press sets it to true and runs at
    /// most one main1 branch. Most of those branches set it back to false. The branch that opens
    /// the pause menu, and any panel combination with no branch, leave it true, so later presses
    /// skip main1 until changeAbc clears it. A press in any other scene also sets it to true,
    /// because the gate is tested before the scene name.
    /// </summary>
    public bool abc;
    private IEnumerator coroutine;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so one press runs this block
        // once even though Update is polled every frame.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            {
                // The active scene is read again before each block. SceneManager.LoadScene
                // completes on a later frame, so within this frame the active scene stays the one
                // where the key was pressed, and at most one of the name checks matches.
                Scene sceneName = SceneManager.GetActiveScene();
                if (sceneName.name == "main")
                {

                    // Transform.Find also reaches inactive children, while GameObject.Find returns
                    // only active objects. The parents setting_controll_main, setting_about and
                    // setting_controll_EXIT must therefore be active or .transform throws, while
                    // the bg_den children may be hidden. Their activeSelf states choose the branch
                    // below.
                    Transform bg_den_setting = GameObject.Find("setting_controll_main").transform.Find("bg_den");
                    Transform bg_den_about = GameObject.Find("setting_about").transform.Find("bg_den_about");
                    Transform bg_den_exit = GameObject.Find("setting_controll_EXIT").transform.Find("bg_den_m5");
                    // Settings panel open: play the click sound, lock the settings buttons, then
                    // hand the rest of the closing to controll_setting_main.quaylai.
                    if (bg_den_setting.gameObject.activeSelf)
                    {
                        // Click feedback pattern used throughout. The sound_click_button source
                        // plays only when the static btnSound.sound_pau is false and the source is
                        // not already playing, so a quick second press does not restart it. Its
                        // volume is forced to 1 before playing.
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if(btnSound.sound_pau==false && c1.gameObject.GetComponent<AudioSource>().isPlaying==false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        Transform setting_click_all = GameObject.Find("setting_controll_main").transform.Find("setting_click_all");
                        foreach (Transform child in setting_click_all)
                        {
                            // Every button under setting_click_all loses its collider except the
                            // sound and music toggles, which are left untouched. Each other child
                            // must carry a Collider2D, or the assignment throws.
                            if (child.name!= "click_sound_main1" && child.name != "click_music_main1")
                            {
                                child.gameObject.GetComponent<Collider2D>().enabled = false;
                            }
                        }
                        Transform setting_controll_main = GameObject.Find("setting_controll_main").transform;
                        // quaylai runs only after the colliders are disabled, so it starts from
                        // the locked state.
                        setting_controll_main.gameObject.GetComponent<controll_setting_main>().quaylai();
                    }
                    else if (bg_den_about.gameObject.activeSelf)
                    {
                        // About panel open: set the static controll_main.check_sound_map, keep the
                        // audio object alive and reload main.
                        controll_main.check_sound_map = true;
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        // Pattern repeated before each scene load. If an active sound_controll
                        // exists, it is renamed to sound_controll_1 and marked DontDestroyOnLoad
                        // so it survives the load. After the rename,
                        // GameObject.Find("sound_controll") no longer returns it. If none is
                        // found, the load goes ahead without it.
                        GameObject c2 = GameObject.Find("sound_controll");
                        if (c2 != null)
                        {
                            c2.gameObject.name = "sound_controll_1";
                            DontDestroyOnLoad(c2.gameObject);
                        }
                        // Loading main while already in main rebuilds the scene, replacing every
                        // object that is not marked DontDestroyOnLoad.
                        SceneManager.LoadScene("main");
                    }
                    else if (bg_den_setting.gameObject.activeSelf == false && bg_den_about.gameObject.activeSelf == false && bg_den_exit.gameObject.activeSelf == false)
                    {
                        Transform setting_controll_exit = GameObject.Find("setting_controll_EXIT").transform;
                        setting_controll_exit.gameObject.GetComponent<CONTROLL_EXITGAME>().bandau();
                    }
                }
                Scene sceneName1 = SceneManager.GetActiveScene();
                if (sceneName1.name == "select_dokho")
                {
                    // select_dokho checks only its settings overlay: if it is open it is closed as
                    // in main, otherwise the press returns to main.
                    Transform bg_q1 = GameObject.Find("setting_controll_main").transform.Find("bg_den");
                    if (bg_q1.gameObject.activeSelf)
                    {
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        Transform setting_click_all = GameObject.Find("setting_controll_main").transform.Find("setting_click_all");
                        foreach (Transform child in setting_click_all)
                        {
                            if (child.name != "click_sound_main1" && child.name != "click_music_main1")
                            {
                                child.gameObject.GetComponent<Collider2D>().enabled = false;
                            }
                        }
                        Transform setting_controll_main = GameObject.Find("setting_controll_main").transform;
                        setting_controll_main.gameObject.GetComponent<controll_setting_main>().quaylai();
                    }
                    else if (bg_q1.gameObject.activeSelf == false)
                    {
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        // save_game_controll must be active, or GameObject.Find returns null and
                        // .transform throws. Destroy takes effect at the end of the frame.
                        Transform save_game_controll = GameObject.Find("save_game_controll").transform;
                        Destroy(save_game_controll.gameObject);

                        GameObject c2 = GameObject.Find("sound_controll");
                        if (c2 != null)
                        {
                            c2.gameObject.name = "sound_controll_1";
                            DontDestroyOnLoad(c2.gameObject);
                        }
                        // Back from select_dokho goes to main.
                        SceneManager.LoadScene("main");
                        // LoadScene does not end this method, so the lines after it, including
                        // this log of 123, still run in the same frame.
                        Debug.Log(123);
                    }
                }
                Scene sceneName2 = SceneManager.GetActiveScene();
                if (sceneName2.name == "main_map")
                {
                    // main_map and main_nangcap use setting_controll_nc and its
                    // controll_setting_nangcap component in place of setting_controll_main.
                    Transform bg_q1 = GameObject.Find("setting_controll_nc").transform.Find("bg_den");
                    if (bg_q1.gameObject.activeSelf)
                    {
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        Transform setting_click_all_nc = GameObject.Find("setting_controll_nc").transform.Find("setting_click_all");
                        foreach (Transform child1 in setting_click_all_nc)
                        {
                            if (child1.name != "click_sound_main1" && child1.name != "click_music_main1")
                            {
                                child1.gameObject.GetComponent<Collider2D>().enabled = false;
                            }
                        }
                        Transform setting_controll_nc = GameObject.Find("setting_controll_nc").transform;
                        // The quaylai of controll_setting_nangcap is used here, after the settings
                        // buttons are locked.
                        setting_controll_nc.gameObject.GetComponent<controll_setting_nangcap>().quaylai();
                        
                        // After the settings close, back_map, click_start and click_upgrade get
                        // their colliders back. click_start and click_upgrade are reached through
                        // bg_den_main with Transform.Find, so only bg_den_main and back_map must
                        // be active.
                        Transform back1 = GameObject.Find("back_map").transform;
                        back1.gameObject.GetComponent<Collider2D>().enabled = true;
                        Transform back_BUYIN1 = GameObject.Find("bg_den_main").transform.Find("click_start").transform;
                        back_BUYIN1.gameObject.GetComponent<Collider2D>().enabled = true;
                        Transform bg_1 = GameObject.Find("bg_den_main").transform.Find("click_upgrade").transform;
                        bg_1.gameObject.GetComponent<Collider2D>().enabled = true;
                        // Time.timeScale is global, so whatever value the settings screen left
                        // would otherwise keep scaled time changed. It is restored before lan2_new
                        // runs.
                        Time.timeScale = 1;
                        
                        GameObject controll_map = GameObject.Find("controll_map");
                        // lan2_new on controll_selecl_map is the last step, after the buttons and
                        // time scale are restored.
                        controll_map.gameObject.GetComponent<controll_selecl_map>().lan2_new();
                    }
                    else if (bg_q1.gameObject.activeSelf == false)
                    {
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        GameObject c2 = GameObject.Find("sound_controll");
                        if (c2 != null)
                        {
                            c2.gameObject.name = "sound_controll_1";
                            DontDestroyOnLoad(c2.gameObject);
                        }

                        // controll_dk_map.check_click1 is static, so clearing it carries into the
                        // next scene. timeScale is reset after the LoadScene call, which still
                        // takes effect because loading completes on a later frame.
                        controll_dk_map.check_click1 = false;
                        SceneManager.LoadScene("select_dokho");
                        Time.timeScale = 1;

                    }
                }
                Scene sceneName3 = SceneManager.GetActiveScene();
                if (sceneName3.name == "main_nangcap")
                {
                    Transform bg_q1 = GameObject.Find("setting_controll_nc").transform.Find("bg_den");
                    if (bg_q1.gameObject.activeSelf)
                    {
                        // Same close-settings steps as the main_map branch, without restoring map
                        // buttons, time scale or lan2_new.
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        Transform setting_click_all_nc = GameObject.Find("setting_controll_nc").transform.Find("setting_click_all");
                        foreach (Transform child in setting_click_all_nc)
                        {
                            if (child.name != "click_sound_main1" && child.name != "click_music_main1")
                            {
                                child.gameObject.GetComponent<Collider2D>().enabled = false;
                            }
                        }
                        Transform setting_controll_nc = GameObject.Find("setting_controll_nc").transform;
                        setting_controll_nc.gameObject.GetComponent<controll_setting_nangcap>().quaylai();
                    }
                    else if(bg_q1.gameObject.activeSelf == false)
                    {
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        Transform save_game_controll = GameObject.Find("save_game_controll").transform;
                        // save_nangcap on controll_loading_game runs before leaving for main_map,
                        // while this scene's objects still exist.
                        save_game_controll.gameObject.GetComponent<controll_loading_game>().save_nangcap();
                        GameObject c2 = GameObject.Find("sound_controll");
                        if (c2 != null)
                        {
                            c2.gameObject.name = "sound_controll_1";
                            DontDestroyOnLoad(c2.gameObject);
                        }

                        controll_dk_map.check_click1 = false;
                        // main_nangcap goes back to main_map, clearing check_click1 as main_map
                        // does.
                        SceneManager.LoadScene("main_map");

                    }
                }
                Scene sceneName4 = SceneManager.GetActiveScene();
                if (sceneName4.name == "main_demo")
                {
                    // main_demo reads three objects: the settings overlay, the game-over panel
                    // under game_over_main_demo, and setting_game_main1, whose collider state is a
                    // condition of the leave branch.
                    Transform bg_q1 = GameObject.Find("setting_controll").transform.Find("bg_den");
                    Transform game_over = GameObject.Find("game_over_main_demo").transform.Find("game_over");
                    Transform setting_game_main11 = GameObject.Find("setting_game_main1").transform;
                    // Settings open while the demo is not over: resume it.
                    if (bg_q1.gameObject.activeSelf==true&& game_over.gameObject.activeSelf==false)
                    {

                        GameObject sound_controll = GameObject.Find("sound_controll");

                        // Every child of sound_controll except nhacnen gets volume 1.
                        // sound_controll must be active and every child must have an AudioSource,
                        // or this throws.
                        foreach (Transform music in sound_controll.transform)
                        {
                            if (music.name != "nhacnen")
                            {
                                music.gameObject.GetComponent<AudioSource>().volume = 1;
                            }
                        }
                        Transform control = GameObject.Find("control").transform;
                        // dan_sinhaaaaa on script_char_demo runs before the settings component's
                        // quaylai.
                        control.gameObject.GetComponent<script_char_demo>().dan_sinhaaaaa();

                        Transform setting_controll11 = GameObject.Find("setting_controll").transform;
                        setting_controll11.gameObject.GetComponent<controll_setting_game>().quaylai();


                        // char_main (1) is found by global name here, so it must be active. Its
                        // Collider2D, lb_drag and drag_demo are all re-enabled, and the static
                        // stop flags on controll_game_demo, Map_controll and click_main are
                        // cleared.
                        Transform char_main_11 = GameObject.Find("char_main (1)").transform;

                        char_main_11.GetComponent<Collider2D>().enabled = true;
                        char_main_11.GetComponent<lb_drag>().enabled = true;
                        char_main_11.GetComponent<drag_demo>().enabled = true;

                        controll_game_demo.stoptime_demo = false;
                        Map_controll.Map_stop = false;
                        click_main.check_stop = false;
                        Debug.Log(1);

                    }
                    else if (game_over.gameObject.activeSelf==true)
                    {

                        // When the game-over panel is showing, Escape only writes 12 to the log
                        // and changes no state.
                        Debug.Log(12);
                    }
                    else if (setting_game_main11.gameObject.GetComponent<Collider2D>().enabled==false&& bg_q1.gameObject.activeSelf == false && game_over.gameObject.activeSelf == false)
                    {
                        // Leaving the demo needs setting_game_main1's collider to be disabled as
                        // well as no panel open; if that collider is enabled, nothing in main_demo
                        // runs. Time and the map are unfrozen before leaving.
                        Time.timeScale = 1;
                        Map_controll.Map_stop = false;
                        Transform c1 = GameObject.Find("sound_click_button").transform;
                        if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                        {
                            c1.GetComponent<AudioSource>().volume = 1;
                            c1.gameObject.GetComponent<AudioSource>().Play();
                        }
                        // These are static fields, so they keep their values across scene loads.
                        // Resetting them here means the next demo run starts with solansinh at 1
                        // and every other counter listed at 0.
                        controll_game_demo.stoptime_demo = false;
                        controll_game_demo.sos_sinh_num = 0;
                        controll_game_demo.time_time_sinh = 0;
                        controll_game_demo.soluong_die = 0;
                        controll_game_demo.solansinh = 1;
                        controll_game_demo.check_hientext = 0;
                        controll_game_demo.tien_sinh_ra = 0;
                        controll_game_demo.maybay_die = 0;
                        controll_game_demo.maybay_sinh = 0;
                        script_char_demo.tatdan = false;
                        script_char_demo.an_tien = 0;
                        code_roi_free.soluong_tien_roi = 0;
                        // Loading completes on a later frame, so the lookups and DontDestroyOnLoad
                        // below still act on main_demo's objects.
                        SceneManager.LoadScene("select_dokho");

                        GameObject sound_controll333 = GameObject.Find("sound_controll");
                        if (sound_controll333 != null)
                        {
                            // The background source nhacnen gets the clip of sound_MainmenuBGM and
                            // starts at volume 1 if idle. Both objects must be active to be found
                            // by GameObject.Find.
                            Transform sound_MainmenuBGM111 = GameObject.Find("sound_MainmenuBGM").transform;


                            Transform nhacnen111 = GameObject.Find("nhacnen").transform;
                            nhacnen111.gameObject.GetComponent<AudioSource>().clip = sound_MainmenuBGM111.gameObject.GetComponent<AudioSource>().clip;
                            if (!nhacnen111.gameObject.GetComponent<AudioSource>().isPlaying)
                            {
                                nhacnen111.GetComponent<AudioSource>().volume = 1;
                                nhacnen111.gameObject.GetComponent<AudioSource>().Play();
                            }


                            // Every other child source of the audio object is stopped, leaving
                            // nhacnen as the only child that can still be playing.
                            foreach (Transform music in sound_controll333.transform)
                            {
                                if (music.name != "nhacnen")
                                {
                                    music.gameObject.GetComponent<AudioSource>().Stop();
                                }
                            }

                            sound_controll333.gameObject.name = "sound_controll_1";
                            DontDestroyOnLoad(sound_controll333.gameObject);
                        }

                        SceneManager.LoadScene("select_dokho");
                        Debug.Log(123);
                    }
                }
                // The main1 handling runs only when abc is false. abc is set true before the scene
                // check, so a press that ends in no resetting branch blocks the next main1 presses
                // until changeAbc is called.
                if (abc==false)
                {
                    abc = true;
                    Scene sceneName5 = SceneManager.GetActiveScene();
                    if (sceneName5.name == "main1")
                    {
                        // Three overlays decide the branch: bg_q1 for settings, game_over22 for
                        // game over and bg_nc for upgrades. The logs print their states in that
                        // order. Six of the eight combinations have a branch. Settings plus game
                        // over without upgrades, and game over alone, match none and leave abc
                        // true.
                        Transform bg_q1 = GameObject.Find("setting_controll").transform.Find("bg_den");
                        Transform game_over22 = GameObject.Find("game_over_main").transform.Find("game_over");
                        Transform bg_nc = GameObject.Find("NANGCAP_MAIN1").transform.Find("bg_nc");
                        Debug.Log(bg_q1.gameObject.activeSelf);
                        Debug.Log(game_over22.gameObject.activeSelf);
                        Debug.Log(bg_nc.gameObject.activeSelf);
                        // Settings only: close them and resume play.
                        if (bg_q1.gameObject.activeSelf==true  && game_over22.gameObject.activeSelf == false && bg_nc.gameObject.activeSelf == false)
                        {
                            abc = false;
                            // timeScale is restored to 1 right after abc is cleared, before the
                            // other resume steps.
                            Time.timeScale = 1;

                            Transform c1 = GameObject.Find("sound_click_button").transform;
                            if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                            {
                                c1.GetComponent<AudioSource>().volume = 1;
                                c1.gameObject.GetComponent<AudioSource>().Play();
                            }
                            // check_time_duongbay_die is set true both before and after quaylai,
                            // so it is true when this branch ends whatever quaylai does.
                            Distances.check_time_duongbay_die = true;
                            Transform setting_click_all = GameObject.Find("setting_controll").transform.Find("setting_click_all");
                            foreach (Transform child in setting_click_all)
                            {
                                // In main1, setting_update keeps its collider too, along with the
                                // sound and music toggles.
                                if (child.name != "click_sound_main1" && child.name != "click_music_main1" && child.name != "setting_update")
                                {
                                    child.gameObject.GetComponent<Collider2D>().enabled = false;
                                }
                            }
                            Transform setting_controll_nc = GameObject.Find("setting_controll").transform;
                            setting_controll_nc.gameObject.GetComponent<controll_setting_game>().quaylai();

                            Map_controll.Map_stop = false;
                            click_main.check_stop = false;
                            Distances.check_time_duongbay_die = true;

                           
                            // The settings and bomb buttons get their colliders back, while the
                            // two upgrade buttons under menu_main stay non-clickable. Those two
                            // are reached with Transform.Find because other branches deactivate
                            // them.
                            Transform setting_click_all_main = GameObject.Find("setting_game_main1").transform;
                            setting_click_all_main.gameObject.GetComponent<Collider2D>().enabled = true;
                            Transform setting_click_all_mainBOMB = GameObject.Find("click_sieubom").transform;
                            setting_click_all_mainBOMB.gameObject.GetComponent<Collider2D>().enabled = true;
                            Transform setting_click_all_main_tst = GameObject.Find("menu_main").transform.Find("click_nangcap_main_tst");
                            setting_click_all_main_tst.gameObject.GetComponent<Collider2D>().enabled = false;
                            Transform setting_click_all_main1NC = GameObject.Find("menu_main").transform.Find("setting_game_main1NC");
                            setting_click_all_main1NC.gameObject.GetComponent<Collider2D>().enabled = false;

                            // The five script_char calls run in this fixed order. Unlike the
                            // upgrade branches, control is not checked for null here, so it must
                            // be active.
                            Transform control_update = GameObject.Find("control").transform;
                            control_update.gameObject.GetComponent<script_char>().dansinh_return();
                            control_update.gameObject.GetComponent<script_char>().roket565_return();
                            control_update.gameObject.GetComponent<script_char>().Dan_laze365Cheo_return();
                            control_update.gameObject.GetComponent<script_char>().bankinh_new();
                            control_update.gameObject.GetComponent<script_char>().DanCanh_new();

                            Transform setting_menu_resume = GameObject.Find("setting_resume").transform;
                            // batbox_MB_khac of the click_main on setting_resume is the last
                            // resume step.
                            setting_menu_resume.gameObject.GetComponent<click_main>().batbox_MB_khac();
                        }
                        else if( bg_nc.gameObject.activeSelf==true && game_over22.gameObject.activeSelf == false && bg_q1.gameObject.activeSelf == false)
                        {
                            // Upgrade panel only: close it and resume play. abc and timeScale are
                            // reset first.
                            abc = false;
                            Time.timeScale = 1;
                            Transform c1 = GameObject.Find("sound_click_button").transform;

                            if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                            {
                                c1.GetComponent<AudioSource>().volume = 1;
                                c1.gameObject.GetComponent<AudioSource>().Play();
                            }
                            Debug.Log(123);
                            Map_controll.Map_stop = false;
                            click_main.check_stop = false;
                            Transform setting_click_all_main_tst = GameObject.Find("menu_main").transform.Find("click_nangcap_main_tst");
                            // batbox_MB_khac runs on click_nangcap_main_tst's click_main while
                            // that object is still active, before it is deactivated.
                            setting_click_all_main_tst.gameObject.GetComponent<click_main>().batbox_MB_khac();

                            setting_click_all_main_tst.gameObject.SetActive(false);
                            Distances.check_time_duongbay_die = true;
                            Transform setting_click_all_main = GameObject.Find("setting_game_main1").transform;
                            setting_click_all_main.gameObject.GetComponent<Collider2D>().enabled = true;
                            Transform setting_click_all_mainBOMB = GameObject.Find("click_sieubom").transform;
                            setting_click_all_mainBOMB.gameObject.GetComponent<Collider2D>().enabled = true;

                            // click_nangcap_main_tst is found again and both its collider and
                            // activity are turned off, then the same is done to
                            // setting_game_main1NC. Both upgrade buttons end hidden and
                            // non-clickable.
                            Transform setting_click_all_main1NC = GameObject.Find("menu_main").transform.Find("click_nangcap_main_tst");
                            setting_click_all_main1NC.gameObject.GetComponent<Collider2D>().enabled = false;
                            setting_click_all_main1NC.gameObject.SetActive(false);
                            Transform setting_click_all_main_tst1 = GameObject.Find("menu_main").transform.Find("setting_game_main1NC");
                            setting_click_all_main_tst1.gameObject.GetComponent<Collider2D>().enabled = false;
                            setting_click_all_main_tst1.gameObject.SetActive(false);

                            // Every direct child of NANGCAP_MAIN1 is hidden, bg_nc among them.
                            // NANGCAP_MAIN1 itself stays active, so later presses can still find
                            // it by name.
                            GameObject setting_click_all_nc = GameObject.Find("NANGCAP_MAIN1");
                            foreach (Transform child in setting_click_all_nc.transform)
                            {
                                child.gameObject.SetActive(false);
                            }

                            // load_update on controll_game runs before save_nangcap, and both run
                            // before the script_char calls. Those calls are skipped when control
                            // cannot be found.
                            Transform control_update123 = GameObject.Find("game_controll").transform;
                            control_update123.gameObject.GetComponent<controll_game>().load_update();

                            Transform save_game_controll = GameObject.Find("save_game_controll").transform;
                            save_game_controll.gameObject.GetComponent<controll_loading_game>().save_nangcap();

                            if (GameObject.Find("control") != null)
                            {
                                Transform control_update1 = GameObject.Find("control").transform;
                                control_update1.gameObject.GetComponent<script_char>().dansinh_return();
                                control_update1.gameObject.GetComponent<script_char>().roket565_return();
                                control_update1.gameObject.GetComponent<script_char>().Dan_laze365Cheo_return();
                                control_update1.gameObject.GetComponent<script_char>().bankinh_new();
                                control_update1.gameObject.GetComponent<script_char>().DanCanh_new();
                            }
                            
                            // Back to gameplay audio. When sound_pau is false, the menu music is
                            // muted and paused. nhacnen starts at volume 1 if idle while
                            // btnSound.musicPause is false, and is paused while it is true.
                            Transform play = GameObject.Find("sound_MainmenuBGM").transform;
                            if (btnSound.sound_pau == false)
                            {
                                play.GetComponent<AudioSource>().volume = 0;
                                play.gameObject.GetComponent<AudioSource>().Pause();
                            }

                            Transform nhacnen1 = GameObject.Find("nhacnen").transform;
                            if (nhacnen1 != null)
                            {
                                if (btnSound.musicPause == false)
                                {
                                    if (nhacnen1.GetComponent<AudioSource>().isPlaying == false)
                                    {
                                        nhacnen1.GetComponent<AudioSource>().volume = 1;
                                        nhacnen1.GetComponent<AudioSource>().Play();
                                    }
                                }
                                else if (btnSound.musicPause == true)
                                {
                                    nhacnen1.GetComponent<AudioSource>().Pause();
                                }
                            }

                            // If the game-over panel is visible, its scale is set back to 1 on
                            // every axis.
                            GameObject game_over_demo = GameObject.Find("game_over_main").transform.Find("game_over").gameObject;
                            if (game_over_demo.gameObject.activeSelf == true)
                            {
                                game_over_demo.gameObject.transform.localScale = new Vector3(1, 1, 1);
                            }
                        }
                        else if(bg_nc.gameObject.activeSelf==true && game_over22.gameObject.activeSelf == true && bg_q1.gameObject.activeSelf == false)
                        {
                            // Upgrade panel over a game-over screen: same cleanup as the
                            // upgrade-only branch. It leaves the settings and bomb buttons as they
                            // are, and calls controll_setting_game.quaylai in place of
                            // batbox_MB_khac.
                            abc = false;
                            Time.timeScale = 1;
                            Transform c1 = GameObject.Find("sound_click_button").transform;

                            if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                            {
                                c1.GetComponent<AudioSource>().volume = 1;
                                c1.gameObject.GetComponent<AudioSource>().Play();
                            }

                            Map_controll.Map_stop = false;
                            click_main.check_stop = false;
                            Transform setting_menu_resume = GameObject.Find("setting_controll").transform;
                            // The settings component's quaylai is called here even though the
                            // settings overlay is closed in this case.
                            setting_menu_resume.gameObject.GetComponent<controll_setting_game>().quaylai();

                            Transform setting_click_all_main_tst = GameObject.Find("menu_main").transform.Find("click_nangcap_main_tst");
                            setting_click_all_main_tst.gameObject.SetActive(false);
                            setting_click_all_main_tst.gameObject.GetComponent<Collider2D>().enabled = false;
                            Transform setting_click_all_main1NC = GameObject.Find("menu_main").transform.Find("setting_game_main1NC");
                            setting_click_all_main1NC.gameObject.SetActive(false);
                            setting_click_all_main1NC.gameObject.GetComponent<Collider2D>().enabled = false;
                            Distances.check_time_duongbay_die = true;
                            GameObject setting_click_all_nc = GameObject.Find("NANGCAP_MAIN1");
                            foreach (Transform child in setting_click_all_nc.transform)
                            {
                                child.gameObject.SetActive(false);
                            }
                            Transform control_update123 = GameObject.Find("game_controll").transform;
                            // Same order as the upgrade-only branch: load_update, then
                            // save_nangcap, then the guarded script_char calls.
                            control_update123.gameObject.GetComponent<controll_game>().load_update();
                            Transform save_game_controll = GameObject.Find("save_game_controll").transform;
                            save_game_controll.gameObject.GetComponent<controll_loading_game>().save_nangcap();

                            if (GameObject.Find("control") != null)
                            {
                                Transform control_update1 = GameObject.Find("control").transform;
                                control_update1.gameObject.GetComponent<script_char>().dansinh_return();
                                control_update1.gameObject.GetComponent<script_char>().roket565_return();
                                control_update1.gameObject.GetComponent<script_char>().Dan_laze365Cheo_return();
                                control_update1.gameObject.GetComponent<script_char>().bankinh_new();
                                control_update1.gameObject.GetComponent<script_char>().DanCanh_new();
                            }

                            Transform play = GameObject.Find("sound_MainmenuBGM").transform;
                            if (btnSound.sound_pau == false)
                            {
                                play.GetComponent<AudioSource>().volume = 0;
                                play.gameObject.GetComponent<AudioSource>().Pause();
                            }

                            Transform nhacnen1 = GameObject.Find("nhacnen").transform;
                            if (nhacnen1 != null)
                            {
                                if (btnSound.musicPause == false)
                                {
                                    if (nhacnen1.GetComponent<AudioSource>().isPlaying == false)
                                    {
                                        nhacnen1.GetComponent<AudioSource>().volume = 1;
                                        nhacnen1.GetComponent<AudioSource>().Play();
                                    }
                                }
                                else if (btnSound.musicPause == true)
                                {
                                    nhacnen1.GetComponent<AudioSource>().Pause();
                                }
                            }
                            // As in the upgrade-only branch, a visible game-over panel gets its
                            // scale reset to 1.
                            GameObject game_over_demo = GameObject.Find("game_over_main").transform.Find("game_over").gameObject;
                            if (game_over_demo.gameObject.activeSelf == true)
                            {
                                game_over_demo.gameObject.transform.localScale = new Vector3(1, 1, 1);
                            }
                        }
                        else if (bg_nc.gameObject.activeSelf == true  && bg_q1.gameObject.activeSelf == true && game_over22.gameObject.activeSelf == false)
                        {
                            // Settings opened over the upgrade screen: close the settings and
                            // return to the upgrade panel, not to play. abc is cleared first, and
                            // timeScale is not touched.
                            abc = false;
                            Transform setting_click_all = GameObject.Find("setting_controll").transform.Find("setting_click_all");
                            foreach (Transform child in setting_click_all)
                            {
                                if (child.name != "click_sound_main1" && child.name != "click_music_main1" && child.name != "setting_update")
                                {
                                    child.gameObject.GetComponent<Collider2D>().enabled = false;
                                }
                            }
                            Transform setting_controll_nc = GameObject.Find("setting_controll").transform;
                            setting_controll_nc.gameObject.GetComponent<controll_setting_game>().quaylai();

                            // The current score is copied into SaveLoad.savedValue before
                            // score_mainNang is refreshed. Start is invoked here as an ordinary
                            // method call, separate from Unity's own call.
                            SaveLoad.savedValue.score_game = socre_timdiem.score;
                            Transform score_mainNang = GameObject.Find("NANGCAP_MAIN1").transform.Find("score_main222");
                            score_mainNang.gameObject.GetComponent<score_mainNang>().Start();
                            score_mainNang.gameObject.GetComponent<score_mainNang>().changeSprite();
                            // All direct children of NANGCAP_MAIN1 are shown again, the reverse of
                            // the upgrade-closing branches. The main settings and bomb buttons are
                            // then locked, while both upgrade buttons are activated and made
                            // clickable.
                            GameObject setting_click_all_nc = GameObject.Find("NANGCAP_MAIN1");
                            foreach (Transform child in setting_click_all_nc.transform)
                            {
                                child.gameObject.SetActive(true);
                            }

                            Transform setting_click_all_main = GameObject.Find("setting_game_main1").transform;
                            setting_click_all_main.gameObject.GetComponent<Collider2D>().enabled = false;
                            Transform setting_click_all_mainBOMB = GameObject.Find("click_sieubom").transform;
                            setting_click_all_mainBOMB.gameObject.GetComponent<Collider2D>().enabled = false;

                            Transform setting_click_all_main_tst = GameObject.Find("menu_main").transform.Find("click_nangcap_main_tst");
                            setting_click_all_main_tst.gameObject.SetActive(true);
                            setting_click_all_main_tst.gameObject.GetComponent<Collider2D>().enabled = true;
                            Transform setting_click_all_main1NC = GameObject.Find("menu_main").transform.Find("setting_game_main1NC");
                            setting_click_all_main1NC.gameObject.SetActive(true);
                            setting_click_all_main1NC.gameObject.GetComponent<Collider2D>().enabled = true;


                            // Every child of char_main_nc/click gets its collider enabled, so each
                            // one must have a Collider2D.
                            GameObject setting_click_all_nc_main = GameObject.Find("NANGCAP_MAIN1").transform.Find("char_main_nc").transform.Find("click").gameObject;
                            foreach (Transform child in setting_click_all_nc_main.transform)
                            {
                                child.gameObject.GetComponent<Collider2D>().enabled = true;
                            }

                        }
                        else if (bg_q1.gameObject.activeSelf == false && bg_nc.gameObject.activeSelf == false && game_over22.gameObject.activeSelf == false)
                        {
                            // Nothing open: pause the game and open the settings. abc is not reset
                            // here, so later Escape presses in main1 are ignored until changeAbc
                            // runs.
                            Transform c1 = GameObject.Find("sound_click_button").transform;
                            if (btnSound.sound_pau == false && c1.gameObject.GetComponent<AudioSource>().isPlaying == false)
                            {
                                c1.GetComponent<AudioSource>().volume = 1;
                                c1.gameObject.GetComponent<AudioSource>().Play();
                            }
                            // Setting the static stop flags to true is the reverse of what the
                            // resume branches do.
                            Map_controll.Map_stop = true;
                            click_main.check_stop = true;
                            // The character is reached through aaaa with Transform.Find, so it is
                            // found even while inactive, unlike the GameObject.Find used for the
                            // same name in main_demo.
                            Transform char_main_11 = GameObject.Find("aaaa").transform.Find("char_main (1)");

                            char_main_11.GetComponent<Collider2D>().enabled = false;
                            char_main_11.GetComponent<lb_drag>().enabled = false;
                            Transform setting_controll = GameObject.Find("setting_controll").transform;
                            // controll_setting_game is enabled before bandau is called on it.
                            setting_controll.gameObject.GetComponent<controll_setting_game>().enabled = true;
                            setting_controll.gameObject.GetComponent<controll_setting_game>().bandau();

                            // All four main-screen buttons lose their colliders while the settings
                            // are open.
                            Transform setting_click_all_main = GameObject.Find("setting_game_main1").transform;
                            setting_click_all_main.gameObject.GetComponent<Collider2D>().enabled = false;
                            Transform setting_click_all_mainBOMB = GameObject.Find("click_sieubom").transform;
                            setting_click_all_mainBOMB.gameObject.GetComponent<Collider2D>().enabled = false;
                            Transform setting_click_all_main_tst = GameObject.Find("menu_main").transform.Find("click_nangcap_main_tst");
                            setting_click_all_main_tst.gameObject.GetComponent<Collider2D>().enabled = false;
                            Transform setting_click_all_main1NC = GameObject.Find("menu_main").transform.Find("setting_game_main1NC");
                            setting_click_all_main1NC.gameObject.GetComponent<Collider2D>().enabled = false;
                        }
                        else if (bg_q1.gameObject.activeSelf == true && game_over22.gameObject.activeSelf == true && bg_nc.gameObject.activeSelf == true)
                        {
                            // All three overlays open: same steps as settings over the upgrade
                            // panel, returning to the upgrade screen.
                            abc = false;
                            Transform setting_click_all = GameObject.Find("setting_controll").transform.Find("setting_click_all");
                            foreach (Transform child in setting_click_all)
                            {
                                if (child.name != "click_sound_main1" && child.name != "click_music_main1" && child.name != "setting_update")
                                {
                                    child.gameObject.GetComponent<Collider2D>().enabled = false;
                                }
                            }
                            Transform setting_controll_nc = GameObject.Find("setting_controll").transform;
                            setting_controll_nc.gameObject.GetComponent<controll_setting_game>().quaylai();

                            // The same score copy and score_mainNang refresh as the
                            // settings-over-upgrade branch, in the same order.
                            SaveLoad.savedValue.score_game = socre_timdiem.score;
                            Transform score_mainNang = GameObject.Find("NANGCAP_MAIN1").transform.Find("score_main222");
                            score_mainNang.gameObject.GetComponent<score_mainNang>().Start();
                            score_mainNang.gameObject.GetComponent<score_mainNang>().changeSprite();
                            GameObject setting_click_all_nc = GameObject.Find("NANGCAP_MAIN1");
                            foreach (Transform child in setting_click_all_nc.transform)
                            {
                                child.gameObject.SetActive(true);
                            }

                            Transform setting_click_all_main = GameObject.Find("setting_game_main1").transform;
                            setting_click_all_main.gameObject.GetComponent<Collider2D>().enabled = false;
                            Transform setting_click_all_mainBOMB = GameObject.Find("click_sieubom").transform;
                            setting_click_all_mainBOMB.gameObject.GetComponent<Collider2D>().enabled = false;

                            Transform setting_click_all_main_tst = GameObject.Find("menu_main").transform.Find("click_nangcap_main_tst");
                            setting_click_all_main_tst.gameObject.SetActive(true);
                            setting_click_all_main_tst.gameObject.GetComponent<Collider2D>().enabled = true;
                            Transform setting_click_all_main1NC = GameObject.Find("menu_main").transform.Find("setting_game_main1NC");
                            setting_click_all_main1NC.gameObject.SetActive(true);
                            setting_click_all_main1NC.gameObject.GetComponent<Collider2D>().enabled = true;

                            GameObject setting_click_all_nc_main = GameObject.Find("NANGCAP_MAIN1").transform.Find("char_main_nc").transform.Find("click").gameObject;
                            foreach (Transform child in setting_click_all_nc_main.transform)
                            {
                                child.gameObject.GetComponent<Collider2D>().enabled = true;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Clears abc so the next Escape press can run the main1 handling again. Needed after the
    /// branches, or presses in other scenes, that leave abc true.
    /// </summary>
    public void changeAbc()
    {
        this.abc = false;
    }
}
