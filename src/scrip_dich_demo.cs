/*
 * Drives one enemy in the demo scene: it may fire bullets on a timer, takes damage through
 * reduceHP, and reports deaths and escapes to the controll_game_demo component on the
 * "game_controll" object. Each death or escape bumps a per-group counter in that controller
 * (ma_duongbay for kills, ma_autodie for escapes, indexed by ma_dich), and when the two sum to
 * dieukien_die a zone notice is shown. Kills also feed the shared static soluong_die tally, capped
 * at 3, which decides when xuathien_tien drops a coin half a second later. Most branches key on
 * the parent object's clone name, so prefab names must match exactly.
 */
using UnityEngine;

public class scrip_dich_demo : MonoBehaviour {
	public float speed_bay;
	/// <summary>
	/// Only element 0 is ever spawned; the rest of the array is unused by this code.
	/// </summary>
	public GameObject[] loai_dan;
	public float HP_dich;
	/// <summary>
	/// Spawn points: one bullet is created at each non-null entry per volley.
	/// </summary>
	public GameObject[] vitri_dan;
	public float tocdo_dan;
	public bool co_muc_tieu;
	public bool canShoot;
	public int numRocket;
	public GameObject no_bum;
	public GameObject[] tien;
	public int duongbay_name;
	public float RD_Dan_sinh;
	/// <summary>
	/// Index into the controller's ma_autodie and ma_duongbay arrays; 0 means no group for escapes,
	/// but kills still count into slot 0.
	/// </summary>
	public int ma_dich;
	/// <summary>
	/// Target sum of escapes plus kills for this group that triggers the zone notice.
	/// </summary>
	public int dieukien_die;
	public static bool hien_tb_adddame;
	/// <summary>
	/// Static, so the last recorded character position is shared by every enemy and readable
	/// elsewhere.
	/// </summary>
	public static float toadoX;
	public static float toadoY;
	
