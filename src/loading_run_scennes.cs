/*
 * Loads a scene by build index in the background and, each frame until it is done, turns its
 * progress into a percentage that sets a static counter on time_loading_run and the width of a
 * loading icon. loadScene is a coroutine and must be run with StartCoroutine; it starts a load
 * only when the active scene is main1, main_demo or main_map.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading_run_scennes : MonoBehaviour
{
    public GameObject loadSlider;
    public GameObject icon;
    public GameObject time_l;
    public string[] sceneLoad;
    float value = 0;
    private AsyncOperation async;
    // Use this for initialization
    void Start()
    {
        icon.transform.position = loadSlider.transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public IEnumerator loadScene(int num)
    {
        if (SceneManager.GetActiveScene().name == "main1")
        {
            async = Application.LoadLevelAsync(num);
        }
		if (SceneManager.GetActiveScene().name == "main_demo")
        {
            async = Application.LoadLevelAsync(num);
        }
        if (SceneManager.GetActiveScene().name == "main_map")
        {
            async = Application.LoadLevelAsync(num);
        }
        while (!async.isDone)
        {
            // AsyncOperation.progress runs 0 to 1, so phan_tram is a percentage; e.g. progress 0.45
            // gives 45 and an icon x-scale of 27.
            float phan_tram = (async.progress*100f);
            // Set before changeSprite so that call reads this frame's percentage.
            time_loading_run.time_life_loading = (int)phan_tram;
            time_l.gameObject.GetComponent<time_loading_run>().changeSprite();
            icon.transform.localScale = new Vector3(0.6f * phan_tram, 1.3f, 1f);
            yield return null;
        }
    }
}
