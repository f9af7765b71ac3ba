/*
 * Runs one boss part, with its starting HP scaled in Start by script_char.bien_nangcap_danchinh.
 * Bullet hits through reduceHP1 and bomb hits through reduceHP_NT lower HP_Boss and update the
 * health bar held by the sibling loading_hptruphao. At zero HP the death path spawns coins and an
 * explosion, turns off the collider and blackens the parent sprite. It also schedules, by method
 * name, sound_1 to sound_3, batdau_lammo and hien_game_over; once batdau_lammo sets check_mau,
 * Update fades the sibling guns and the parent hull a little each frame. The lolo methods put
 * particle effects on the MiG_15 guns.
 */
using UnityEngine;
using UnityEngine.UI ;

public class scipt_boss3 : controll_dich {
	public  float HP_Boss;
	/// <summary>
	/// Number of tien[0] coins scattered when the boss dies.
	/// </summary>
	public int soluongtien;
	/// <summary>
	/// Static, so every instance shares one counter, and each Start resets it to 7.
	/// OnTriggerEnter2D ignores shots until it is 0, and this class only ever sets it.
	/// </summary>
	public static int soluong_trusung;
	/// <summary>
	/// Set in the reduceHP1 coin loop so the coins drop once. It stays false if soluongtien is 0.
	/// </summary>
	public bool xxx_die;
	public bool check_mau =false;
	/// <summary>
	/// Particle prefab that lolo to lolo5 place at the six guns.
	/// </summary>
	public GameObject dfd;
	/// <summary>
	/// Explosion prefab used on death and by lolo6.
	/// </summary>
	public GameObject dfd11;
	/// <summary>
	/// Alpha for the guns and their parts during the fade. It drops 0.01 per frame, so it reaches
	/// zero after about 100 frames, whatever the frame rate.
	/// </summary>
	public float t = 1 ;
	/// <summary>
	/// Alpha for the parent hull. It starts 0.2 above t and falls at the same rate, taking about
	/// 120 frames.
	/// </summary>
	public float a = 1.2f ;


	// Use this for initialization
	
	void Start () {
		soluong_trusung = 7;
		// Adds a fifth of HP per upgrade level. For example, HP 100 with level 2 gives 100 + 200/5
		// = 140.
		HP_Boss = HP_Boss +(  (script_char.bien_nangcap_danchinh * HP_Boss)/5);
		// This scaled value is the 100% reference for the health bar percentage in reduceHP1.
		hp_bandau = HP_Boss;
	}

	void Update () {
		// Set by batdau_lammo two seconds after death; until then the guns keep their colour.
		if (check_mau == true) {
			if(t>0)
			{	t = t -0.01f;}
			if(a>0)
			{	a = a -0.01f;}
			
			Transform parent = this.transform.parent ;
			// Iterates the parent's children, so the guns are siblings of this object.
			foreach (Transform item in parent)
			{
				if (item.name ==  "u_sung_1" ||  item.name ==  "u_sung_2" ||  item.name ==  "u_sung_3" ||  item.name ==  "u_sung_4" ||  item.name ==  "u_sung_5" ||  item.name ==  "u_sung_6" )
				{
					
					item.gameObject.GetComponent<SpriteRenderer>().color = new Color (0f, 0f, 0f , t);
					
					
				}
				foreach (Transform item2 in item)
				{
					if (item2.name == "WhiteSmoke12(Clone)" )
					{
						item2.gameObject.SetActive(false);
						
						
					}
					if (item2.name ==  "tru_phao3"  )
					{
						item2.gameObject.GetComponent<SpriteRenderer>().color = new Color (0f, 0f, 0f , t);
						
						
					}
					if (item2.name ==  "dan_bantron (1)" )
					{
						item2.gameObject.GetComponent<SpriteRenderer>().color = new Color (0f, 0f, 0f, t);
						
						
					}
					// SetActive(false) does not remove a child from the hierarchy, so the disabled
					// smoke clone still matches on later frames. Because of that, the hull keeps
					// fading each frame after its first match.
					foreach (Transform item3 in item2)
					{   
						if (item3.name == "WhiteSmoke12(Clone)" )
						{
							item3.gameObject.SetActive(false);
							parent.gameObject.GetComponent<SpriteRenderer>().color = new Color (0f, 0f, 0f, a);
						}
					}
				}
				
			}
		}
	}
	
	
	
	
	
