/*
 * Runs one boss part's health and death sequence. Damage comes in through reduceHP1 (direct hits)
 * and reduceHP_NT (one sixth of current HP per armed call). Once HP reaches 0, the part spawns
 * coins, turns the parent sprite black and uses Invoke timers to play three sounds, start the
 * Update fade and finally show the game-over panel. The static soluong_trusung is shared by every
 * instance and decides whether bullets touching this collider are handled at all.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scipt_boss2 : controll_dich
{

	public float HP_Boss;
	public int soluongtien;
	/// <summary>
	/// Static, so each Start resets it to 5 for every instance; OnTriggerEnter2D only reacts while
	/// it is 0.
	/// </summary>
	public static int soluong_trusung;
	/// <summary>
	/// Set once coins have dropped, so reduceHP1 spawns them a single time.
	/// </summary>
	public bool xxx_die = false;
	public bool check_mau = false;
	public GameObject dfd;
	public GameObject dfd11;
	void Start()
	{
		soluong_trusung = 5;
		// Scales HP by the upgrade level, adding one fifth per level. For example, HP 100 at level
		// 2 gives 100 + 2*100/5 = 140.
		HP_Boss += (script_char.bien_nangcap_danchinh) * HP_Boss / 5;
		// Taken after scaling, so this value is the 100% reference for the health bar in
		// reduceHP1.
		hp_bandau = HP_Boss;
	}
	// MAT KHI CAN 
	public float t = 1f;
	public float a = 1.2f;
	/// <summary>
	/// Runs only after batdau_lammo sets check_mau. Fades are per frame, so their speed depends on frame
	/// rate.
	/// </summary>
	void Update()
	{
		if (check_mau == true)
		{

			if (t > 0)
			{

				// From 1 at 0.01 per frame, t reaches 0 after about 100 frames.
				t -= 0.01f;

			}
			if (a > 0f)
			{
				// Starts at 1.2, so the parent stays opaque for about the first 20 frames.
				a -= 0.01f;
			}

			// Walks up to three levels below the parent and matches children by exact name, so
			// renamed objects are skipped silently.
			Transform parent = transform.parent;

				foreach (Transform child in parent.transform)
				{
					if (child.name == "u_sung_1" || child.name == "u_sung_2" || child.name == "u_sung_3" || child.name == "u_sung_4")
					{
						// Colour is set to black with alpha t, so these parts fade from black to
						// invisible as t drops.
						child.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, t);
					}


					foreach (Transform child1 in child.transform)
					{
						if (child1.name == "WhiteSmoke12(Clone)")
						{
							child1.gameObject.SetActive(false);
						}

						if (child1.name == "tru_phao2")
						{
							child1.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, t);
						}

						if (child1.name == "dan_bantron (1)")
						{
							child1.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, t);
						}

						foreach (Transform child2 in child1.transform)
						{


							if (child2.name == "WhiteSmoke12(Clone)")
							{
								child2.gameObject.SetActive(false);
								// The parent's alpha follows a only while a grandchild with this
								// name exists; otherwise the parent keeps its current colour.
								parent.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, a);
							}


						}
					}
				}
		}
	}

	public void reduceHP_NT()
	{
		// Each armed call consumes the flag, so one arming applies only one sixth cut.
		if (time_bom_boss == true)
		{
			time_bom_boss = false;
			// Takes one sixth of the current value, not of the starting HP. For example, 120
			// becomes 100, then 83.3.
			HP_Boss -= HP_Boss / 6;
			if (HP_Boss <= 0)
			{
				GameObject phut11 = Instantiate(dfd11, transform.position, Quaternion.identity) as GameObject;
				phut11.transform.parent = transform;
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.transform.parent.GetComponent<SpriteRenderer>().color = Color.black;
				Transform parent = transform.parent;

				foreach (Transform child in parent.transform)
				{
					if (child.name == "dongco_f4")
					{
						child.gameObject.SetActive(false);
					}
				}
				controll_game.check_mau100 = true;
				// This death path shows game over after 13 s and does not call boss2 or set
				// xxx_die.
				Invoke("batdau_lammo", 2);
				Invoke("hien_game_over", 13);
				Invoke("sound_1", 1);
				Invoke("sound_2", 1.5f);
				Invoke("sound_3", 2);
			}

			if (HP_Boss <= 0 && xxx_die == false)
			{
				for (int i = 0; i < soluongtien; i++)
				{

					float x_pos1 = Random.Range(-3f, 3f);
					float y_pos1 = Random.Range(-3f, 3f);
					// Coins are offset up to 3 units on each axis from localPosition.
					GameObject goinho11 = Instantiate(tien[0], new Vector3(transform.localPosition.x + x_pos1, transform.localPosition.y + y_pos1, 0.0f), Quaternion.identity) as GameObject;     // tien nho
				}
			}
		}
	}

	/// <summary>
	/// Direct damage; HP is clamped at 0 so the bar percentage never goes negative. Calls after the
	/// killing one do nothing.
	/// </summary>
	public void reduceHP1(float hp)
	{
		// Later hits return here, so the death sequence below starts at most once through this
		// method.
		if (HP_Boss <= 0)
		{
			return;
		}
		if (HP_Boss > 0)
		{
			HP_Boss -= hp;
		}

		if (HP_Boss < 0)
		{
			HP_Boss = 0;
		}
		Transform reset_thanhmau2 = transform.parent.FindChild("loading_hptruphao").transform;
		// The bar value is truncated to an int percent. For example, HP 35 of 140 gives 25. Any HP
		// under 1% truncates to 0, and the bar is then hidden instead of updated.
		if ((int)((HP_Boss / hp_bandau) * 100) > 0)
		{
			reset_thanhmau2.gameObject.GetComponent<loading_truphao>().time_hp_loading = (int)((HP_Boss / hp_bandau) * 100);
			reset_thanhmau2.gameObject.GetComponent<loading_truphao>().run_HPPhao_boss();

		}

		if ((int)((HP_Boss / hp_bandau) * 100) <= 0)
		{
			reset_thanhmau2.gameObject.SetActive(false);

		}

		if (HP_Boss <= 0 && xxx_die == false)
		{
			for (int i = 0; i < soluongtien; i++)
			{
				// Set inside the loop, so if soluongtien is 0 the flag stays false.
				xxx_die = true;
				float x_pos1 = Random.Range(-3f, 3f);
				float y_pos1 = Random.Range(-3f, 3f);
				GameObject goinho11 = Instantiate(tien[0], new Vector3(transform.position.x + x_pos1, transform.position.y + y_pos1, 0.0f), Quaternion.identity) as GameObject;     // tien nho
			}
		}
		// Timeline after death: sound_1 at 1 s, sound_2 at 1.5 s, sound_3 and the fade at 2 s,
		// game over at 10 s.
		if (HP_Boss <= 0)
		{
			Transform game_controll = GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().boss2();
			GameObject phut11 = Instantiate(dfd11, transform.position, Quaternion.identity) as GameObject;
			phut11.transform.parent = transform;
			gameObject.GetComponent<Collider2D>().enabled = false;
			gameObject.transform.parent.GetComponent<SpriteRenderer>().color = Color.black;
			Transform parent = transform.parent;

			foreach (Transform child in parent.transform)
			{
				if (child.name == "dongco_f4")
				{
					child.gameObject.SetActive(false);
				}
			}
			// dong cui qua
			controll_game.check_mau100 = true;
			Invoke("batdau_lammo", 2);
			Invoke("hien_game_over", 10);
			Invoke("sound_1", 1);
			Invoke("sound_2", 1.5f);
			Invoke("sound_3", 2);
		}
	}


	/// <summary>
	/// Starts the Update fade and sets the shared khoadan_main1 flag on script_char.
	/// </summary>
	void batdau_lammo()
	{
		check_mau = true;
		script_char.khoadan_main1 = true;
	}
	/// <summary>
	/// Each sound method looks up its source by name, plays only when sound is not paused and the
	/// source is idle, and forces full volume.
	/// </summary>
	void sound_1()
	{
		Transform nhactango3 = GameObject.Find("sound_boss_no1").transform;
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

	/// <summary>
	/// Disables script_char on the object named "control", activates the game-over panel and saves,
	/// then decides win from the four dk entries.
	/// </summary>
	void hien_game_over()
	{
		// ==========  XU LY KHI HET GIO
		Transform control = GameObject.Find("control").transform;
		control.gameObject.GetComponent<script_char>().enabled = false;

		Transform game_over = GameObject.Find("game_over_main").transform.FindChild("game_over");
		game_over.gameObject.SetActive(true);
		Transform game_save = GameObject.Find("save_game_controll").transform;
		game_save.gameObject.GetComponent<controll_loading_game>().save_game_boss_die();
		Debug.Log(controll_game.levClass.dk[0]);
		Debug.Log(controll_game.levClass.dk[1]);
		Debug.Log(controll_game.levClass.dk[2]);
		Debug.Log(controll_game.levClass.dk[3]);
		// Win if any entry equals 1 and lose if all four equal 0. With other values, such as 2
		// everywhere, win keeps whatever it held before.
		if (controll_game.levClass.dk[0] == 1 || controll_game.levClass.dk[1] == 1 || controll_game.levClass.dk[2] == 1 || controll_game.levClass.dk[3] == 1)
		{
			game_over.gameObject.GetComponent<script_game_over>().win = true;
		}
		if (controll_game.levClass.dk[0] == 0 && controll_game.levClass.dk[1] == 0 && controll_game.levClass.dk[2] == 0 && controll_game.levClass.dk[3] == 0)
		{
			game_over.gameObject.GetComponent<script_game_over>().win = false;
		}
	}
	public void OnTriggerEnter2D(Collider2D other)
	{
		// Bullets are ignored while soluong_trusung is nonzero. This handler never lowers HP
		// itself.
		if (other.tag == "dan" && soluong_trusung == 0)
		{
			// The health bar and impact effect appear only when the bullet's dame is less than the
			// remaining HP. The bullet is destroyed either way.
			if (HP_Boss > other.gameObject.GetComponent<danControll>().dame)
			{
				Transform reset_thanhmau = transform.parent.FindChild("loading_hptruphao").transform;
				reset_thanhmau.gameObject.SetActive(true);
				Transform game_controll = GameObject.Find("game_controll").transform;
				game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			}
			Destroy(other.gameObject);
		}
	}

	/// <summary>
	/// The lolo methods spawn the dfd particle prefab at one named child: u_sung_4, 3, 2, 1, and
	/// sung_xoay_boss02 for lolo4.
	/// </summary>
	public void lolo()
	{
		Transform u_sung = GameObject.Find("Messerschmitt_Bf_109").transform.FindChild("u_sung_4");

		GameObject phut = Instantiate(dfd, u_sung.position, Quaternion.identity) as GameObject;
		// Drawn 5 sorting orders above the parent sprite and on its sorting layer, so the
		// particles show in front of the body.
		phut.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 5; ;
		phut.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		// Parented here so the effect follows this part as it moves.
		phut.transform.parent = transform;
	}
	public void lolo1()
	{
		Transform u_sung = GameObject.Find("Messerschmitt_Bf_109").transform.FindChild("u_sung_3");

		GameObject phut1 = Instantiate(dfd, u_sung.position, Quaternion.identity) as GameObject;
		phut1.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 5; ;
		phut1.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;

		phut1.transform.parent = transform;
	}
	public void lolo2()
	{
		Transform u_sung = GameObject.Find("Messerschmitt_Bf_109").transform.FindChild("u_sung_2");

		GameObject phut2 = Instantiate(dfd, u_sung.position, Quaternion.identity) as GameObject;
		phut2.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 5; ;
		phut2.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;

		phut2.transform.parent = transform;
	}
	public void lolo3()
	{
		Transform u_sung = GameObject.Find("Messerschmitt_Bf_109").transform.FindChild("u_sung_1");

		GameObject phut3 = Instantiate(dfd, u_sung.position, Quaternion.identity) as GameObject;
		phut3.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 5; ;
		phut3.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;

		phut3.transform.parent = transform;
	}
	public void lolo4()
	{
		Transform sung_xoay = GameObject.Find("Messerschmitt_Bf_109").transform.FindChild("sung_xoay_boss02");

		GameObject phut4 = Instantiate(dfd, sung_xoay.position, Quaternion.identity) as GameObject;
		phut4.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingOrder = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 5; ;
		phut4.gameObject.GetComponent<ParticleSystem>().GetComponent<ParticleSystemRenderer>().sortingLayerName = transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;

		phut4.transform.parent = transform;
	}



}
