using UnityEngine;

/// <summary>
/// Holds the done and not-done objective icons, indexed by objective number minus one.
/// </summary>
public class controll_selecl_map : MonoBehaviour
{
    public int check_dk;
    public Sprite[] bieutuong;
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
                if (SaveLoad.savedValue.level < 7)
                {
                    // The else binds only to the third check, so a stage opened by map1 or map2
                    // progress is closed again unless map3 progress also reaches it.
                    if (so <= SaveLoad.savedValue.level_qua_map1 + 1)
                    {
                        chil.gameObject.GetComponent<Collider2D>().enabled = true;
                    }
                    if (so <= SaveLoad.savedValue.level_qua_map2 + 1)
                    {
                        chil.gameObject.GetComponent<Collider2D>().enabled = true;
                    }
                    if (so <= SaveLoad.savedValue.level_qua_map3 + 1)
                    {
                        chil.gameObject.GetComponent<Collider2D>().enabled = true;
                    }
                    else
                    {
                        chil.gameObject.GetComponent<Collider2D>().enabled = false;
                    }
                }
            }

        }
    }
}