	public void reduceHP_NT()
	{
		// Each arming of time_bom_boss allows exactly one hit, because the flag is cleared at
		// once.
		if (time_bom_boss == true) {
			time_bom_boss = false ;
			// Removes a sixth of the current HP rather than a fixed amount. For example, 120
			// becomes 100, and then 100 becomes about 83.3.
			HP_Boss = HP_Boss - (HP_Boss/6);
			
			if (HP_Boss <=0)
			{
				GameObject cloneExplosion = Instantiate (dfd11 , transform.position, Quaternion.identity) as GameObject;
				cloneExplosion.transform.parent = this.transform ;
				gameObject.GetComponent<Collider2D>().enabled = false ;
				gameObject.transform.parent.GetComponent<SpriteRenderer>().color = Color.black ;
				Transform parent =  transform.parent ;
				foreach (Transform item in parent)
				{
					if (item.name == "dongco_f4")
					{
						item.gameObject.SetActive(false) ;
					}
				}
				
				
				
				controll_game.check_mau100 = true;
				Invoke("batdau_lammo", 2f);
				Invoke("hien_game_over", 10f);
				Invoke ("sound_1", 1f);
				Invoke ("sound_2", 1.5f);
				Invoke ("sound_3", 2f);
				
				
				
				
				
				
			}
			if (HP_Boss <= 0 && xxx_die == false)
			{
				for (int i = 0 ; i < soluongtien ; i ++)
				{
					float vi_trix =	Random.Range(-3f, 3f) ;
					float vi_triy =	Random.Range(-3f, 3f) ;
					// Unlike reduceHP1, this scatters the coins around localPosition and does not
					// set xxx_die.
					GameObject cching = Instantiate (tien[0] , new Vector3 (transform.localPosition.x+vi_trix , transform.localPosition.y +vi_triy ,0) , Quaternion.identity) as GameObject;
					
				}
				
			}
		}	
		
	}
	
	
	/// <summary>
	/// Bullet damage. HP never goes below 0, and the health bar is hidden at 0%. Calls after the
	/// killing one do nothing.
	/// </summary>
	public void reduceHP1(float hp)
	{
		
		// The early return makes the death block below run only on the call that takes HP to zero.
		if (HP_Boss <= 0) {return;}
		if (HP_Boss > 0) {HP_Boss = HP_Boss - hp;}
		if (HP_Boss < 0) {HP_Boss = 0 ;}
		Transform hong = transform.parent.FindChild ("loading_hptruphao").transform;
		// The percentage is truncated. For example, 35 of 140 gives 25, but 1 of 140 gives 0.71,
		// which becomes 0 and hides the bar while HP is still above zero.
		if (( (int)(HP_Boss / hp_bandau * 100) )> 0 )
		{
			hong.gameObject.GetComponent<loading_truphao>().time_hp_loading =  (int)(HP_Boss / hp_bandau * 100) ;
			hong.gameObject.GetComponent<loading_truphao>().run_HPPhao_boss();
		}
		if (( (int)(HP_Boss / hp_bandau * 100) )<= 0 )
		{
			hong.gameObject.SetActive(false);
		}
		
		
		if (HP_Boss <= 0 && xxx_die == false)
		{
			for (int i = 0 ; i < soluongtien ; i ++)
			{
				xxx_die = true ;
				float vi_trix =	Random.Range(-3f, 3f) ;
				float vi_triy =	Random.Range(-3f, 3f) ;
				GameObject cching = Instantiate (tien[0] , new Vector3 (transform.position.x+vi_trix , transform.position.y +vi_triy ,0) , Quaternion.identity) as GameObject;
				
			}
			
		}
		
		
		
		
		if (HP_Boss <= 0 )
		{	

			// Tells the game controller that this boss is down, before the local death effects
			// run.
			Transform game_controll = GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().boss3();
			// The explosion is parented to this object so it moves with the boss.
			GameObject cloneExplosion = Instantiate (dfd11 , transform.position, Quaternion.identity) as GameObject;
			cloneExplosion.transform.parent = this.transform ;
			// With the collider off, OnTriggerEnter2D receives no more bullets.
			gameObject.GetComponent<Collider2D>().enabled = false ;
			gameObject.transform.parent.GetComponent<SpriteRenderer>().color = Color.black ;
			Transform parent =  transform.parent ;
			foreach (Transform item in parent)
			{
				if (item.name == "dongco_f4")
				{
					item.gameObject.SetActive(false) ;
				}
			}
			
			
			
			controll_game.check_mau100 = true;
			// Invoke finds methods by their string names, so renaming batdau_lammo, hien_game_over
			// or the sound methods also needs these strings changed. The sounds play at 1, 1.5 and
			// 2 s, the fade starts at 2 s and the game-over panel appears at 10 s.
			Invoke("batdau_lammo", 2f);
			Invoke("hien_game_over", 10f);
			Invoke ("sound_1", 1f);
			Invoke ("sound_2", 1.5f);
			Invoke ("sound_3", 2f);
			
			
			
			
			
			
		}
		if (HP_Boss <= 0 && xxx_die == false)
		{
			for (int i = 0 ; i < soluongtien ; i ++)
			{
				float vi_trix =	Random.Range(-3f, 3f) ;
				float vi_triy =	Random.Range(-3f, 3f) ;
				GameObject cching = Instantiate (tien[0] , new Vector3 (transform.position.x+vi_trix , transform.position.y +vi_triy ,0) , Quaternion.identity) as GameObject;
				
			}
			
		}
		
		
		
		
	}
	void batdau_lammo()
	{
		
		// Starts the per-frame fade in Update.
		check_mau = true;
		
		script_char.khoadan_main1 = true;
		
		
			}
	void sound_1()
	{
		Transform nhactango3 = GameObject.Find("sound_boss_no1").transform;
		// Plays only when sound is not paused, and skips a source that is already playing so it is
		// not restarted. The volume is reset to 1 each time.
		if (btnSound.sound_pau == false)
		{
			if (nhactango3.gameObject.GetComponent<AudioSource>().isPlaying == false)
			{
				nhactango3.GetComponent<AudioSource>().volume = 1f;
				nhactango3.gameObject.GetComponent<AudioSource>().Play();
			}
		}
	}
	void sound_2()
	{
		Transform nhactango3 = GameObject.Find("sound_boss_no2").transform;
		if (btnSound.sound_pau == false)
		{
			if (nhactango3.gameObject.GetComponent<AudioSource>().isPlaying == false)
			{
				nhactango3.GetComponent<AudioSource>().volume = 1f;
				nhactango3.gameObject.GetComponent<AudioSource>().Play();
			}
		}
	}
	void sound_3()
	{
		Transform nhactango4 = GameObject.Find("sound_boss_no3").transform;
		if (btnSound.sound_pau == false)
		{
			if (nhactango4.gameObject.GetComponent<AudioSource>().isPlaying == false)
			{
				nhactango4.GetComponent<AudioSource>().volume = 1f;
				nhactango4.gameObject.GetComponent<AudioSource>().Play();
			}
		}
	}
	void hien_game_over ()
	{
		Transform control = GameObject.Find ("control").transform ;
		// Turns off the script_char component on the control object before the panel appears.
		control.gameObject.GetComponent<script_char>().enabled = false;
		// GameObject.Find only returns active objects, so the inactive game_over panel is reached
		// through its parent's transform.
		Transform game_over = GameObject.Find("game_over_main").transform.FindChild("game_over").transform;
		game_over.gameObject.SetActive(true) ;
		Transform save_game_controll = GameObject.Find ("save_game_controll").transform;
		
		// The save runs before win is decided.
		save_game_controll.gameObject.GetComponent<controll_loading_game>().save_game_boss_die();
		Debug.Log (controll_game.levClass.dk [0]);
		Debug.Log (controll_game.levClass.dk [1]);
		Debug.Log (controll_game.levClass.dk [2]);
		Debug.Log (controll_game.levClass.dk [3]);
		// win becomes true if any of the four dk entries equals 1. For example, {0,1,0,0} gives
		// true and {0,0,0,0} gives false, while {2,0,0,0} matches neither branch and leaves win
		// unchanged.
		if (controll_game.levClass.dk [0] == 1 || controll_game.levClass.dk [1] == 1 || controll_game.levClass.dk [2] == 1 || controll_game.levClass.dk [3] == 1) {
			game_over.gameObject.GetComponent<script_game_over>().win = true ;
		}
		
		if (controll_game.levClass.dk [0] == 0 && controll_game.levClass.dk [1] == 0 && controll_game.levClass.dk [2] == 0 && controll_game.levClass.dk [3] == 0) {
			game_over.gameObject.GetComponent<script_game_over>().win = false ;	
		}
		
		
		
		
		
		
		
	}
	
