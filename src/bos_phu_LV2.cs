/*
 * An enemy sub-boss that drifts sideways while a per-second lifetime counts down, then climbs off
 * screen, and calls `controll_game.boss_on` once, either when its time runs out or when two of
 * these have died. The static `boss_2` and `mbphu_chet` are shared by every instance, which is
 * what limits the boss call to one. Bullets only register after `lolo`, `lolo1` and `lolo2` have
 * together brought `soluong_trusung` from three to zero and re-enabled the collider. `reduceHP1`
 * then drains HP and drives a child bar; at zero it blackens the sprite, drops coins, plays three
 * timed sounds and destroys itself after 6 seconds.
 */
using UnityEngine;

public class bos_phu_LV2 : controll_dich {
	public int time_life;
	public float speed;
	public float speed_x;
	/// <summary>
	/// Once true, neither `countTime` nor `Update` in any instance calls `boss_on` again.
	/// </summary>
	public static bool boss_2;
	public int soluong_trusung;

	public GameObject dfd;
	public GameObject dfd11;

	public bool xxx_die;
	public int soluongtien;
	/// <summary>
	/// `Update` calls the boss when this reaches exactly 2.
	/// </summary>
	public static int mbphu_chet;

	void Start () {
		hp_bandau = HP_dich;
		// `OnTriggerEnter2D` ignores bullets until this reaches 0.
		soluong_trusung = 3;
		// `countTime` first runs after one second and then once per second.
		InvokeRepeating ("countTime", 1f, 1f);
	}

	void countTime(){
		if (click_main.check_stop == false) {
			if (time_life > 0) {
				time_life--;
			}

			// With `time_life` = 3, the boss is called on the third tick, by whichever instance
			// gets there first.
			if (time_life <= 0 && boss_2 == false) {
				boss_2 = true;
				Debug.Log (123);
				controll_game.xuathien_boss = true;
				Transform game_controll=GameObject.Find("game_controll").transform;
				game_controll.gameObject.GetComponent<controll_game>().boss_on ();
			}
		}
	}

	void Update () {
		if (click_main.check_stop == false) {
			if (time_life > 0) {
				// `time_life` changes only once a second, so for that whole second speed is
				// re-rolled every frame. The integer `Random.Range` excludes its maximum: (1,3)
				// gives 1 or 2, (-3,-1) gives -3 or -2, and (2,4) gives 2 or 3. At x = 4 exactly,
				// the first two checks both match and the second one wins.
				if (time_life % 5 == 0) {
					if (transform.localPosition.x >= -4f) {
						if (transform.localPosition.x <= 4f) {
							speed_x = Random.Range (1, 3);
						}
					}
					if (transform.localPosition.x >= 4f) {
						speed_x = Random.Range (-3, -1);
					}
					if (transform.localPosition.x <= -4f) {
						speed_x = Random.Range (2, 4);
					}
				}
				transform.Translate(new Vector3(speed_x,speed,0f)*Time.deltaTime);
				if (transform.localPosition.y <= -22f) {
					Destroy (this.gameObject);
				}
			}

			// After expiry the object rises 5 units per second faster until the y > 25 check
			// destroys it.
			if (time_life <= 0) {
				transform.Translate(new Vector3(speed_x,speed+5f,0f)*Time.deltaTime);
			}
		
			if (transform.localPosition.y > 25f) {
				Destroy (this.gameObject);
			}
		}
		// This runs outside the pause check. `xxx_die` keeps this instance from repeating the
		// call, and `boss_2` stops the others.
		if (mbphu_chet == 2 && xxx_die == false && boss_2 == false) {
			Debug.Log (1231);
			xxx_die = true;
			boss_2 = true;
			time_game.stoptime=true;
			controll_game.xuathien_boss = true;
			Transform game_controll=GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().boss_on ();
		}
	}

