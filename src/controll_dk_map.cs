/*
 * Drives one numbered stage button on the stage-select map and the objective panel it opens. At
 * start, hien_hoanthanh opens the buttons that saved progress allows, loads this stage's saved
 * objective results and picks this button's sprite. The first tap slides bg_den_main in, and a
 * chain of Invoke calls then reveals the panel's parts. Later taps go straight to lam_moi_dk_map,
 * which shows only this stage's name, path and objective canvas. It then starts chay_lan_luot to
 * list the objectives half a second apart. The static check_click1, LV_thisMap and chay_text_new
 * are shared by every button.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Each instance sits on a child of click_map_main named by its stage number, and the code parses
/// that name as an int and builds object names from it, so renaming a button breaks those lookups.
/// </summary>
public class controll_dk_map : MonoBehaviour
{
    /// <summary>
    /// Objective number for each slot: entry i names the child of this stage's canvas shown in slot
    /// i and, minus one, indexes the icon arrays, so an entry of 3 picks child "3" and
    /// bieutuong[2]; needs at least as many entries as ok_dk.
    /// </summary>
    public int[] so_dk_lv;
    /// <summary>
    /// Whether each slot's objective is met, loaded from the saved record's dk values where 1 means
    /// met; hien_hoanthanh reads entries 0 to 3 directly, so it needs at least four entries.
    /// </summary>
    public bool[] ok_dk;

    /// <summary>
    /// Parent of the completion markers: for a met slot i, the first child of its child named i + 1
    /// is activated.
    /// </summary>
    public GameObject HoanThanh_NV;

    /// <summary>
    /// Button sprites as hien_hoanthanh picks them: index 1 marks the next stage to play, 4 no
    /// objective met, 2 some met with hero_boss_die set, 3 all four met with hero_boss_die set.
    /// </summary>
    public Sprite[] anh_lv;
    public Sprite[] this_anh_lv;

    /// <summary>
    /// Set to the tapped button's LV_thisMap_bienthai on the first tap and on every refresh.
    /// </summary>
    public static int LV_thisMap;

    /// <summary>
    /// Set to the stage number whose objectives are being listed, just before chay_lan_luot starts.
    /// </summary>
    public static int chay_text_new;

    public static bool runing;
    /// <summary>
    /// Stage number used to find this button's saved record, its canvas in chay_lan_luot and its
    /// dialogue sound; lam_moi_dk_map picks the visible canvas by the object's name instead, so the
    /// two must agree or the canvas shown and the one filled differ.
    /// </summary>
    public int LV_thisMap_bienthai;
    bool check_nameMap;

    /// <summary>
    /// Handle of the running chay_lan_luot, kept so a later refresh can stop it before starting a
    /// new one.
    /// </summary>
    private IEnumerator coro;
    // Use this for initialization
    void Start()
    {
        // Runs once per button, so every button repeats the unlock pass over all of click_map_main
        // while setting only its own sprite.
        hien_hoanthanh();
    }
    void hien_ten_lv()
    {
        // hien_ten_lv, hien_score_map, hien_canvas_dk1, lam_moi_neu_chua_click, hien_click_start and
        // hien_click_upgrade form a chain, each scheduling the next with Invoke, so the panel parts
        // appear in this fixed order about 0.2 to 0.5 seconds apart.
        Transform tg = GameObject.Find("ten_lv").transform.FindChild("1").transform;
        tg.gameObject.SetActive(true);
        if(this.name == "1")
        {
            check_nameMap = true;
        }
        this.Invoke("hien_score_map", 0.5f);
    }
    void hien_score_map()
    {
        Transform tg = GameObject.Find("bg_den_main").transform.FindChild("score_main_map").transform;
        tg.gameObject.SetActive(true);

        this.Invoke("hien_canvas_dk1", 0.5f);
    }
    void hien_canvas_dk1()
    {
        Transform tg = GameObject.Find("Canvas_hien_dk_main").transform.FindChild("Canvas_hien_dk1").transform;
        // Gives Canvas_hien_dk1 the same scale that lam_moi_dk_map gives the visible canvas,
        // whichever button started the chain.
        tg.transform.localScale = new Vector3(0.1967213f, 0.1967213f, 0.1967213f);
        // hien_canvas_dk1 is reached 3.5 seconds after the first tap and lam_moi_neu_chua_click 0.2
        // seconds later, by which time check_click1 is already true, so the lam_moi_dk_map call
        // there is skipped on that path.
        this.Invoke("lam_moi_neu_chua_click", 0.2f);
    }
    void lam_moi_neu_chua_click()
    {
        // Refreshes only if check_click1 has been set false again by the time the chain gets here.
        if (!check_click1)
        {
            lam_moi_dk_map();
        }
        
        this.Invoke("hien_click_start", 0.5f);
    }
    void hien_click_start()
    {
        Transform tg = GameObject.Find("bg_den_main").transform.FindChild("click_start").transform;
        tg.gameObject.SetActive(true);

        this.Invoke("hien_click_upgrade", 0.2f);
    }
    void hien_click_upgrade()
    {
        Transform tg = GameObject.Find("bg_den_main").transform.FindChild("click_upgrade").transform;
        tg.gameObject.SetActive(true);
        
    }

    

    // Update is called once per frame
    void Update()
    {

    }
    void hien_kqmap()
    {
        // Clears the sprite of every child of bieu_tuong_main, so each child needs a
        // SpriteRenderer.
        Transform tg = GameObject.Find("bieu_tuong_main").transform;
        Transform tg2 = GameObject.Find("controll_map").transform;
        foreach (Transform chil in tg)
        {
            chil.gameObject.GetComponent<SpriteRenderer>().sprite = null;
        }
    }
    /// <summary>
    /// The collider is turned off on tap and is only turned back on by another button's lam_moi_dk_map or
    /// hoanthanh_new, because those skip the button whose name matches their own.
    /// </summary>
    void OnMouseDown()
    {
        // The click sound plays only when sound is not paused and is not already playing, so fast
        // repeated taps don't restart it.
        Transform tg = GameObject.Find("sound_click_button").transform;
        if (!btnSound.sound_pau)
        {
            if (tg.gameObject.GetComponent<AudioSource>().isPlaying == false)
            {
                tg.GetComponent<AudioSource>().volume = 1f;
                tg.gameObject.GetComponent<AudioSource>().Play();
            }
        }
        // Turning the collider off first keeps a second tap on the same button from rerunning the
        // slide or the refresh.
        gameObject.GetComponent<Collider2D>().enabled = false;
        // The first-tap branch below cannot run on the same tap, since nothing between the two
        // checks changes check_click1; swapping them would make the first tap refresh at once,
        // before the slide.
        if (check_click1) {
            lam_moi_dk_map();  
        }
        if (check_click1 == false) {

            // check_click1 is static, so once any button is tapped, every later tap on any button
            // takes the direct refresh path above.
            check_click1 = true;
            LV_thisMap = LV_thisMap_bienthai;
            // hien_ten_lv and lam_moi_dk_map both fire 3 seconds later, which is as long as the iTween move of
            // bg_den_main, so the panel content shows when the slide ends.
            this.Invoke("hien_ten_lv", 3f);
            this.Invoke("lam_moi_dk_map", 3);
            Transform tg_bg = GameObject.Find("Canvas_hien_dk_main").transform;
            foreach (Transform chil in tg_bg)
            {
                foreach (Transform chil2 in chil)
                {
                    // Every objective text starts fully transparent; lam_moi_dk_map later makes only this
                    // stage's texts opaque.
                    chil2.gameObject.GetComponent<Text>().color = new Color(0, 0, 0, 0);
                }
            }

            Transform tg2 = GameObject.Find("bg_den_main").transform.FindChild("bg_den").transform;
            tg2.gameObject.SetActive(true);

            Transform tg3 = GameObject.Find("bg_den_main").transform;
            iTween.MoveTo(tg3.gameObject, new Vector3(0, 0, 0), 3f);
        }
       
    }
    void sound_dialogue_map()
    {
        // Stages without a dialogue_stage_N object play nothing; a button with LV_thisMap_bienthai
        // 5 looks for dialogue_stage_5.
        if (GameObject.Find("dialogue_stage_" + LV_thisMap_bienthai) != null)
        {
            Transform tg = GameObject.Find("dialogue_stage_" + LV_thisMap_bienthai).transform;
            if (!btnSound.sound_pau)
            {
                if (tg.gameObject.GetComponent<AudioSource>().isPlaying == false)
                {
                    tg.GetComponent<AudioSource>().volume = 1f;
                    tg.gameObject.GetComponent<AudioSource>().Play();
                }
            }
        }
    }
    void lam_moi_dk_map()
    {
        // The dialogue sound follows 2.5 seconds after each refresh, including refreshes that
        // switch between stages.
        this.Invoke("sound_dialogue_map",2.5f);
        Transform tg = GameObject.Find("click_map_main").transform;
        foreach (Transform chil in tg)
        {
            // Every child of click_map_main must be named by an integer, or int.Parse throws and
            // the rest of the refresh does not run.
            int so = int.Parse(chil.name);
            // As in hien_hoanthanh, a stage opens up to one past the current game type's
            // progress, so the stage tapped before this one is given back too.
            if (SaveLoad.savedValue != null)
            {
                if (SaveLoad.savedValue.level < 8)
                {
                    // the_loai 0 reads level_qua_map1, 1 reads level_qua_map2 and any other value
                    // level_qua_map3; with the_loai 1 and level_qua_map2 = 4, buttons 1 to 5 open.
                    if (so <= (controll_game.the_loai == 0 ? SaveLoad.savedValue.level_qua_map1 : controll_game.the_loai == 1 ? SaveLoad.savedValue.level_qua_map2 : SaveLoad.savedValue.level_qua_map3) + 1)
                    {
                        // This button's own collider stays off, since its stage is the one now
                        // open.
                        if (chil.name != this.name)
                        {
                            chil.gameObject.GetComponent<Collider2D>().enabled = true;
                        }
                    }
                }
            }
        }

        Transform tg0 = GameObject.Find("Canvas_hien_dk_main").transform;
        foreach (Transform chil in tg0)
        {
            foreach (Transform chil2 in chil)
            {
                foreach (Transform chil3 in chil2)
                {
                    // Icons under every objective text are cleared, so the previous stage's icons
                    // don't show before chay_lan_luot assigns new ones.
                    chil3.gameObject.GetComponent<SpriteRenderer>().sprite = null;
                }
                chil2.gameObject.GetComponent<uiTextRun>().stopCo();
                // All objective texts are deactivated here; chay_lan_luot turns this stage's texts
                // back on one at a time.
                chil2.gameObject.SetActive(false);
            }
            // Button "3", for example, keeps Canvas_hien_dk3 at scale 0.1967213 and hides every
            // other canvas at zero scale with transparent texts.
            if (chil.name != "Canvas_hien_dk" + this.name)
            {
                chil.gameObject.transform.localScale = new Vector3(0, 0, 0);
                foreach (Transform chil2 in chil)
                {
                    chil2.gameObject.GetComponent<Text>().color = new Color(0, 0, 0, 0);
                }
            }
            else
            {
                chil.gameObject.transform.localScale = new Vector3(0.1967213f, 0.1967213f, 0.1967213f);
                foreach (Transform chil2 in chil)
                {
                    chil2.gameObject.GetComponent<Text>().color = new Color(1, 1, 1, 1);
                }
            }
        }
        // The text-done sound follows the same pause and not-already-playing rule as the click
        // sound.
        Transform sound_text_done = GameObject.Find("sound_small text showup done").transform;
        if (!btnSound.sound_pau)
        {
            if (sound_text_done.gameObject.GetComponent<AudioSource>().isPlaying == false)
            {
                sound_text_done.GetComponent<AudioSource>().volume = 1;
                sound_text_done.gameObject.GetComponent<AudioSource>().Play();
            }
        }

        Transform ten_lv = GameObject.Find("ten_lv").transform;
        foreach (Transform chil in ten_lv)
        {
            if (chil.name == this.name.ToString())
            {
                chil.gameObject.SetActive(true);
            }
            else
            {
                chil.gameObject.SetActive(false);
            }
        }
        // The path animator named like this button plays duong_map and every other one plays
        // duong_map_ko, so only one path is highlighted.
        Transform duong_main = GameObject.Find("duong_lv_main").transform;
        foreach (Transform chil in duong_main)
        {
            if(chil.name == this.name.ToString())
            {
                chil.gameObject.GetComponent<Animator>().Play("duong_map");
            }
            else
            {
                chil.gameObject.GetComponent<Animator>().Play("duong_map_ko");
            }
        }

        // Tells controll_game which stage is selected, so the button name must parse as an
        // integer.
        controll_game.lever_game = int.Parse(this.name);

        LV_thisMap = LV_thisMap_bienthai;
        hien_kqmap();
        // Stops the listing still running from an earlier refresh, so two coroutines don't fill
        // the panel at once when stages are switched quickly.
        if (coro != null)
        {
            StopCoroutine(coro);
            coro = null;
        }
        chay_text_new = LV_thisMap_bienthai;

        coro = chay_lan_luot();
        StartCoroutine(coro);
    }
    /// <summary>
    /// Lists this stage's objectives one per half second: each slot's text is activated, restarted
    /// through goilai_chaychu and made opaque, and its icons take the met or unmet sprite; with
    /// four slots the last appears 1.5 seconds after the start.
    /// </summary>
    IEnumerator chay_lan_luot()
    {
        // The canvas is found by LV_thisMap_bienthai, and controll_map must carry a
        // controll_selecl_map for the icon arrays.
        Transform ok_dk = GameObject.Find("Canvas_hien_dk_main").transform.FindChild("Canvas_hien_dk" + LV_thisMap_bienthai).transform;
        Transform controll_map = GameObject.Find("controll_map").transform;
        for (int i = 0; i < this.ok_dk.Length; i++)
        {
            if (this.ok_dk[i])
            {
                ok_dk.transform.FindChild(so_dk_lv[i].ToString()).gameObject.SetActive(true);
                ok_dk.transform.FindChild(so_dk_lv[i].ToString()).gameObject.GetComponent<uiTextRun>().goilai_chaychu();
                ok_dk.transform.FindChild(so_dk_lv[i].ToString()).gameObject.GetComponent<Text>().color = new Color(1, 1, 1, 1);

                // Only met slots get a marker activated here; slot index 0 maps to HoanThanh_NV
                // child "1".
                Transform hoan_thanh = HoanThanh_NV.transform.FindChild((i + 1).ToString()).GetChild(0).transform;
                hoan_thanh.gameObject.SetActive(true);


                foreach (Transform chil99 in ok_dk.transform.FindChild(so_dk_lv[i].ToString()))
                {
                    // so_dk_lv values count from 1, so objective 2 uses bieutuong[1]; a value of 0
                    // or one past the array length throws IndexOutOfRangeException.
                    chil99.GetComponent<SpriteRenderer>().sprite = controll_map.gameObject.GetComponent<controll_selecl_map>().bieutuong[so_dk_lv[i] - 1];
                }


            }
            else
            {
                ok_dk.transform.FindChild(so_dk_lv[i].ToString()).gameObject.SetActive(true);
                ok_dk.transform.FindChild(so_dk_lv[i].ToString()).gameObject.GetComponent<uiTextRun>().goilai_chaychu();
                ok_dk.transform.FindChild(so_dk_lv[i].ToString()).gameObject.GetComponent<Text>().color = new Color(1, 1, 1, 1);

                foreach (Transform chil99 in ok_dk.transform.FindChild(so_dk_lv[i].ToString()))
                {
                    // Same lookup as the met branch, but from bieutuong_ko.
                    chil99.GetComponent<SpriteRenderer>().sprite = controll_map.gameObject.GetComponent<controll_selecl_map>().bieutuong_ko[so_dk_lv[i] - 1];
                }

            }
            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// Sets up the map from saved progress: opens stage buttons, loads ok_dk from this stage's
    /// latest saved record for the current game type, picks this button's sprite and then activates
    /// markers for met objectives.
    /// </summary>
    void hien_hoanthanh()
    {
        Transform tg = GameObject.Find("click_map_main").transform;
        foreach (Transform chil in tg)
        {
            int so = int.Parse(chil.name);
            if (SaveLoad.savedValue != null)
            {
                if (SaveLoad.savedValue.level < 8)
                {
                    // With level 0 on record, button 1 opens even when it is this button, unlike
                    // the rule below, which skips this button.
                    if (SaveLoad.savedValue.level == 0)
                    {
                        if (chil.name == "1")
                        {
                            chil.gameObject.GetComponent<Collider2D>().enabled = true;
                        }
                    }
                }
                if (SaveLoad.savedValue.level < 8)
                {
                    // With the_loai 0 and level_qua_map1 = 2, buttons 1 to 3 open, skipping this
                    // one; with savedValue null or level 8 or above, nothing opens.
                    if(controll_game.the_loai == 0)
                    {
                        if (so <= SaveLoad.savedValue.level_qua_map1 + 1)
                        {
                            if (chil.name != this.name)
                            {
                                chil.gameObject.GetComponent<Collider2D>().enabled = true;
                            }
                        }
                    }
                    if(controll_game.the_loai == 1)
                    {
                        if (so <= SaveLoad.savedValue.level_qua_map2 + 1)
                        {
                            if (chil.name != this.name)
                            {
                                chil.gameObject.GetComponent<Collider2D>().enabled = true;
                            }
                        }
                    }
                    if (controll_game.the_loai == 2)
                    {
                        if (so <= SaveLoad.savedValue.level_qua_map3 + 1)
                        {
                            if (chil.name != this.name)
                            {
                                chil.gameObject.GetComponent<Collider2D>().enabled = true;
                            }
                        }
                    }
                }
            }

        }
        if (SaveLoad.savedLevel.Count > 0)
        {
            if (SaveLoad.savedLevel != null)
            {
                // Takes the last matching record, so if a stage was saved more than once for a
                // game type, the latest entry in savedLevel wins; with no match, ok_dk and this
                // button's sprite keep their previous state.
                levelClass s = SaveLoad.savedLevel.Where(f => f != null).Where(dd => dd.level_map == LV_thisMap_bienthai).Where(c => c.type == controll_game.the_loai).ToList().LastOrDefault();

                // Requires a button named by LV_thisMap_bienthai under click_map_main.
                Transform so_map = GameObject.Find("click_map_main").transform.FindChild(LV_thisMap_bienthai.ToString()).transform;
                if (s != null)
                {
                    // Buttons other than 1 set their sprite only when a progress counter is above
                    // zero; button 1, in the branch below, skips that check.
                    if (this.name != "1")
                    {
                        for (int i = 0; i < this.ok_dk.Length; i++)
                        {
                            // The checks below read ok_dk[0] to ok_dk[3] while this loop is still
                            // filling it, so on early passes the later entries hold older values
                            // and only the last pass sees them all loaded; s.dk needs at least as
                            // many entries as ok_dk.
                            this.ok_dk[i] = s.dk[i] == 1 ? true : false;
                            if (SaveLoad.savedValue.level_qua_map1 > 0)
                            {
                                // When this counter equals the overall level, the button after
                                // that level is marked as next: level 3 with level_qua_map1 = 3
                                // gives button 4 an active first child and anh_lv[1], so that
                                // button must exist.
                                if (SaveLoad.savedValue.level_qua_map1 == SaveLoad.savedValue.level)
                                {
                                    GameObject tk = GameObject.Find("click_map_main").transform.FindChild((SaveLoad.savedValue.level + 1).ToString()).gameObject;
                                    tk.transform.GetChild(0).gameObject.SetActive(true);
                                    tk.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[1];
                                }
                                //neu chua hoan thanh bat cu man nao va hero chua chet
                                if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && !s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                                }
                                //neu chua hoan thanh bat cu man nao
                                //nhung qua man
                                if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                                }
                                // Some objectives met with hero_boss_die false leaves the sprite
                                // unchanged in this block.
                                if (ok_dk[0] || ok_dk[1] || ok_dk[2] || ok_dk[3])
                                {
                                    if (s.hero_boss_die)
                                    {
                                        so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[2];
                                    }
                                }
                                // Because it comes after the some-met check, all four met replaces
                                // anh_lv[2] with anh_lv[3].
                                if (ok_dk[0] && ok_dk[1] && ok_dk[2] && ok_dk[3] && s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[3];
                                }
                            }

                            // This block and the next run whatever the_loai is; their sprite
                            // choice matches the block above, while the next-stage mark uses each
                            // counter on its own.
                            if (SaveLoad.savedValue.level_qua_map2 > 0)
                            {
                                if (SaveLoad.savedValue.level_qua_map2 == SaveLoad.savedValue.level)
                                {
                                    GameObject tk = GameObject.Find("click_map_main").transform.FindChild((SaveLoad.savedValue.level + 1).ToString()).gameObject;
                                    tk.transform.GetChild(0).gameObject.SetActive(true);
                                    tk.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[1];
                                }
                                if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && !s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                                }
                                if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                                }

                                if (ok_dk[0] || ok_dk[1] || ok_dk[2] || ok_dk[3])
                                {
                                    if (s.hero_boss_die)
                                    {
                                        so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[2];
                                    }
                                }
                                if (ok_dk[0] && ok_dk[1] && ok_dk[2] && ok_dk[3] && s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[3];
                                }

                            }
                            if (SaveLoad.savedValue.level_qua_map3 > 0)
                            {
                                if (SaveLoad.savedValue.level_qua_map3 == SaveLoad.savedValue.level)
                                {
                                    GameObject tk = GameObject.Find("click_map_main").transform.FindChild((SaveLoad.savedValue.level + 1).ToString()).gameObject;
                                    tk.transform.GetChild(0).gameObject.SetActive(true);
                                    tk.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[1];
                                }
                                if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && !s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                                }
                                if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                                }

                                if (ok_dk[0] || ok_dk[1] || ok_dk[2] || ok_dk[3])
                                {
                                    if (s.hero_boss_die)
                                    {
                                        so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[2];
                                    }
                                }
                                if (ok_dk[0] && ok_dk[1] && ok_dk[2] && ok_dk[3] && s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[3];
                                }
                            }
                        }
                    }
                    if (this.name == "1")
                    {
                        for (int i = 0; i < this.ok_dk.Length; i++)
                        {
                            this.ok_dk[i] = s.dk[i] == 1 ? true : false;
                            // There is no above-zero check here, so with level 0 and
                            // level_qua_map1 = 0, button 1 itself gets the next-stage mark.
                            if (SaveLoad.savedValue.level_qua_map1 == SaveLoad.savedValue.level)
                            {
                                GameObject tk = GameObject.Find("click_map_main").transform.FindChild((SaveLoad.savedValue.level + 1).ToString()).gameObject;
                                tk.transform.GetChild(0).gameObject.SetActive(true);
                                tk.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[1];
                            }
                            if (SaveLoad.savedValue.level_qua_map2 == SaveLoad.savedValue.level)
                            {
                                GameObject tk = GameObject.Find("click_map_main").transform.FindChild((SaveLoad.savedValue.level + 1).ToString()).gameObject;
                                tk.transform.GetChild(0).gameObject.SetActive(true);
                                tk.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[1];
                            }
                            if (SaveLoad.savedValue.level_qua_map3 == SaveLoad.savedValue.level)
                            {
                                GameObject tk = GameObject.Find("click_map_main").transform.FindChild((SaveLoad.savedValue.level + 1).ToString()).gameObject;
                                tk.transform.GetChild(0).gameObject.SetActive(true);
                                tk.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[1];
                            }

                            if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && !s.hero_boss_die)
                            {
                                so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                            }
                            //neu chua hoan thanh bat cu man nao
                            //nhung qua man
                            if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && s.hero_boss_die)
                            {
                                so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                            }
                            if (ok_dk[0] || ok_dk[1] || ok_dk[2] || ok_dk[3])
                            {
                                if (s.hero_boss_die)
                                {
                                    so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[2];
                                }
                            }
                            if (ok_dk[0] && ok_dk[1] && ok_dk[2] && ok_dk[3] && s.hero_boss_die)
                            {
                                so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[3];
                            }
                        }
                    }
                }

            }
        }
        // Runs when savedLevel holds no record for the current game type.
        if (SaveLoad.savedLevel.Where(s => s.type == controll_game.the_loai).ToList().Count == 0)
        {
            Debug.Log(123);
            if (SaveLoad.savedLevel != null)
            {
                levelClass s = SaveLoad.savedLevel.SingleOrDefault(s0 => s0.type == controll_game.the_loai);
                if (s != null)
                {


                    for (int i = 0; i < this.ok_dk.Length; i++)
                    {
                        this.ok_dk[i] = s.dk[i] == 1 ? true : false;

                        Transform so_map = GameObject.Find("click_map_main").transform.FindChild(LV_thisMap_bienthai.ToString()).transform;

                        //neu chua hoan thanh bat cu man nao va hero chua chet
                        if (!ok_dk[0] && !ok_dk[1] && !ok_dk[2] && !ok_dk[3] && !s.hero_boss_die)
                        {
                            so_map.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[4];
                        }
                    }
                }
                else
                {
                    // With no record for this type, button 1 is marked as the stage to play next,
                    // with its first child active and sprite anh_lv[1].
                    for (int i = 0; i < this.ok_dk.Length; i++)
                    {
                        GameObject tk = GameObject.Find("click_map_main").transform.FindChild("1").gameObject;
                        tk.transform.GetChild(0).gameObject.SetActive(true);
                        tk.gameObject.GetComponent<SpriteRenderer>().sprite = anh_lv[1];
                    }
                }
            }
        }


        // Markers come from ok_dk as loaded above or, when no record was loaded, as it stood
        // before; markers for unmet objectives are not turned off here.
        for (int i = 0; i < this.ok_dk.Length; i++)
        {
            if (ok_dk[i])
            {
                
                Transform hoan_thanh = HoanThanh_NV.transform.FindChild((i + 1).ToString()).GetChild(0).transform;
                hoan_thanh.gameObject.SetActive(true);
            }
        }


    }
    /// <summary>
    /// Public counterpart of the unlock loop in lam_moi_dk_map using the same level rule, for callers
    /// outside this class.
    /// </summary>
    public void hoanthanh_new()
    {
        Transform tg = GameObject.Find("click_map_main").transform;
        foreach (Transform chil in tg)
        {
            int so = int.Parse(chil.name);
            if (SaveLoad.savedValue != null)
            {
                if (SaveLoad.savedValue.level < 8)
                {
                    // Unlike lan2_new in controll_selecl_map, this only enables colliders, never
                    // disables one, and leaves this button's own collider as it is.
                    if (so <= (controll_game.the_loai == 0 ? SaveLoad.savedValue.level_qua_map1 : controll_game.the_loai == 1 ? SaveLoad.savedValue.level_qua_map2 : SaveLoad.savedValue.level_qua_map3) + 1)
                    {
                        if (chil.name != this.name)
                        {
                            chil.gameObject.GetComponent<Collider2D>().enabled = true;
                        }
                    }
                }
            }
           
        }
    }

    /// <summary>
    /// False until the first tap on any button, which takes the slide-in path; true afterwards, so
    /// later taps refresh at once. Nothing in this class sets it back to false.
    /// </summary>
    public static bool check_click1;
    public static int kieuChoi;
}