	public void OnTriggerEnter2D (Collider2D other)
	{
		// The collision does not change HP_Boss itself. It shows the health bar, triggers the hit
		// effect at this position and consumes the bullet.
		if( other.tag == "dan" && soluong_trusung ==0)
		{
			
			
			Transform hong = transform.parent.FindChild ("loading_hptruphao").transform;
			hong.gameObject.SetActive(true);

			Transform game_controll = GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			Destroy (other.gameObject);
			
			
			
		}
		
	}
	public void lolo () {
		
		Transform u_sung = GameObject.Find("MiG_15").transform.FindChild("u_sung_1");
		GameObject cloneExplosion = Instantiate (dfd , u_sung.position, Quaternion.identity) as GameObject ;
		// Sorting one above the parent sprite in the same layer draws the effect over the hull.
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder +1 ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		
		// Parenting keeps the effect attached to the boss as it moves.
		cloneExplosion.transform.parent = this.transform ;
		
	}
	
	public void lolo1 () {
		
		// The same as lolo, but at the u_sung_2 gun. lolo2 to lolo5 follow with u_sung_3 to
		// u_sung_6.
		Transform u_sung = GameObject.Find("MiG_15").transform.FindChild("u_sung_2");
		GameObject cloneExplosion = Instantiate (dfd , u_sung.position, Quaternion.identity) as GameObject ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder +1 ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		
		cloneExplosion.transform.parent = this.transform ;
	}
	