	public void OnTriggerEnter2D(Collider2D other) {   
		// The bullet is destroyed whatever its damage. HP is not changed here; when HP exceeds the
		// damage, only the bar is shown and the hit effect plays.
		if (other.tag == "dan"&&soluong_trusung==0) {
			if (HP_dich > other.gameObject.GetComponent<danControll> ().dame) {
				Transform loading_hptruphao=transform.FindChild("loading_hptruphao").transform;
				loading_hptruphao.gameObject.SetActive (true);

				Transform game_controll=GameObject.Find("game_controll").transform;
				game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb (transform.position); 
			}
			Destroy (other.gameObject);
		}
	}

	/// <summary>
	/// An instant kill. Unlike `reduceHP1`, it schedules no sounds or self-destruct, and it looks
	/// for the engine child under the parent.
	/// </summary>
	public void reduceHP_NT(){
		HP_dich = 0;
		if(HP_dich<=0){
			controll_game.maybay_die++;
			GameObject vanghoang = Instantiate (dfd11, transform.position, Quaternion.identity) as GameObject;
			vanghoang.transform.parent = transform;

			gameObject.GetComponent<Collider2D> ().enabled = false;
			transform.gameObject.GetComponent<SpriteRenderer> ().color = Color.black;

			if (mbphu_chet == 1) {
				gameObject.GetComponent<bos_phu_LV2> ().enabled = false;
			}
			gameObject.GetComponent<bos_phu_LV2> ().enabled = false;

			Transform boss_con=transform.parent;
			foreach (Transform child in boss_con.transform) {
				if(child.name=="dongco_mb (2)"){
					child.gameObject.SetActive (false);
				}
			}

			// Each coin spawns up to 3 units away on each axis from the local position.
			for (int i = 0; i < soluongtien; i++) {
				float th1 = Random.Range (-3f, 3f);
				float th2 = Random.Range (-3f, 3f);
				GameObject tienvang = Instantiate (tien [0], new Vector3 (transform.localPosition.x + th1, transform.localPosition.y+th2, 0), Quaternion.identity)as GameObject;
			}

			mbphu_chet++;
			Debug.Log(mbphu_chet);
		}
	}

	/// <summary>
	/// HP is clamped at 0, and a call after the killing one does nothing.
	/// </summary>
	public void reduceHP1(float hp){
		if (HP_dich <= 0) {
			return;
		}
		if (HP_dich > 0) {
			HP_dich -= hp;
		}
		if (HP_dich < 0) {
			HP_dich = 0;
		}

		Transform loading_hptruphao=transform.FindChild("loading_hptruphao").transform;
		// Percent of starting HP, truncated: with HP 30 of 120 it is 25, so the bar is set to 25.
		// Below 1% it becomes 0 and the bar is hidden.
		if ((int)((HP_dich / hp_bandau) * 100) > 0) {
			loading_hptruphao.gameObject.GetComponent<loading_truphao> ().time_hp_loading = (int)((HP_dich / hp_bandau) * 100);
			loading_hptruphao.gameObject.GetComponent<loading_truphao> ().run_HPPhao_boss ();
		}
		if ((int)((HP_dich / hp_bandau) * 100) <= 0) {
			loading_hptruphao.gameObject.SetActive(false);
		}

		// The collider is disabled here so no further bullet hits the wreck.
		if(HP_dich<=0){
			controll_game.maybay_die++;
			GameObject vanghoang = Instantiate (dfd11, transform.position, Quaternion.identity) as GameObject;
			vanghoang.transform.parent = transform;

			gameObject.GetComponent<Collider2D> ().enabled = false;
			transform.gameObject.GetComponent<SpriteRenderer> ().color = Color.black;

			if (mbphu_chet == 1) {
				gameObject.GetComponent<bos_phu_LV2> ().enabled = false;
			}

			foreach (Transform child in transform) {
				if(child.name=="dongco_mb (2)"){
					child.gameObject.SetActive (false);
				}
			}

			for (int i = 0; i < soluongtien; i++) {
				float th1 = Random.Range (-3f, 3f);
				float th2 = Random.Range (-3f, 3f);
				GameObject tienvang = Instantiate (tien [0], new Vector3 (transform.localPosition.x + th1, transform.localPosition.y+th2, 0), Quaternion.identity)as GameObject;
			}

			mbphu_chet++;
			Debug.Log(mbphu_chet);

			// The sounds are staggered at 1, 1.5 and 2 seconds, and the object is removed at 6
			// seconds.
			Invoke ("tuhuy", 6f);
			Invoke ("sound_1", 1f);
			Invoke ("sound_2", 1.5f);
			Invoke ("sound_3", 2f);
		}


	}

