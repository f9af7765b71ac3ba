/*
 * Shows a saved running total as a seven-digit row of sprites with leading zeros. On Start it
 * copies SaveLoad.savedValue.score_game into the static score_nang and draws it. addScore raises
 * the total in steps spread over frames and redraws after every step, so the row counts up
 * visibly. changeSprite turns the value into decimal digits and picks one sprite per digit from
 * listSprite, so index n must hold the image for digit n.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class score_mainMap : MonoBehaviour {
    /// <summary>
    /// The field is static, so other code can read or change it and it keeps its value across scene
    /// loads.
    /// </summary>
    public static int score_nang;
    public Sprite[] listSprite;
    public GameObject num1, num2, num3, num4, num5, num6, num7;

    void Start()
    {
        // With no saved data, the total keeps whatever static value it had, and the sprites are
        // not redrawn.
        if (SaveLoad.savedValue != null)
        {
            score_nang = SaveLoad.savedValue.score_game;
            changeSprite();
        }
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
    /// Adds num in steps of num/60 (at least 1), one step per frame, and redraws each time; zero or
    /// a negative num does nothing. Example: 600 gives 60 frames of +10.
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
                // The last step is cut to what remains, so the total added equals num exactly: 125
                // gives 62 steps of 2 and then a 1.
                val = (existNum - val > 0) ? val : existNum;
                existNum -= val;
                score_nang += val;
                changeSprite();
                yield return new WaitForEndOfFrame();
            }
        }
    }
    public void changeSprite()
    {
        // All seven digits are first set to listSprite[0], so a shorter number shows leading zeros
        // and no digit is left over from a longer earlier value.
        num1.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num2.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num3.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num4.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num5.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num6.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        num7.GetComponent<SpriteRenderer>().sprite = listSprite[0];
        // Each branch splits the total into decimal digits and writes them right-aligned, with
        // num7 as the ones digit. The total must not be negative, and listSprite needs an entry
        // for every digit that appears.
        if (score_nang < 10)
        {
            num7.GetComponent<SpriteRenderer>().sprite = listSprite[score_nang];
        }
        else if (score_nang < 100)
        {
            int val2 = score_nang / 10;
            int val3 = score_nang % 10;
            num6.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num7.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
        }
        else if (score_nang < 1000)
        {
            int val2 = score_nang / 100;
            int val3 = (score_nang % 100) / 10;
            int val4 = (score_nang % 100) % 10;
            num5.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num6.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
            num7.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
        }
        else if (score_nang < 10000)
        {
            // Example: 4073 gives 4, 0, 7 and 3 in num4 to num7, so the row reads 0004073.
            int val2 = score_nang / 1000;
            int val3 = (score_nang % 1000) / 100;
            int val4 = (score_nang % 1000) % 100 / 10;
            int val5 = (score_nang % 1000) % 100 % 10;
            num4.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num5.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
            num6.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
            num7.GetComponent<SpriteRenderer>().sprite = listSprite[val5];
        }
        else if (score_nang < 100000)
        {
            int val2 = score_nang / 10000;
            int val3 = (score_nang % 10000) / 1000;
            int val4 = (score_nang % 10000) % 1000 / 100;
            int val5 = (score_nang % 10000) % 1000 % 100 / 10;
            int val6 = (score_nang % 10000) % 1000 % 100 % 10;
            num3.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num4.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
            num5.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
            num6.GetComponent<SpriteRenderer>().sprite = listSprite[val5];
            num7.GetComponent<SpriteRenderer>().sprite = listSprite[val6];
        }
        else if (score_nang < 1000000)
        {
            int val2 = score_nang / 100000;
            int val3 = (score_nang % 100000) / 10000;
            int val4 = (score_nang % 100000) % 10000 / 1000;
            int val5 = (score_nang % 100000) % 10000 % 1000 / 100;
            int val6 = (score_nang % 100000) % 10000 % 1000 % 100 / 10;
            int val7 = (score_nang % 100000) % 10000 % 1000 % 100 % 10;
            num2.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num3.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
            num4.GetComponent<SpriteRenderer>().sprite = listSprite[val4];
            num5.GetComponent<SpriteRenderer>().sprite = listSprite[val5];
            num6.GetComponent<SpriteRenderer>().sprite = listSprite[val6];
            num7.GetComponent<SpriteRenderer>().sprite = listSprite[val7];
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
