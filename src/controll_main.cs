/*
 * Sets up menu-scene audio when a scene starts. In select_dokho, main, main_map and main_nangcap
 * it either lets the object named sound_controll_1 replace the one named sound_controll, when
 * check_sound_map is set, or puts the menu music clip on the nhacnen source and starts it. main1
 * does the swap only when check_sound_main1 is also set. One second later a per-scene voice prompt
 * plays, but only while btnSound.sound_pau is false and that source is silent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controll_main : MonoBehaviour {
    public static bool check_sound_map;
    public static bool check_sound_main1;
	// Use this for initialization
	void Start () {
        if (SceneManager.GetActiveScene().name == "select_dokho" || SceneManager.GetActiveScene().name == "main"
            || SceneManager.GetActiveScene().name == "main_map" || SceneManager.GetActiveScene().name == "main_nangcap")
        {
            if (check_sound_map == true)
            {
                // The old object is destroyed and the other one takes over its name, so later
                // lookups by the name sound_controll reach the remaining object.
                Transform trans1 = GameObject.Find("sound_controll").transform;
                Destroy(trans1.gameObject);

                Transform trans = GameObject.Find("sound_controll_1").transform;
                trans.name = "sound_controll";
            }
            if (check_sound_map == false)
            {
                Transform nhac_menu = GameObject.Find("sound_MainmenuBGM").transform;
                Transform nhacnen = GameObject.Find("nhacnen").transform;
                // The menu clip is put onto nhacnen. The volume reset to 1 and Play happen only
                // when nhacnen is not playing, so Play is not called on a running source.
                nhacnen.gameObject.GetComponent<AudioSource>().clip = nhac_menu.gameObject.GetComponent<AudioSource>().clip;
                if (!nhacnen.gameObject.GetComponent<AudioSource>().isPlaying)
                {
                    nhacnen.GetComponent<AudioSource>().volume = 1;
                    nhacnen.gameObject.GetComponent<AudioSource>().Play();
                }

            }
        }

        if (SceneManager.GetActiveScene().name == "main1")
        {
            if(check_sound_map == true && check_sound_main1 == true){
                Transform trans1 = GameObject.Find("sound_controll").transform;
                Destroy(trans1.gameObject);

                Transform trans = GameObject.Find("sound_controll_1").transform;
                trans.name = "sound_controll";
            }
        }
        

        if (SceneManager.GetActiveScene().name == "select_dokho"){
            // The prompt is delayed one second by Invoke, which calls by method name, so renaming
            // sound_dokho, sound_nangcap or sound_map breaks it silently.
            Invoke("sound_dokho",1);
        }
        if (SceneManager.GetActiveScene().name == "main_nangcap")
        {
            Invoke("sound_nangcap", 1);
        }
        if (SceneManager.GetActiveScene().name == "main_map")
        {
            Invoke("sound_map", 1);
        }
    }
    void Update()
    {
    }
    /// <summary>
    /// Each prompt method looks up its source by exact object name, including the space.
    /// GameObject.Find only finds an active object, so that object must be active in the scene when
    /// the delayed call fires.
    /// </summary>
    void sound_dokho(){
        Transform obj = GameObject.Find("sound_Select Difficult").transform;
        if (btnSound.sound_pau == false)
        {
            if (!obj.gameObject.GetComponent<AudioSource>().isPlaying)
            {
                obj.GetComponent<AudioSource>().volume = 1;
                obj.gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }
    void sound_nangcap()
    {
        Transform obj = GameObject.Find("sound_upgrade").transform;
        if (btnSound.sound_pau == false)
        {
            if (!obj.gameObject.GetComponent<AudioSource>().isPlaying)
            {
                obj.GetComponent<AudioSource>().volume = 1;
                obj.gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }
    void sound_map()
    {
        Transform obj = GameObject.Find("sound_Select Stage").transform;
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
