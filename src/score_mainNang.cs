/*
 * Shows a static total, score_nang, as a seven-digit row of sprites with leading zeros. On Start
 * it loads the saved total in "main_nangcap" or socre_timdiem.score in "main1", then draws it.
 * addScore moves the total up or down in steps spread over frames and redraws after every step.
 * changeSprite turns the total into decimal digits and picks sprites from listSprite by digit, and
 * it writes a digit only when the ones digit is a valid index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class score_mainNang : MonoBehaviour {
    /// <summary>
    /// This static field is separate from score_mainMap.score_nang, even though the two have the
    /// same name.
    /// </summary>
    public static int score_nang;
    public Sprite[] listSprite;
    public GameObject num1, num2, num3, num4, num5, num6, num7;

    /// <summary>
    /// In scenes other than the two named below, the current static value is kept but still
    /// redrawn.
    /// </summary>
    public void Start()
    {
        if (SceneManager.GetActiveScene().name == "main_nangcap")
        {
            // The saved total is read directly here, so SaveLoad.savedValue must already be set
            // when this scene starts.
            score_nang = SaveLoad.savedValue.score_game;
        }
        if (SceneManager.GetActiveScene().name == "main1")
        {
            // In "main1" the row shows socre_timdiem.score instead of the saved total.
            score_nang = socre_timdiem.score;
        }
        changeSprite();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void addScore(int num)
    {
        StartCoroutine(addScore(num, 1));
    }
    /// <summary>
    /// Positive and negative amounts are applied the same way, in steps of |num|/60 (at least 1)
    /// with one step per frame; a zero num does nothing.
    /// </summary>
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
                val = (existNum - val > 0) ? val : existNum;
                existNum -= val;
                score_nang += val;
                changeSprite();
                yield return new WaitForEndOfFrame();
            }
        }
        else if (num < 0)
        {
            // A negative num uses its absolute value to size the step and then subtracts: -130
            // gives 65 frames of -2.
            int val = 1;
            if (Mathf.Abs(num) >= 60)
            {
                val = Mathf.Abs(num) / 60;
            }
            int existNum = Mathf.Abs(num);
            while (existNum > 0)
            {
                // The last step is cut to what remains, so exactly |num| is removed: -61 gives 61
                // frames of -1.
                val = (existNum - val > 0) ? val : existNum;
                existNum -= val;
                score_nang -= val;
                changeSprite();
                yield return new WaitForEndOfFrame();
            }
        }
    }
    public void changeSprite()
    {
        // All seven digits are first set to listSprite[0], so a smaller number shows leading zeros
        // and no digit from an earlier, longer value is left behind.
        num1.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num2.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num3.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num4.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num5.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num6.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num7.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        if (score_nang < 10)
        {
            int val = score_nang;
            // Only the ones digit is compared with the array length; if that check fails, the row
            // keeps the zeros just written.
            if (listSprite.Length > val)
            {
                num7.GetComponent<SpriteRenderer>().sprite = listSprite[val];
            }
        }
        else if (score_nang < 100)
        {
            int val2 = score_nang / 10;
            int val3 = score_nang % 10;
            if (listSprite.Length > val3)
            {
                num6.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
                num7.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
            }
        }
        else if (score_nang < 1000)
        {
            int val2 = score_nang / 100;
            int val3 = (score_nang % 100) / 10;
            int val4 = (score_nang % 100) % 10;
            if (listSprite.Length > (val4))
            {
                num5.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
                num6.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
                num7.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
            }
        }
        else if (score_nang < 10000)
        {
            // Example: 2508 gives 2, 5, 0 and 8 in num4 to num7, so the row reads 0002508.
            int val2 = score_nang / 1000;
            int val3 = (score_nang % 1000) / 100;
            int val4 = (score_nang % 1000) % 100 / 10;
            int val5 = (score_nang % 1000) % 100 % 10;
            if (listSprite.Length > val5)
            {
                num4.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
                num5.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
                num6.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
                num7.GetComponent<SpriteRenderer>().sprite = listSprite[val5];
            }
        }
        else if (score_nang < 100000)
        {
            int val2 = score_nang / 10000;
            int val3 = (score_nang % 10000) / 1000;
            int val4 = (score_nang % 10000) % 1000 / 100;
            int val5 = (score_nang % 10000) % 1000 % 100 / 10;
            int val6 = (score_nang % 10000) % 1000 % 100 % 10;
            if (listSprite.Length > val6)
            {
                num3.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
                num4.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
                num5.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
                num6.GetComponent<SpriteRenderer>().sprite = listSprite[val5];
                num7.GetComponent<SpriteRenderer>().sprite = listSprite[val6];
            }
        }
        else if (score_nang < 1000000)
        {
            int val2 = score_nang / 100000;
            int val3 = (score_nang % 100000) / 10000;
            int val4 = (score_nang % 100000) % 10000 / 1000;
            int val5 = (score_nang % 100000) % 10000 % 1000 / 100;
            int val6 = (score_nang % 100000) % 10000 % 1000 % 100 / 10;
            int val7 = (score_nang % 100000) % 10000 % 1000 % 100 % 10;
            if (listSprite.Length > val7)
            {
                num2.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
                num3.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
                num4.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
                num5.GetComponent<SpriteRenderer>().sprite = listSprite[val5];
                num6.GetComponent<SpriteRenderer>().sprite = listSprite[val6];
                num7.GetComponent<SpriteRenderer>().sprite = listSprite[val7];
            }
        }
        else if (score_nang < 10000000)
        {
            // Seven digits is the widest case; 10,000,000 or more matches no branch, and the row
            // stays all zeros.
            int val2 = score_nang / 1000000;
            int val3 = (score_nang % 1000000) / 100000;
            int val4 = (score_nang % 1000000) % 100000 / 10000;
            int val5 = (score_nang % 1000000) % 100000 % 10000 / 1000;
            int val6 = (score_nang % 1000000) % 100000 % 10000 % 1000 / 100;
            int val7 = (score_nang % 1000000) % 100000 % 10000 % 1000 % 100 / 10;
            int val8 = (score_nang % 1000000) % 100000 % 10000 % 1000 % 100 % 10;
            if (listSprite.Length > val8)
            {
                num1.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
                num2.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
                num3.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
                num4.GetComponent<SpriteRenderer>().sprite = listSprite[val5];
                num5.GetComponent<SpriteRenderer>().sprite = listSprite[val6];
                num6.GetComponent<SpriteRenderer>().sprite = listSprite[val7];
                num7.GetComponent<SpriteRenderer>().sprite = listSprite[val8];
            }
        }
    }
}
