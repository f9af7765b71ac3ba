/*
 * Counts a static score up from zero to loading.cuusos_ok over several frames in the "main1" and
 * "main_demo" scenes, and draws it as two digit sprites. In "main1" it also sets the static
 * check_tb_cuuSos flag when that target equals score_sos_co.score. addScore starts a coroutine
 * that adds the amount in steps, one step per frame, and redraws through changeSprite after each
 * step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class score_SOSRescued : MonoBehaviour {
    public static int score;
    public Sprite[] listSprite;
    public GameObject num1, num2;
    public static bool check_tb_cuuSos;
    // Use this for initialization
    void Start () {
        // The field is static, so it keeps its value across scene loads; resetting it here makes
        // each count start from zero.
        score = 0;
        if (SceneManager.GetActiveScene().name == "main1")
        {
            Debug.Log(loading.cuusos_ok + "sos_ok");
            if (loading.cuusos_ok == score_sos_co.score)
            {
                check_tb_cuuSos = true;
            }
            addScore(loading.cuusos_ok);
        }
        if (SceneManager.GetActiveScene().name == "main_demo")
        {
            addScore(loading.cuusos_ok);
        }
    }

    // Update is called once per frame
    void Update () {
        
	}
    public void addScore(int num)
    {
        StartCoroutine(addScore(num, 1));
    }
    IEnumerator addScore(int num, int seconds)
    {
        if (num > 0)
        {
            int val = 1;
            if (num >= 60)
            {
                val = num / 60;
            }
            int existNum = num;
            while (existNum > 0)
            {
                // The step is num/60 (at least 1), and the last step is cut to what is left: num
                // 125 gives steps of 2 for 62 frames, then a final 1.
                val = (existNum - val > 0) ? val : existNum;
                existNum -= val;
                score += val;
                changeSprite();
                yield return new WaitForEndOfFrame();
            }
        }
    }
    /// <summary>
    /// Below 10 only num2 changes; from 10 to 99 both digits are set; 100 or more leaves the
    /// sprites as they were.
    /// </summary>
    public void changeSprite()
    {
        if (score < 10)
        {
            int val = score;
            num2.GetComponent<SpriteRenderer>().sprite = listSprite[val];
        }
        else if (score < 100)
        {
            int val2 = score / 10;
            int val3 = score % 10;
            num1.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num2.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
        }
    }
}