	public void lolo2 () {
		
		Transform u_sung = GameObject.Find("MiG_15").transform.FindChild("u_sung_3");
		GameObject cloneExplosion = Instantiate (dfd , u_sung.position, Quaternion.identity)as GameObject ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder +1 ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		
		cloneExplosion.transform.parent = this.transform ;
	}
	public void lolo3 () {
		
		Transform u_sung = GameObject.Find("MiG_15").transform.FindChild("u_sung_4");
		GameObject cloneExplosion = Instantiate (dfd , u_sung.position, Quaternion.identity)as GameObject ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder +1 ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		cloneExplosion.transform.parent = this.transform ;
	}
	public void lolo4 () {
		
		Transform u_sung = GameObject.Find("MiG_15").transform.FindChild("u_sung_5");
		GameObject cloneExplosion = Instantiate (dfd , u_sung.position, Quaternion.identity)as GameObject ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder +1 ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		cloneExplosion.transform.parent = this.transform ;
	}
	public void lolo5 () {
		
		Transform u_sung = GameObject.Find("MiG_15").transform.FindChild("u_sung_6");
		GameObject cloneExplosion = Instantiate (dfd , u_sung.position, Quaternion.identity)as GameObject ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder +1 ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		cloneExplosion.transform.parent = this.transform ;
	}
	public void lolo6 () {
		
		Transform sung_xoay = GameObject.Find("MiG_15").transform.FindChild("sung_xoay_boss3");
		// Uses the larger dfd11 prefab at the rotating gun instead of dfd.
		GameObject cloneExplosion = Instantiate (dfd11 , sung_xoay.position, Quaternion.identity)as GameObject ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder +1 ;
		cloneExplosion.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		cloneExplosion.transform.parent = this.transform ;
	}
	
	
}
