/*
 * Works out, on Start, what percentage maybay_die is of maybay_sinh, read from controll_game in
 * "main1" or from controll_game_demo in "main_demo". It then counts a static score up to that
 * percentage over several frames and draws it as up to three digit sprites. In "main1" a result of
 * exactly 100 sets the static check_tb_destroyed flag. The counting coroutine and changeSprite
 * work the same way as in the other score counters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class score_destroyed : MonoBehaviour {
    public static int score;
    public Sprite[] listSprite;
    public GameObject num1, num2, num3;
    public static bool check_tb_destroyed;
    // Use this for initialization
    void Start () {
        // The static score outlives scene loads, so it is zeroed before each count.
        score = 0;
        if (SceneManager.GetActiveScene().name == "main1")
        {
            Debug.Log(controll_game.maybay_die + "__overdie__");
            Debug.Log(controll_game.maybay_sinh + "__oversinh__");
            float v = (float)controll_game.maybay_die / (float)controll_game.maybay_sinh * 100f;
            // The cast truncates: 7 of 9 gives 77.77…, which is counted and shown as 77.
            int num = (int)v;
            // Only a full ratio sets the flag, and nothing here sets it back to false.
            if (num == 100)
            {
                check_tb_destroyed = true;
            }
            addScore(num);
        }
        if (SceneManager.GetActiveScene().name == "main_demo")
        {
            Debug.Log(controll_game_demo.maybay_die + "__overdie__");
            Debug.Log(controll_game_demo.maybay_sinh + "__oversinh__");
            float v = (float)controll_game_demo.maybay_die / (float)controll_game_demo.maybay_sinh * 100f;
            int num = (int)v;
            addScore(num);
        }
    }
	
	// Update is called once per frame
	void Update () {
        
    }
    public void addScore(int num) {
        StartCoroutine(addScore(num, 1));
    }
    /// <summary>
    /// The step is num/60 (at least 1): 100 gives step 1 over 100 frames, and 130 gives 65 frames
    /// of 2; zero or a negative num adds nothing.
    /// </summary>
    IEnumerator addScore(int num, int seconds) {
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
                val = (existNum - val > 0) ? val : existNum;
                existNum -= val;
                score += val;
                changeSprite();
                yield return new WaitForEndOfFrame();
            }
        }
    }
    /// <summary>
    /// Digits are placed from the right, with num3 as the ones digit; a score of 1000 or more
    /// leaves the sprites as they were.
    /// </summary>
    public void changeSprite() {
        if (score < 10)
        {
            int val = score;
            num3.GetComponent<SpriteRenderer>().sprite = listSprite[val];
        }
        else if (score < 100)
        {
            int val2 = score / 10;
            int val3 = score % 10;
            num2.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num3.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
        }
        else if (score < 1000)
        {
            int val2 = score / 100;
            int val3 = (score % 100) / 10;
            int val4 = (score % 100) % 10;
            num1.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num2.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
            num3.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
        }
    }
}
