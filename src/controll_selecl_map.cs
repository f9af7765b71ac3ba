/*
 * Holds the met and unmet objective icons that controll_dk_map reads when listing a stage's
 * objectives. lan2_new re-evaluates every stage button's collider from the current game type's
 * saved progress, including the collider of the stage now open.
 */
using UnityEngine;

public class controll_selecl_map : MonoBehaviour
{
    public int check_dk;
    /// <summary>
    /// Icons for met objectives, indexed by objective number minus one.
    /// </summary>
    public Sprite[] bieutuong;
    /// <summary>
    /// Icons for unmet objectives, with the same indexing.
    /// </summary>
    public Sprite[] bieutuong_ko;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    void chon_icon()
    {
    }
    public void lan2_new()
    {
        Debug.Log(1232);
        Transform tg = GameObject.Find("click_map_main").transform;
        foreach (Transform chil in tg)
        {
            int so = int.Parse(chil.name);
            if (SaveLoad.savedValue != null)
            {
                if (SaveLoad.savedValue.level < 8)
                {
                    // Only the current game type's progress counts, as in controll_dk_map; every
                    // stage past it is closed.
                    if (controll_game.the_loai == 0 && so <= SaveLoad.savedValue.level_qua_map1 + 1)
                    {
                        chil.gameObject.GetComponent<Collider2D>().enabled = true;
                    }
                    else if (controll_game.the_loai == 1 && so <= SaveLoad.savedValue.level_qua_map2 + 1)
                    {
                        chil.gameObject.GetComponent<Collider2D>().enabled = true;
                    }
                    else if (controll_game.the_loai == 2 && so <= SaveLoad.savedValue.level_qua_map3 + 1)
                    {
                        chil.gameObject.GetComponent<Collider2D>().enabled = true;
                    }
                    else
                    {
                        // Stages beyond one past the current type's progress are closed; with
                        // savedValue null or level 8 or above, colliders are left as they are.
                        chil.gameObject.GetComponent<Collider2D>().enabled = false;
                    }
                }
            }

        }
    }
}
