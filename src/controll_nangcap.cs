/*
 * Drives the upgrade screen in the main_nangcap and main1 scenes. On Start it switches on the bar
 * segments that match each upgrade level held in script_char and gives each upgrade button its
 * matching solan value. Three seconds after Awake it compares socre_timdiem.score with the
 * cheapest button's dk_update and plays a not-enough-coins line if even that one is unaffordable.
 * The public methods play the max-one and max-all lines a second after being called. In main1,
 * Start also swaps the nhacnen source for the menu music.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controll_nangcap : MonoBehaviour {

	/// <summary>
	/// Invoke calls check_tien by name three seconds later, well after Start has filled in the
	/// bars.
	/// </summary>
	void Awake () {
        Invoke("check_tien", 3);
    }
	void check_tien () {
        
        Scene scene = SceneManager.GetActiveScene();
        if(scene.name == "main_nangcap"){
            int gia_re_nhat = 0;
            Transform click_re_nhat = null;
            Transform click_nangcap = GameObject.Find("click").transform;
            foreach (Transform item in click_nangcap)
            {
                // A gia_re_nhat of 0 means nothing has been chosen yet, so a child whose dk_update
                // is 0 is replaced by the next child: costs 0, 50, 30 end with 30 chosen. Ties
                // keep the earlier child because the test is strictly greater.
                if(gia_re_nhat == 0){
                    gia_re_nhat = item.gameObject.GetComponent<click_nangcap>().dk_update;
                    click_re_nhat = item;
                }
                else if(gia_re_nhat > item.gameObject.GetComponent<click_nangcap>().dk_update){
                    gia_re_nhat = item.gameObject.GetComponent<click_nangcap>().dk_update;
                    click_re_nhat = item;
                }
            }
            // With no child buttons click_re_nhat stays null and this throws.
            if(socre_timdiem.score < click_re_nhat.gameObject.GetComponent<click_nangcap>().dk_update){
                nocoin();
            }
        }
        Scene scene1 = SceneManager.GetActiveScene();
        if (scene1.name == "main1")
        {
            int gia_re_nhat = 0;
            Transform click_re_nhat = null;
            // In main1 the buttons sit three levels down at NANGCAP_MAIN1, char_main_nc, click;
            // the search below is the same as the one above.
            Transform click_nangcap = GameObject.Find("NANGCAP_MAIN1").transform.FindChild("char_main_nc").FindChild("click").transform;
            foreach (Transform item in click_nangcap)
            {
                if (gia_re_nhat == 0)
                {
                    gia_re_nhat = item.gameObject.GetComponent<click_nangcap>().dk_update;
                    click_re_nhat = item;
                }
                else if (gia_re_nhat > item.gameObject.GetComponent<click_nangcap>().dk_update)
                {
                    gia_re_nhat = item.gameObject.GetComponent<click_nangcap>().dk_update;
                    click_re_nhat = item;
                }
            }
            // An equal score counts as enough: a score of 100 against a cheapest cost of 100 plays
            // nothing.
            if (socre_timdiem.score < click_re_nhat.gameObject.GetComponent<click_nangcap>().dk_update)
            {
                nocoin();
            }
        }
    }
    /// <summary>
    /// In main1 the menu music starts unless sound is paused or it is already playing. nhacnen is
    /// muted and paused rather than stopped, which keeps its playback position.
    /// </summary>
    void Start () {
        if(SceneManager.GetActiveScene().name == "main1"){
            Transform obj = GameObject.Find("sound_MainmenuBGM").transform;
            if (btnSound.sound_pau == false)
            {
                if (!obj.gameObject.GetComponent<AudioSource>().isPlaying)
                {
                    obj.GetComponent<AudioSource>().volume = 1;
                    obj.gameObject.GetComponent<AudioSource>().Play();
                }
            }
            Transform obj1 = GameObject.Find("nhacnen").transform;
            obj1.GetComponent<AudioSource>().volume = 0;
            obj1.gameObject.GetComponent<AudioSource>().Pause();
        }
        
        // Runs in every scene that has this component, and needs an active object named
        // nangcap_main.
        nangcap_loading();
    }
    void Update () {
        
    }
    /// <summary>
    /// Each child of nangcap_main named after an upgrade gets one block. Level k becomes a start
    /// index of 6 - k, and the child groups named from 6 down to that index have all their own
    /// children switched on. The matching click button's solan is then set to that same index.
    /// Children with other names are ignored, and groups are only ever switched on here, never off.
    /// </summary>
    void nangcap_loading(){
        Transform nang_cap = GameObject.Find("nangcap_main").transform;
        foreach (Transform item in nang_cap.transform)
        {
            if(item.name == "HP"){
                // HP counts in steps of 50 with integer division. HP 150 gives 3 and a start index
                // of 3, so groups 6, 5, 4 and 3 are turned on; HP 140 gives 2 and an index of 4.
                int HP_loading = 6 - ((int)script_char.bien_nangcap_HP / 50);
                Transform loading_Hp = GameObject.Find("nangcap_main").transform.FindChild("HP").transform;
                // Level 0 still lights group 6. A level above six steps gives a negative index,
                // and any group name not found is skipped by the null check.
                for (int i = 6; i >= HP_loading; i--)
                {
                    Transform i_1 = loading_Hp.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_nc = GameObject.Find("click_nangcap_HP_char").transform;
                // solan receives the start index, not the level: HP 150 gives a solan of 3.
                click_nc.gameObject.GetComponent<click_nangcap>().solan = HP_loading;
            }

            if (item.name == "Dan")
            {
                // Dan, dancanh, laze, suchut and tenlua use their level directly: a Dan level of 2
                // gives an index of 4.
                int dan_loading = 6 - script_char.bien_nangcap_danchinh;
                Transform loading_dan = GameObject.Find("nangcap_main").transform.FindChild("Dan").transform;
                for (int i = 6; i >= dan_loading; i--)
                {
                    Transform i_1 = loading_dan.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_dan = GameObject.Find("click_nangcap_dan").transform;
                click_dan.gameObject.GetComponent<click_nangcap>().solan = dan_loading;
            }

            if (item.name == "dancanh")
            {
                int dancanh_loading = 6 - script_char.bien_nangcap_dancanh;
                Transform loading_dancanh = GameObject.Find("nangcap_main").transform.FindChild("dancanh").transform;
                for (int i = 6; i >= dancanh_loading; i--)
                {
                    Transform i_1 = loading_dancanh.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_dancanh = GameObject.Find("click_nangcap_dancanh").transform;
                click_dancanh.gameObject.GetComponent<click_nangcap>().solan = dancanh_loading;
            }

            if (item.name == "khien")
            {
                // khien counts in steps of 4: khien 12 gives 3 and an index of 3.
                int khien_loading = 6 - ((int)script_char.bien_nangcap_khien / 4);
                Transform loading_khien = GameObject.Find("nangcap_main").transform.FindChild("khien").transform;
                for (int i = 6; i >= khien_loading; i--)
                {
                    Transform i_1 = loading_khien.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_khien = GameObject.Find("click_nangcap_khien_nangluong").transform;
                click_khien.gameObject.GetComponent<click_nangcap>().solan = khien_loading;
            }

            if (item.name == "laze")
            {
                int laze_loading = 6 - script_char.bien_nangcap_laze;
                Transform loading_laze = GameObject.Find("nangcap_main").transform.FindChild("laze").transform;
                for (int i = 6; i >= laze_loading; i--)
                {
                    Transform i_1 = loading_laze.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_laze = GameObject.Find("click_nangcap_laze").transform;
                click_laze.gameObject.GetComponent<click_nangcap>().solan = laze_loading;
            }

            if (item.name == "suchut")
            {
                int suchut_loading = 6 - script_char.bien_nangcap_bankinh;
                Transform loading_suchut = GameObject.Find("nangcap_main").transform.FindChild("suchut").transform;
                for (int i = 6; i >= suchut_loading; i--)
                {
                    Transform i_1 = loading_suchut.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_suchut = GameObject.Find("click_nangcap_suchut_item").transform;
                click_suchut.gameObject.GetComponent<click_nangcap>().solan = suchut_loading;
            }

            if (item.name == "tenlua")
            {
                int tenlua_loading = 6 - script_char.bien_nangcap_tenlua;
                Transform loading_tenlua = GameObject.Find("nangcap_main").transform.FindChild("tenlua").transform;
                for (int i = 6; i >= tenlua_loading; i--)
                {
                    Transform i_1 = loading_tenlua.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_tenlua = GameObject.Find("click_nangcap_tenlua").transform;
                click_tenlua.gameObject.GetComponent<click_nangcap>().solan = tenlua_loading;
            }

            if (item.name == "sieubom")
            {
                // sieubom counts in steps of 10: sieubom 25 gives 2 and an index of 4.
                int sieubom_loading = 6 - ((int)script_char.bien_nangcap_sieubom / 10);
                Transform loading_laze = GameObject.Find("nangcap_main").transform.FindChild("sieubom").transform;
                for (int i = 6; i >= sieubom_loading; i--)
                {
                    Transform i_1 = loading_laze.transform.FindChild(i.ToString());
                    if (i_1 != null)
                    {
                        foreach (Transform child in i_1.transform)
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                }
                Transform click_sieubom = GameObject.Find("click_nangcap_sieu_bom").transform;
                click_sieubom.gameObject.GetComponent<click_nangcap>().solan = sieubom_loading;
            }
        }
    }
    /// <summary>
    /// nocoin, maxone and maxall each play the AudioSource on a dialogue object found by exact
    /// name. They play only while btnSound.sound_pau is false and that source is silent, and each
    /// lookup needs the object to be active.
    /// </summary>
    void nocoin()
    {
        Transform obj = GameObject.Find("dialogue_tb khong du tien de Upgrade bat cu thu gi").transform;
        if (btnSound.sound_pau == false)
        {
            if (!obj.gameObject.GetComponent<AudioSource>().isPlaying)
            {
                obj.GetComponent<AudioSource>().volume = 1;
                obj.gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }
    /// <summary>
    /// These public entry points delay their line by one second through Invoke, which names maxone
    /// and maxall as strings.
    /// </summary>
    public void sound_maxOne()
    {
        Invoke("maxone", 1);
    }
    void maxone()
    {
        Transform obj = GameObject.Find("dialogue_nangcap_max1").transform;
        if (btnSound.sound_pau == false)
        {
            if (!obj.gameObject.GetComponent<AudioSource>().isPlaying)
            {
                obj.GetComponent<AudioSource>().volume = 1;
                obj.gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }
    public void sound_MaxAll()
    {
        Invoke("maxall", 1);
    }
    void maxall()
    { 
        Transform obj = GameObject.Find("dialogue_nangcap_maxall").transform;
        if (btnSound.sound_pau == false)
        {
            if (!obj.gameObject.GetComponent<AudioSource>().isPlaying)
            {
                obj.GetComponent<AudioSource>().volume = 1;
                obj.gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }

}
