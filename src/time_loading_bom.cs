/*
 * Once per second, while the game is not paused and the game_over panel is hidden, counts down the
 * shared static time_bom and draws it as two digit sprites. When the count reaches 0, it sets
 * controll_dich.time_bom_boss, re-enables and fully brightens the click_sieubom button, and
 * shrinks the time_bom_run clock to zero scale. That block runs again on every later tick while
 * the count stays at 0.
 */
using UnityEngine;

public class time_loading_bom : MonoBehaviour
{
    public static int time_bom;

    public bool stoptime;
    public Sprite[] newSprite;


    public GameObject num1;
    public GameObject num2;


    void Start()
    {
        // First tick immediately, then one every 1 s.
        InvokeRepeating("countTime", 0, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }


    void countTime()
    {
        if (!click_main.check_stop)
        {
            GameObject game_over = GameObject.Find("game_over_main").transform.FindChild("game_over").gameObject;
            if (!game_over.activeSelf)
            {
                if (time_bom > 0)
                {
                    time_bom--;
                    changeSprite();
                }
                // Also true on the same tick the decrement above reaches 0, so unlocking happens
                // without waiting another second.
                if (time_bom == 0)
                {
                    controll_dich.time_bom_boss = true;
                    time_bom = 0;
                    changeSprite();
                    GameObject btnChangebom = GameObject.Find("click_sieubom");
                    btnChangebom.gameObject.GetComponent<Collider2D>().enabled = true;
                    btnChangebom.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                    GameObject clockLoad = GameObject.Find("time_bom_run");
                    clockLoad.transform.localScale = new Vector3(0, 0, 0);

                }
            }
        }
    }



    public void changeSprite()
    {
        // newSprite is indexed by digit value. 7 shows sprite 0 then sprite 7, and 47 shows 4 then
        // 7; a value of 100 or more leaves the sprites unchanged.
        if (time_bom <= 0)
        {
            time_bom = 0;

        }
        else if (time_bom < 10)
        {
            int num11 = time_bom;
            num1.GetComponent<SpriteRenderer>().sprite = newSprite[0];
            num2.GetComponent<SpriteRenderer>().sprite = newSprite[num11];
        }
        else if (time_bom < 100)
        {
            int num11 = time_bom / 10;
            int num22 = time_bom % 10;
            num1.GetComponent<SpriteRenderer>().sprite = newSprite[num11];
            num2.GetComponent<SpriteRenderer>().sprite = newSprite[num22];
        }

    }
}
