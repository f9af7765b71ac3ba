/*
 * On Start, sets the static score from the number of SOS spawns, read from time_game in "main1" or
 * from controll_game_demo in "main_demo". In "main1" it also sets score_xuathien from
 * controll_game.lever_game. The two digit sprites show score_xuathien, while score is read
 * elsewhere, for example by score_SOSRescued.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class score_sos_co : MonoBehaviour {
    public static int score;
    public static int score_xuathien;
    public Sprite[] listSprite;
    public GameObject num1, num2;
    // Use this for initialization
    void Start()
    {
        // Zeroed first because the field is static; a level outside 1 to 5 keeps 0.
        score_xuathien = 0;
        Debug.Log(time_game.solan_sinhsos + "sos_sinh_num");
        if (SceneManager.GetActiveScene().name == "main1")
        {
            score = time_game.solan_sinhsos;
            if (controll_game.lever_game == 1)
            {
                score_xuathien = 10;
            }
            else if (controll_game.lever_game == 2)
            {
                score_xuathien = 11;
            }
            else if (controll_game.lever_game == 3)
            {
                score_xuathien = 11;
            }
            else if (controll_game.lever_game == 4)
            {
                score_xuathien = 11;
            }
            else if (controll_game.lever_game == 5)
            {
                score_xuathien = 16;
            }
            changeSprite();
        }
        if (SceneManager.GetActiveScene().name == "main_demo")
        {
            // In "main_demo" score_xuathien stays 0, so the sprites show 0 there.
            score = controll_game_demo.sos_sinh_num;
            changeSprite();
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Draws score_xuathien, not score. For example, 16 puts digit 1 in num1 and digit 6 in num2; a
    /// value of 100 or more leaves the sprites unchanged.
    /// </summary>
    public void changeSprite()
    {
        if (score_xuathien < 10)
        {
            int val = score_xuathien;
            num2.GetComponent<SpriteRenderer>().sprite = listSprite[val];
        }
        else if (score_xuathien < 100)
        {
            int val2 = score_xuathien / 10;
            int val3 = score_xuathien % 10;
            num1.GetComponent<SpriteRenderer>().sprite = listSprite[val2];
            num2.GetComponent<SpriteRenderer>().sprite = listSprite[val3];
        }
    }
}
