/*
 * Handles a boss part's health, incoming hits and death sequence, and tints the parent object it
 * is a child of. Damage arrives through reduceHP1, which subtracts an amount, or reduceHP_NT,
 * which removes a sixth of current HP. When HP reaches zero the part spawns an effect, blackens
 * its parent, hides "dongco_f4" children and uses Invoke to schedule sounds, a fade and the
 * game-over screen. Update runs the fade once batdau_lammo sets check_mau, and hien_game_over
 * destroys the parent and sets the win flag from controll_game.levClass.dk. The lolo methods spawn
 * the dfd effect at named "u_sung" points of the "boss" object.
 */
using UnityEngine;

public class scipt_boss : controll_dich
{

	public float HP_Boss;
	/// <summary>
	/// Number of tien[0] copies spawned when HP reaches zero.
	/// </summary>
	public int soluongtien;
	/// <summary>
	/// Static, so every scipt_boss shares it; each Start resets it to 5, and OnTriggerEnter2D
	/// ignores bullets until it is 0.
	/// </summary>
	public static int soluong_trusung;
	public GameObject dfd;
	public GameObject dfd11;
	public bool xxx_die = false;
	public bool check_mau=false;
	/// <summary>
	/// Alpha values for the fade; Update lowers t and a by 0.01 per frame, so t reaches zero after
	/// about 100 frames and a after about 150.
	/// </summary>
	public float t= 1;
	public float a =1.5f;
	// Use this for initialization
	void Start ()
	{
		scipt_boss.soluong_trusung = 5;
		if(this.name =="aaa_boss")
		{
			// Only the object named "aaa_boss" is scaled: HP_Boss 100 with bien_nangcap_danchinh 2
			// becomes 100 + 2*100/5 = 140. hp_bandau keeps the scaled value as the 100% mark for
			// the bar in reduceHP1.
			HP_Boss = HP_Boss + script_char.bien_nangcap_danchinh*HP_Boss/5;
			hp_bandau = HP_Boss;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The fade counts frames, not seconds, and runs every frame from batdau_lammo until the
		// object is destroyed.
		if(check_mau==true)
		{
			if(t>0)
			{
				t-= 0.01f;
			}
			if(a>0)
			{
				a -= 0.01f;
			}
			Transform parent = this.transform.parent;
			// Searches three levels below the parent: smoke clones at the second and third levels
			// are hidden, "tru_phao" objects take alpha t, and smoke found at the third level also
			// sets the parent's own alpha to a.
			foreach (Transform child in parent.transform) 
			{
				foreach (Transform child1 in child.transform) 
				{	
					if(child1.name =="WhiteSmoke12(Clone)")
					{
						child1.gameObject.SetActive(false);
					}
					if(child1.name == "tru_phao")
					{
						child1.gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,0,t);
					}
					foreach (Transform child2 in child1.transform) 
					{
						if(child2.name =="WhiteSmoke12(Clone)")
						{
							child2.gameObject.SetActive(false);
							parent.gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,0,a);
						}
					}
				}
			}

		}
	}

	public void OnTriggerEnter2D(Collider2D other) 
	{
		// Bullets tagged "dan" are left alone while soluong_trusung is nonzero; once it is zero
		// each one is destroyed, but this method never lowers HP itself.
		if (other.tag == "dan" && soluong_trusung==0) 
		{
			// The bar and the hit effect appear only while HP exceeds the bullet's dame.
			if(HP_Boss>other.gameObject.GetComponent<danControll>().dame)
			{
				Transform effect = this.transform.parent.FindChild("loading_hptruphao").transform;
				effect.gameObject.SetActive(true);
				
				Transform gm = GameObject.Find("game_controll").transform;
				gm.gameObject.GetComponent<controll_game>().vacham_no_mb(this.transform.position);
			}
			Object.Destroy(other.gameObject);
		}
	}

	public void reduceHP_NT()
	{
		// time_bom_boss works as a one-shot latch: clearing it first means a second call does
		// nothing until other code sets it again.
		if(time_bom_boss ==true)
		{
			time_bom_boss = false;
		// Each call keeps five sixths of current HP, e.g. 120 → 100 → 83.3, so positive HP stays
		// positive and the branch below runs here only when HP was already zero or less.
		HP_Boss -= HP_Boss/6;
		if (HP_Boss <= 0) 
		{
			GameObject effect2 = Instantiate(dfd11, this.transform.position, Quaternion.identity) as GameObject;
			effect2.transform.parent = this.transform;
			this.gameObject.GetComponent<Collider2D>().enabled = false;
			this.gameObject.transform.parent.GetComponent<SpriteRenderer>().color=Color.black;

			Transform parent = this.transform.parent;
			foreach (Transform child in parent.transform) 
			{
				if(child.name =="dongco_f4")
				{
					child.gameObject.SetActive(false);
				}
			}
			controll_game.check_mau100 = true;
			Invoke("batdau_lammo",2);
			Invoke ("hien_game_over",13);
			Invoke ("sound_1",1);
			Invoke ("sound_2",1.5f);
			Invoke ("sound_3",2);
		}
		if (HP_Boss <= 0 && xxx_die==false) 
		{
			for (int i = 0; i < soluongtien; i++) 
			{
				float x = Random.Range(-3f,3f);
				float y = Random.Range(-3f,3f);

				Transform boss = GameObject.Find("boss").transform;
				// Unlike reduceHP1, the random offsets are added to the boss's localPosition.
				GameObject obj1 = Instantiate(tien[0],new Vector3(boss.transform.localPosition.x+x,boss.transform.localPosition.y+y,0), Quaternion.identity) as GameObject;
			}
		}
		}
	}

	public void reduceHP1(float hp)
	{
		// Calls after the killing one do nothing.
		if(HP_Boss<=0)
		{
			return;
		}
		if(HP_Boss>0)
		{
			HP_Boss -= hp;
		}
		// Clamping at zero keeps the percentage below from going negative.
		if(HP_Boss <0)
		{
			HP_Boss =0;
		}
		Transform hp_hp_boss = this.transform.parent.FindChild("loading_hptruphao").transform;
		// The percentage is truncated: HP 45 of 140 gives 32.1, so 32 goes to the bar; under 1%
		// (e.g. 0.5 of 140) it becomes 0 and the bar is hidden while HP is still above zero.
		if((int)((HP_Boss/hp_bandau)*100)>0)
		{
			hp_hp_boss.gameObject.GetComponent<loading_truphao>().time_hp_loading = (int)((HP_Boss/hp_bandau)*100);
			hp_hp_boss.gameObject.GetComponent<loading_truphao>().run_HPPhao_boss();
		}
		if((int)((HP_Boss/hp_bandau)*100)<=0)
		{
			hp_hp_boss.gameObject.SetActive(false);
		}
		// Runs once per object because the early return blocks later calls. Invoke delays count
		// from here: sounds at 1, 1.5 and 2 seconds, the fade at 2 seconds and the game-over
		// screen at 13 seconds.
		if (HP_Boss <= 0) 
		{
			GameObject effect2 = Instantiate(dfd11, this.transform.position, Quaternion.identity) as GameObject;
			effect2.transform.parent = this.transform;
			// Disabling the collider stops further trigger contacts with this part.
			this.gameObject.GetComponent<Collider2D>().enabled = false;
			this.gameObject.transform.parent.GetComponent<SpriteRenderer>().color=Color.black;

			Transform parent = this.transform.parent;
			foreach (Transform child in parent.transform) 
			{
				if(child.name =="dongco_f4")
				{
					child.gameObject.SetActive(false);
				}
			}
			controll_game.check_mau100 = true;
			Invoke("batdau_lammo",2);
			Invoke ("hien_game_over",13);
			Invoke ("sound_1",1);
			Invoke ("sound_2",1.5f);
			Invoke ("sound_3",2);
		}
		// xxx_die is never set in this class.
		if (HP_Boss <= 0 && xxx_die==false) 
		{
			for (int i = 0; i < soluongtien; i++) 
			{
				float x = Random.Range(-3f,3f);
				float y = Random.Range(-3f,3f);
				
				// Coins are placed around the "boss" object, offset randomly by up to 3 units on each
				// axis.
				Transform boss = GameObject.Find("boss").transform;
				GameObject obj1 = Instantiate(tien[0],new Vector3(boss.transform.position.x+x,boss.transform.position.y+y,0), Quaternion.identity) as GameObject;
			}
		}
	}
	
	void sound_1()
	{
		Transform sound = GameObject.Find("sound_boss_no1").transform;
		// Plays at full volume only when btnSound.sound_pau is false and the source isn't already
		// playing, so a repeated call never restarts it.
		if(btnSound.sound_pau ==false && sound.gameObject.GetComponent<AudioSource>().isPlaying ==false)
		{
			sound.GetComponent<AudioSource>().volume =1;
			sound.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	void sound_2()
	{
		Transform sound = GameObject.Find("sound_boss_no2").transform;
		if(btnSound.sound_pau ==false && sound.gameObject.GetComponent<AudioSource>().isPlaying ==false)
		{
			sound.GetComponent<AudioSource>().volume =1;
			sound.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	void sound_3()
	{
		Transform sound = GameObject.Find("sound_boss_no3").transform;
		if(btnSound.sound_pau ==false && sound.gameObject.GetComponent<AudioSource>().isPlaying ==false)
		{
			sound.GetComponent<AudioSource>().volume =1;
			sound.gameObject.GetComponent<AudioSource>().Play();
		}
	}

	void batdau_lammo()
	{
		check_mau = true;
		// Sets the shared script_char flag at the same moment the fade starts in Update.
		script_char.khoadan_main1 = true;
	}

	void hien_game_over()
	{
		// Destroy takes effect at the end of the frame, so the rest of this method still runs even
		// though this object is a child of the destroyed parent.
		Object.Destroy (this.transform.parent.gameObject);


		Transform control = GameObject.Find ("control").transform;
		control.gameObject.GetComponent<script_char>().enabled = false;
		Transform over = GameObject.Find ("game_over_main").transform.FindChild ("game_over").transform;
		over.gameObject.SetActive (true);

		Transform saveGame = GameObject.Find ("save_game_controll").transform;
		saveGame.gameObject.GetComponent<controll_loading_game> ().save_game_boss_die ();

		Debug.Log(controll_game.levClass.dk[0]);
		Debug.Log(controll_game.levClass.dk[1]);
		Debug.Log(controll_game.levClass.dk[2]);
		Debug.Log(controll_game.levClass.dk[3]);
		
		// win becomes true if any of dk[0..3] equals 1 and false if all four are 0; if none is 1
		// but some hold other values, win keeps its previous value.
		if(controll_game.levClass.dk[0] ==1 ||controll_game.levClass.dk[1] ==1 || controll_game.levClass.dk[2]==1 ||controll_game.levClass.dk[3] ==1)
		{
			over.gameObject.GetComponent<script_game_over>().win = true;
		}
		if(controll_game.levClass.dk[0] ==0 &&controll_game.levClass.dk[1] ==0 && controll_game.levClass.dk[2]==0 &&controll_game.levClass.dk[3] ==0)
		{
			over.gameObject.GetComponent<script_game_over>().win = false;
		}

		// Disables the collider on "char_main (1)" under "aaaa" once the game-over screen is
		// shown.
		Transform char_main = GameObject.Find("aaaa").transform.FindChild("char_main (1)");
		char_main.gameObject.GetComponent<Collider2D>().enabled=false;
	}

	public void lolo()
	{
		Transform u_sung = GameObject.Find("boss").transform.FindChild("u_sung_1");
		// The effect goes one sorting order above the parent sprite on the same layer, so it draws
		// in front of it, and is parented to this object so it moves and is destroyed along with
		// it.
		GameObject obj = Instantiate(dfd, u_sung.position, Quaternion.identity) as GameObject;
		
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		obj.transform.parent = this.transform;
	}
	public void lolo1()
	{
		Transform u_sung = GameObject.Find("boss").transform.FindChild("u_sung_2");
		// lolo1 to lolo4 shift the spawn one unit from their u_sung point (x-1; x+1; x-1,y-1;
		// x+1,y+1) and set z to 1, while lolo uses the point unchanged.
		GameObject obj = Instantiate(dfd, new Vector3 (u_sung.position.x -1, u_sung.position.y, 1), Quaternion.identity) as GameObject;
		
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		obj.transform.parent = this.transform;
	}
	public void lolo2()
	{
		Transform u_sung = GameObject.Find("boss").transform.FindChild("u_sung_3");
		GameObject obj = Instantiate(dfd, new Vector3 (u_sung.position.x +1, u_sung.position.y, 1), Quaternion.identity) as GameObject;
		
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		obj.transform.parent = this.transform;
	}
	public void lolo3()
	{
		Transform u_sung = GameObject.Find("boss").transform.FindChild("u_sung_4");
		GameObject obj = Instantiate(dfd, new Vector3 (u_sung.position.x -1, u_sung.position.y -1, 1), Quaternion.identity) as GameObject;
		
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.transform.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		obj.transform.parent = this.transform;
	}
	public void lolo4()
	{
		Transform u_sung = GameObject.Find("boss").transform.FindChild("u_sung_5");
		GameObject obj = Instantiate(dfd, new Vector3 (u_sung.position.x +1, u_sung.position.y +1, 1), Quaternion.identity) as GameObject;
		
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
		obj.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		obj.transform.parent = this.transform;
	}
}