	// Use this for initialization
	void Start () {
		// Only clones of the helicopter prefab shoot; other enemies never start the timer.
		if(name == "tructhang_demo(Clone)")
		{
		   // First volley after 1 second, then one every tocdo_dan seconds until the object is
		   // destroyed.
		   InvokeRepeating("dan_sinh",1,tocdo_dan);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void dan_sinh()
	{
	   // While the controller's stop flag is set, a tick spawns nothing but the repeat keeps
	   // running.
	   if(!controll_game_demo.stoptime_demo)
	   {
		foreach(GameObject vitri in vitri_dan)
		{
			if (loai_dan.Length>0 && vitri != null)
               { 
                  GameObject bullet = Instantiate (loai_dan[0], vitri.transform.position, Quaternion.identity) as GameObject;
               }
		 }
		}
	}
	
	
	
	public void OnTriggerEnter2D(Collider2D other)
    {
		if(other.tag == "box_chandan")
		{
		   if(ma_dich != 0)
		   {
		     Transform game_controll = GameObject.Find("game_controll").transform;
             // An escape counts toward this group before the sum test below.
             game_controll.gameObject.GetComponent<controll_game_demo>().ma_autodie [ma_dich] ++;
		     // Example: dieukien_die 3, one earlier kill (ma_duongbay 1) and this second escape
		     // (ma_autodie 2) give 3, so the ma_duongbay 1 branch shows zone C text.
		     if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_autodie [ma_dich] + game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == dieukien_die)
             { 
             if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == 3)
             {
               //Khu A
               controll_game_demo.check_hientext = 3;
               Transform vaokhu = GameObject.Find("game_controll").transform;
               vaokhu.gameObject.GetComponent<controll_game_demo>().thongbao_clgt();
               game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] = 0;
             }
               else if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == 2)
               {
               //Khu B
               controll_game_demo.check_hientext = 2;
               Transform vaokhu = GameObject.Find("game_controll").transform;
               vaokhu.gameObject.GetComponent<controll_game_demo>().thongbao_clgt();
               game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] = 0;
               }
               else if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == 1)
               {
               //Khu C
               controll_game_demo.check_hientext = 1;
               Transform vaokhu = GameObject.Find("game_controll").transform;
               vaokhu.gameObject.GetComponent<controll_game_demo>().thongbao_clgt();
               game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] = 0;
               }
               // Escape counts up to 3 are cleared after a notice; larger counts are kept.
               if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_autodie [ma_dich] <= 3)
               {
               game_controll.gameObject.GetComponent<controll_game_demo>().ma_autodie [ma_dich] = 0;
               }
             }
		   }
         // Runs on every box_chandan contact, including enemies with ma_dich 0.
         Destroy(gameObject);
        }
    }
	
	public void reduceHP(float hp)
	{
		// The death block below runs whenever HP ends at or below zero after a hit.
		HP_dich -= hp;
		if(HP_dich <= 0)
		{
		   //Dem so may bay
		   controll_game_demo.maybay_die ++;
		   // soluong_die is shared by all waves and stops rising at 3.
		   if(transform.parent.name == "maybay_demo(Clone)" && controll_game_demo.soluong_die < 3)
		   {
		   controll_game_demo.soluong_die ++;
		   }
		   // For wave 2 a kill is not counted while script_char_demo.check_andame is set.
		   if(transform.parent.name == "maybay_demo_2(Clone)" && controll_game_demo.soluong_die < 3 && !script_char_demo.check_andame)
		   {
		   controll_game_demo.soluong_die ++;
		   }
		   if(transform.parent.name == "maybay_demo_3(Clone)")
		   {
			if(controll_game_demo.soluong_die < 3)
			{
			 controll_game_demo.soluong_die ++;	
			}
			// Wave 3 drops a coin on every kill, not only on the third.
			Invoke("xuathien_tien",0.5f);	
		   }
		   if(transform.parent.name == "maybay_demo_4(Clone)" && controll_game_demo.soluong_die < 3)
		   {
		   controll_game_demo.soluong_die ++;
		   }
		   if(transform.parent.name == "maybay_demo_5(Clone)" && controll_game_demo.soluong_die < 3)
		   {
		   controll_game_demo.soluong_die ++;
		   }
		   // Am thanh no
		   Transform amthanh = GameObject.Find("sound_small enemies explosion").transform;
           // The explosion sound is skipped if sound is paused or the clip is still playing, so
           // rapid kills do not restart it.
           if(btnSound.sound_pau == false && amthanh.gameObject.GetComponent<AudioSource>().isPlaying == false)
           { 
             amthanh.GetComponent<AudioSource>().volume = 1; 
             amthanh.gameObject.GetComponent<AudioSource>().Play();
           }
		   
		   // Nhan vat di duong bay
		   Transform game_controll = GameObject.Find("game_controll").transform;
           // Unlike escapes, kills are counted even when ma_dich is 0.
           game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] ++;
           
           // Same test and zone branches as in OnTriggerEnter2D, but escape counts are left as
           // they are here.
           if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_autodie [ma_dich] + game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == dieukien_die)
           { 
             if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == 3)
             {
               //Khu A
               controll_game_demo.check_hientext = 3;
               Transform vaokhu = GameObject.Find("game_controll").transform;
               vaokhu.gameObject.GetComponent<controll_game_demo>().thongbao_clgt();
               game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] = 0;
             }
               else if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == 2)
               {
               //Khu B
               controll_game_demo.check_hientext = 2;
               Transform vaokhu = GameObject.Find("game_controll").transform;
               vaokhu.gameObject.GetComponent<controll_game_demo>().thongbao_clgt();
               game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] = 0;
               }
               else if(game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] == 1)
               {
               //Khu C
               controll_game_demo.check_hientext = 1;
               Transform vaokhu = GameObject.Find("game_controll").transform;
               vaokhu.gameObject.GetComponent<controll_game_demo>().thongbao_clgt();
               game_controll.gameObject.GetComponent<controll_game_demo>().ma_duongbay [ma_dich] = 0;
               }
             }
		   // Shrinking instead of destroying keeps this component alive, so the Invoke calls
		   // scheduled for xuathien_tien still run.
		   transform.localScale = new Vector3(0,0,0);
		   GameObject nhiet = Instantiate (no_bum, transform.position, transform.rotation) as GameObject;
		   // Example: the third counted wave 2 kill moves soluong_die from 2 to 3 above, so this
		   // schedules a coin and restarts the tally at 0.
		   if(transform.parent.name == "maybay_demo_2(Clone)" && controll_game_demo.soluong_die == 3)
		   {
		   Invoke("xuathien_tien",0.5f);	
		   controll_game_demo.soluong_die = 0;
		   }
		   if(transform.parent.name == "maybay_demo_4(Clone)" && controll_game_demo.soluong_die == 3)
		   {
		   Invoke("xuathien_tien",0.5f);	
		   controll_game_demo.soluong_die = 0;
		   }
		   if(transform.parent.name == "maybay_demo_5(Clone)" && controll_game_demo.soluong_die == 3)
		   {
		   Invoke("xuathien_tien",0.5f);	
		   controll_game_demo.soluong_die = 0;
		   }
		}
	}
	
	/// <summary>
	/// Spawns one random coin prefab from tien for waves 2 to 5; tien needs at least one entry
	/// because Random.Range with ints excludes the upper bound.
	/// </summary>
	void xuathien_tien()
	{
	//Khu B
	if(transform.parent.name == "maybay_demo_2(Clone)")
	{
	  // hien_tb_adddame is static, so the slow-motion hint appears only on the first wave 2 coin
	  // drop of a run; the tutorial's replay buttons clear it.
	  if(hien_tb_adddame == false)
	  {
	    hien_tb_adddame = true;
	    Transform vaokhu = GameObject.Find("game_controll").transform;
        // Reached only on the first wave 2 coin drop, before the world slows down.
        vaokhu.gameObject.GetComponent<controll_game_demo>().vaodemo7();
	    // Hieu ung time
		Time.timeScale = 0.2f;
		// Mirrors the new time scale into the character script so it can match the slowdown.
		script_char_demo.trangthai_dongbang = 0.2f;
                
		Transform char1 =GameObject.Find("char_main (1)").transform;
        // Local position of the main character at the moment of slowdown, stored for other code to
        // read.
        toadoX = char1.transform.localPosition.x;
        toadoY = char1.transform.localPosition.y;
	  }
	   int rd1 = Random.Range (0, tien.Length);
       GameObject tien1 = Instantiate (tien[rd1], transform.position, Quaternion.identity) as GameObject;
	}
	if(transform.parent.name == "maybay_demo_3(Clone)")
	{
	   int rd1 = Random.Range (0, tien.Length);
       GameObject tien1 = Instantiate (tien[rd1], transform.position, Quaternion.identity) as GameObject;
	}
	if(transform.parent.name == "maybay_demo_4(Clone)")
	{
	   int rd1 = Random.Range (0, tien.Length);
       GameObject tien1 = Instantiate (tien[rd1], transform.position, Quaternion.identity) as GameObject;
	}
	if(transform.parent.name == "maybay_demo_5(Clone)")
	{
	   int rd1 = Random.Range (0, tien.Length);
       GameObject tien1 = Instantiate (tien[rd1], transform.position, Quaternion.identity) as GameObject;
	}
	}
}
