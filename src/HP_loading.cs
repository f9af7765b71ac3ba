/*
 * Shows the ship's HP as up to three digit sprites held in the static HP_load. Each frame it also
 * slides the display's parent between two points by the ship's side and links the HP bar to the
 * ship with a line. hack_time steps the value in timed stages, and changeSprite re-reads and draws
 * it at each step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HP_loading : MonoBehaviour
{
	public Sprite[] newSprite;
	public static bool starttime0j;
    /// <summary>
    /// Shared by all instances. Start resets it to 100.
    /// </summary>
    public static int HP_load = 0;
	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	SpriteRenderer thayso;
    LineRenderer line;

	
    
	void Start()
	{
        HP_load = 100;
		thayso = GetComponent<SpriteRenderer>();
		changeSprite();
        
        line = GetComponent<LineRenderer>();
       
	}
	
	void Update ()
	{
        Transform tranformchar_main = GameObject.Find("char_main").transform;

        Transform tranform_congcu_hpChar = GameObject.Find("HP_run").transform.FindChild("congcu_hpChar").transform.FindChild("point_hp").transform;

        Transform vitri1 = GameObject.Find("diem_mau1").transform;

        Transform vitri2 = GameObject.Find("diem_mau2").transform;

        // While the ship is at or right of local x 0, the parent slides to diem_mau2, and
        // otherwise to diem_mau1. It moves at 10 units per second and stops within 1 unit.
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
		float time_buoc = (1f / t);
	 
		yield return new WaitForSeconds(0f);
		for (int i = 0; i < t; i++)
		{
			HP_load++;
			if (HP_load >= 100)
			{
				HP_load = 100;
			}
			if (HP_load < 100)
			{
                // Unlike in changeSprite, this copy happens in any scene and takes a zero value
                // too.
                HP_load = script_char.phantram_HP;
			}
			changeSprite();
			yield return new WaitForSeconds(time_buoc);
		}
		// The restart compares against script_char.HP_char, not phantram_HP, and runs 40 more
		// steps of 0.025 s.
		if (HP_load < script_char.HP_char && HP_load > 0 && isActiveAndEnabled)
		{
			StartCoroutine(hack_time(40, dong_doi));
		}

	}
	public void changeSprite()
	{
		if (HP_load >= 100)
		{
			HP_load = 100;
		}
		// The copy needs scene main1 or main_demo and a nonzero value. Otherwise HP_load keeps its
		// clamped value, so 100 stays 100 when phantram_HP is 0.
		if (Application.loadedLevelName == "main1" && script_char.phantram_HP != 0)
		{
            HP_load = script_char.phantram_HP;
		}
        if (Application.loadedLevelName == "main_demo" && script_char_demo.phantram_HP != 0)
		{
            HP_load = script_char_demo.phantram_HP;
		}

        num1.SetActive(false); num2.SetActive(false);
		
		// A value of 0 or less shows 0.
		if (HP_load <= 0)
		{
			 
			HP_load = 0;
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[0];
			
		}
		else if (HP_load < 10)
		{
			int donvi = HP_load;
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[donvi];
            num2.SetActive(false); num1.SetActive(false);
		}
		else if (HP_load < 100)
		{
			// For 84, num2 gets sprite 8 and num3 gets sprite 4. newSprite must hold digits 0 to
			// 9.
			int hangchuc = HP_load / 10;
			int donvi = HP_load % 10;
			num2.SetActive(true);
			num2.GetComponent<SpriteRenderer>().sprite = newSprite[hangchuc]; 
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[donvi];
            num1.SetActive(false);
		}
		 else if ( HP_load < 1000)
		{
			// Three digits: 100 gives 1, 0 and 0. At 1000 or more no branch runs, and num3 keeps
			// its last sprite.
			int hangtram = HP_load / 100;
			int hangchuc = ((HP_load % 100) / 10);
			int donvi = ((HP_load % 100) % 10);
            num2.SetActive(true); num1.SetActive(true);
			num1.GetComponent<SpriteRenderer>().sprite = newSprite[hangtram];
			num2.GetComponent<SpriteRenderer>().sprite = newSprite[hangchuc];
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[donvi];
			
		}
	}
}