	void tuhuy(){
		Destroy (transform.gameObject);
	}

	void sound_1(){
		Transform sound=GameObject.Find("sound_boss_no1").transform;
		// A sound that is still playing is not restarted, so overlapping deaths do not cut it off.
		if (btnSound.sound_pau == false&&sound.gameObject.GetComponent<AudioSource>().isPlaying==false) {
			sound.GetComponent<AudioSource>().volume=1;
			sound.gameObject.GetComponent<AudioSource> ().Play ();
		}
	}

	void sound_2(){
		Transform sound=GameObject.Find("sound_boss_no2").transform;
		if (btnSound.sound_pau == false&&sound.gameObject.GetComponent<AudioSource>().isPlaying==false) {
			sound.GetComponent<AudioSource>().volume=1;
			sound.gameObject.GetComponent<AudioSource> ().Play ();
		}
	}

	void sound_3(){
		Transform sound=GameObject.Find("sound_boss_no3").transform;
		if (btnSound.sound_pau == false&&sound.gameObject.GetComponent<AudioSource>().isPlaying==false) {
			sound.GetComponent<AudioSource>().volume=1;
			sound.gameObject.GetComponent<AudioSource> ().Play ();
		}
	}

	/// <summary>
	/// `lolo`, `lolo1` and `lolo2` each count one turret down and explode a different child turret.
	/// The count changes only for objects named `MB_phu1` or `MB_phu2`. After a fourth call the
	/// count goes negative, and the collider is not enabled again.
	/// </summary>
	public void lolo(){
		if (name == "MB_phu1") {
			soluong_trusung--;
			if (soluong_trusung == 0) {
				Debug.Log (name);
				transform.GetComponent<Collider2D> ().enabled = true;
			}
		}
		if (name == "MB_phu2") {
			soluong_trusung--;
			if (soluong_trusung == 0) {
				transform.GetComponent<Collider2D> ().enabled = true;
			}
		}
		// The child path must exist in the hierarchy.
		Transform trusung=transform.FindChild("GameObject").transform.FindChild ("trusung_0 (1)").transform;
		GameObject cloneExplosion=Instantiate(dfd,trusung.position,Quaternion.identity)as GameObject;
		cloneExplosion.transform.parent = transform;
	}

	public void lolo1(){
		if (name == "MB_phu1") {
			soluong_trusung--;
			if (soluong_trusung == 0) {
				Debug.Log (name);
				transform.GetComponent<Collider2D> ().enabled = true;
			}
		}
		if (name == "MB_phu2") {
			soluong_trusung--;
			if (soluong_trusung == 0) {
				transform.GetComponent<Collider2D> ().enabled = true;
			}
		}
		Transform trusung=transform.FindChild("GameObject (2)").transform.FindChild ("trusung_0 (2)").transform;
		// Offset one unit left at z 1; `lolo2` uses one unit right.
		GameObject cloneExplosion=Instantiate(dfd,new Vector3(trusung.position.x-1f,trusung.position.y,1f),Quaternion.identity)as GameObject;
		cloneExplosion.transform.parent = transform;
	}

	public void lolo2(){
		if (name == "MB_phu1") {
			soluong_trusung--;
			if (soluong_trusung == 0) {
				Debug.Log (name);
				transform.GetComponent<Collider2D> ().enabled = true;
			}
		}
		if (name == "MB_phu2") {
			soluong_trusung--;
			if (soluong_trusung == 0) {
				transform.GetComponent<Collider2D> ().enabled = true;
			}
		}
		Transform trusung=transform.FindChild("GameObject (1)").transform.FindChild ("trusung_0 (3)").transform;
		GameObject cloneExplosion=Instantiate(dfd,new Vector3(trusung.position.x+1f,trusung.position.y,1f),Quaternion.identity)as GameObject;
		cloneExplosion.transform.parent = transform;
	}
}
