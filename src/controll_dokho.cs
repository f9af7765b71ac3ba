/*
 * Unlocks difficulty buttons from the saved progress. It picks one record from SaveLoad.savedLevel
 * and, depending on its type and level_map, opens NUT_DOKHO1, NUT_DOKHO2 and NUT_DOKHO3. A button
 * is opened by enabling its Collider2D and turning its children's sprites opaque white. Start runs
 * this once when the scene starts, and check_mokhoa runs the same rules on demand. Neither one
 * ever locks a button again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controll_dokho : MonoBehaviour
{

    void Start()
    {
        // Restores normal game speed so time-scaled timers and animations in this scene run.
        Time.timeScale = 1;

        if (SaveLoad.savedLevel.Count > 0)
        {
            // The second OrderByDescending re-sorts the whole list by level_map. LINQ ordering is
            // stable, so ties keep the type order. For example, with records (type 2, level 3) and
            // (type 0, level 5), the pick is type 0, level 5.
            levelClass max = SaveLoad.savedLevel.OrderByDescending(s => s.type).OrderByDescending(s => s.level_map).First();

            // Type 0 at level 5 opens buttons 1 and 2. Type 0 below level 5 opens only button 1.
            if (max.type == 0 && max.level_map == 5)
            {
                // GameObject.Find sees only active objects, so each NUT_DOKHO button must be
                // active in the scene.
                Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
                foreach (Transform n in dokho_easy.transform)
                {
                    // The parent's collider is enabled inside the child loop, so a button with no
                    // children is left as it was.
                    dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;

                    // Color32 with every channel at 255 is full white at full alpha, which removes
                    // any tint or transparency the child had.
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);


                }
                Transform dokho_healthy = GameObject.Find("NUT_DOKHO2").transform;
                foreach (Transform n in dokho_healthy.transform)
                {
                    dokho_healthy.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
            }
            else if (max.type == 0)
            {
                Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
                foreach (Transform n in dokho_easy.transform)
                {
                    dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
            }



            // Level 5 at type 1 or 2 opens all three. Any other type 1 level falls through and
            // unlocks nothing here.
            if ((max.type == 1 || max.type == 2) && max.level_map == 5)
            {
                Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
                foreach (Transform n in dokho_easy.transform)
                {
                    dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;

                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);


                }
                Transform dokho_healthy = GameObject.Find("NUT_DOKHO2").transform;
                foreach (Transform n in dokho_healthy.transform)
                {
                    dokho_healthy.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
                // The third button opens only in this branch.
                Transform dokho_difificult = GameObject.Find("NUT_DOKHO3").transform;
                foreach (Transform n in dokho_difificult.transform)
                {
                    dokho_difificult.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
            }

        }
        else
        {
            // With no saved levels, only the first button opens.
            Debug.Log(12234);
            Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
            foreach (Transform n in dokho_easy.transform)
            {
                dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;
                n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
        }


    }


    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// Same rules as Start, callable at any time while the scene is open. Like Start, it only
    /// enables and brightens.
    /// </summary>
    public void check_mokhoa()
    {
        Time.timeScale = 1;
        if (SaveLoad.savedLevel.Count > 0)
        {
            // Same pick as Start: the highest level_map, with ties broken by the highest type.
            levelClass max = SaveLoad.savedLevel.OrderByDescending(s => s.type).OrderByDescending(s => s.level_map).First();

            if (max.type == 0 && max.level_map == 5)
            {
                Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
                foreach (Transform n in dokho_easy.transform)
                {
                    dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;

                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);


                }
                Transform dokho_healthy = GameObject.Find("NUT_DOKHO2").transform;
                foreach (Transform n in dokho_healthy.transform)
                {
                    dokho_healthy.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
            }
            else if (max.type == 0)
            {
                Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
                foreach (Transform n in dokho_easy.transform)
                {
                    dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
            }



            // This check is made separately from the type 0 branches above. Type 1 or 2 at level 5
            // opens all three buttons, and type 2 below level 5 opens none.
            if ((max.type == 1 || max.type == 2) && max.level_map == 5)
            {
                Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
                foreach (Transform n in dokho_easy.transform)
                {
                    dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;

                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);


                }
                Transform dokho_healthy = GameObject.Find("NUT_DOKHO2").transform;
                foreach (Transform n in dokho_healthy.transform)
                {
                    dokho_healthy.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
                Transform dokho_difificult = GameObject.Find("NUT_DOKHO3").transform;
                foreach (Transform n in dokho_difificult.transform)
                {
                    dokho_difificult.gameObject.GetComponent<Collider2D>().enabled = true;
                    n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                }
            }

        }
        else
        {
            // An empty save list opens only the first button here too.
            Transform dokho_easy = GameObject.Find("NUT_DOKHO1").transform;
            foreach (Transform n in dokho_easy.transform)
            {
                dokho_easy.gameObject.GetComponent<Collider2D>().enabled = true;
                n.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
        }

    }


}
