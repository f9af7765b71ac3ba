/*
 * Draws the ship's armour value as up to three digit sprites and slides the display's parent
 * between two points according to which side the ship is on. Update looks up the scene objects by
 * name every frame, moves the parent and draws a line from the HP bar's point_hp to char_main.
 * changeSprite copies the value into the static Giap_load and sets the digits. hack_time calls
 * changeSprite in timed steps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Giap_loading_scrip : MonoBehaviour
{
	public Sprite[] newSprite;
	public static bool starttime0j;

	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	SpriteRenderer thayso;
    LineRenderer line;
	/// <summary>
	/// Static, so all instances and other scripts share one value. Start sets it to 100 before the
	/// first changeSprite.
	/// </summary>
	public static int Giap_load =0;

    void Start()
    {
        Giap_load = 100;
        thayso = GetComponent<SpriteRenderer>();
        changeSprite();
       
        line = GetComponent<LineRenderer>();

    }

    void Update()
    {
        // These lookups run every frame. GameObject.Find returns null for a missing or inactive
        // object, so the .transform that follows would throw.
        Transform tranformchar_main = GameObject.Find("char_main").transform;

        Transform tranform_congcu_hpChar = GameObject.Find("HP_run").transform.FindChild("congcu_hpChar").transform.FindChild("point_hp").transform;

        Transform vitri1 = GameObject.Find("diem_mau1").transform;

        Transform vitri2 = GameObject.Find("diem_mau2").transform;

        // The display slides to diem_mau2 while the ship is on the right half (local x at or above
        // 0) and to diem_mau1 while it is on the left. It stops once it is within 1 unit of the
        // point it slides to.
        if (tranformchar_main.transform.localPosition.x >= 0 && Vector3.Distance(transform.parent.position, vitri2.transform.position) > 1f)
        {
            transform.parent.position = Vector3.MoveTowards(transform.parent.position, vitri2.transform.position, 10f * Time.deltaTime);
            
        }
        if (tranformchar_main.transform.localPosition.x < 0 && Vector3.Distance(transform.parent.position, vitri1.transform.position) > 1f)
        {
            transform.parent.position = Vector3.MoveTowards(transform.parent.position, vitri1.transform.position, 10f * Time.deltaTime);
    
        }


        line.SetPosition(0, tranform_congcu_hpChar.transform.position);
        line.SetPosition(1, tranformchar_main.transform.position);

        line.sortingLayerName = "vat";
    }

     public IEnumerator hack_time(int t, GameObject dong_doi)
    {
        // Each of the t steps waits 1/t seconds, so a run lasts about a second whatever t is. With
        // t = 40, each wait is 0.025 s.
        float time_buoc = (1f / t);
     
        yield return new WaitForSeconds(0f);
        for (int i = 0; i < t; i++)
        {
            Giap_load++;
            if (Giap_load >= 100)
            {
                Giap_load = 100;
            }
            // Below 100, the incremented value is replaced by script_char's armour. changeSprite
            // then copies the scene's value again, so each step shows the live figure.
            if (Giap_load < 100)
            {
                Giap_load = script_char.phantram_Giap;
            }
            changeSprite();
            yield return new WaitForSeconds(time_buoc);
        }
        // A further 40-step run starts only while the value is above 0 and below script_char's
        // armour, and the component is active and enabled.
        if (Giap_load < script_char.phantram_Giap && Giap_load > 0 && isActiveAndEnabled)
        {
            StartCoroutine(hack_time(40, dong_doi));
        }

    }
    /// <summary>
    /// The clamp to 100 runs before the scene copy, so a copied value above 100 still shows. For
    /// example, 250 gives 2, 5 and 0.
    /// </summary>
    public void changeSprite()
    {
        if (Giap_load >= 100)
        {
            Giap_load = 100;
        }
        // Each scene's ship value is copied in, a 0 armour included.
        if (Application.loadedLevelName != "main_demo")
        {
            Giap_load = script_char.phantram_Giap;
        }
        if (Application.loadedLevelName == "main_demo")
        {
            Giap_load = script_char_demo.phantram_Giap;
        }

        // Both upper digits start hidden on each call, and the branches turn on only what the
        // value needs. newSprite is indexed by digit and needs entries 0 to 9.
        num1.SetActive(false); num2.SetActive(false);

        // At 0 or below, num3 shows 0 and num1 and num2 are hidden.
        if (Giap_load <= 0)
        {

            Giap_load = 0;
            num3.GetComponent<SpriteRenderer>().sprite = newSprite[0];

        }
        else if (Giap_load < 10)
        {
            int donvi = Giap_load;
            num3.GetComponent<SpriteRenderer>().sprite = newSprite[donvi];
            num2.SetActive(false); num1.SetActive(false);
        }
        else if (Giap_load < 100)
        {
            int hangchuc = Giap_load / 10;
            int donvi = Giap_load % 10;
            num2.SetActive(true);
            num2.GetComponent<SpriteRenderer>().sprite = newSprite[hangchuc];
            num3.GetComponent<SpriteRenderer>().sprite = newSprite[donvi];
            num1.SetActive(false);
        }
        else if (Giap_load < 1000)
        {
            // A value of 1000 or more matches no branch, so num1 and num2 stay hidden and num3
            // keeps its last sprite.
            int hangtram = Giap_load / 100;
            int hangchuc = ((Giap_load % 100) / 10);
            int donvi = ((Giap_load % 100) % 10);
            num2.SetActive(true);num1.SetActive(true);
            num1.GetComponent<SpriteRenderer>().sprite = newSprite[hangtram];
            num2.GetComponent<SpriteRenderer>().sprite = newSprite[hangchuc];
            num3.GetComponent<SpriteRenderer>().sprite = newSprite[donvi];

        }
    }
}
