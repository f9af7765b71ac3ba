/*
 * Controls the player craft in a Unity scene. A self-rescheduling Invoke loop spawns upward
 * bullets. 2D trigger contacts, chosen by the other collider's tag, apply pickups, damage, coin
 * combos and rescue zones. Update runs the coin-combo and shield timers. Health (HP_char out of
 * hp_ould) and shield energy (giap_nangluong out of 200) are public statics that other classes can
 * read, and each change is mirrored into phantram_HP or phantram_Giap before the matching bar's
 * changeSprite is called. When the shield empties, by damage or after 10 s, vongtron_giap_out
 * swaps the HUD back to the HP bar and fades the four obs particle glows out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class script_char_demo : MonoBehaviour {

	/// <summary>
	/// Bullet prefabs; only dan[0] is spawned, and it must carry a script_dan component, which
	/// receives the flight direction and dame_dan.
	/// </summary>
	public GameObject[] dan;
	/// <summary>
	/// Damage copied into each new bullet; each box_nangcap pickup adds 5, so 10 becomes 15, and
	/// only bullets spawned afterwards carry the new value.
	/// </summary>
	public int dame_dan;
	public int dame_add;
	/// <summary>
	/// Divisor of the 0.32 s fire interval: 1 gives 0.32 s and 2 gives 0.16 s. The upgrade pickup
	/// sets it back to 1.
	/// </summary>
	public static float trangthai_dongbang = 1;
	public static float trangthai_dongbang_speed = 1;
	/// <summary>
	/// Current health, set to 100 by Start. Heals clamp it to hp_ould, rocket hits floor it at 10,
	/// and bullets and enemy contact floor it at 0.
	/// </summary>
	public static int HP_char ;
	public static int solan_add_dame;
	public static bool check_andame;
	public static bool check_anmau;
	public static bool check_angiap;

	public static bool check_cuu_sos;
	/// <summary>
	/// Shield energy, filled to 200 by a shield pickup; phantram_Giap is derived from it as
	/// giap_nangluong * 100 / 200 in integer math, so 150 gives 75.
	/// </summary>
	public static int giap_nangluong;
	public static int sieu_bom;
	public static int phantram_HP;
	public static int phantram_Giap;
	/// <summary>
	/// Maximum health and the divisor of every phantram_HP calculation; it must stay above 0, since
	/// integer division by zero throws.
	/// </summary>
	public int hp_ould;
	public int numRocket;
	/// <summary>
	/// Four particle systems whose start-color alpha forms the shield glow; indices 0 to 3 are
	/// used, so the array needs four entries, each with a ParticleSystem.
	/// </summary>
	public GameObject[] obs;
	// Use this for initialization
	void Start () {
		// Firing starts switched off: dan_sinh and dan_sinhaaaaa spawn nothing until tatdan is set
		// to false.
		tatdan = true; 

			 HP_char = 100;
		hp_ould= 100;
		 	phantram_HP = 100;

			// The glow starts hidden: each system fades from its current alpha over 3 s and then
			// ends at alpha 0.
			StartCoroutine(changeColorPartical(obs[0],3f,-1,0.49019608f));
			StartCoroutine(changeColorPartical(obs[1],3f,-1,0.30980393f));
			StartCoroutine(changeColorPartical(obs[2],3f,-1,1f));
StartCoroutine(changeColorPartical(obs[3],3f,-1,1f));
	}

	/// <summary>
	/// Fades the glow alpha over `times` seconds in 10 equal steps. direction = -1 fades it out, and the
	/// alpha is then forced to 0. direction = 1 first zeroes the alpha and then adds up to maxC. Example:
	/// maxC 0.49, times 3 gives steps of 0.049 every 0.3 s.
	/// </summary>
	IEnumerator changeColorPartical(GameObject p, float times, int direction, float maxC) {
	
// Captured once, so the final write of the fade-out puts back these RGB values with alpha 0.
Color32 oldColor = (Color32)p.GetComponent<ParticleSystem>().startColor;
	if (direction == -1) {
		for(int i =0; i< 10; i ++) {
		
			changeeColor(p, maxC/10*direction);
			yield return new WaitForSeconds(times/10f);
		}

		p.GetComponent<ParticleSystem>().startColor = new Color32(oldColor.r, oldColor.g, oldColor.b, 0);
	}
	else {
		// The fade-in starts from transparent: subtracting the old alpha zeroes it, so the 10
		// steps end near maxC.
		p.GetComponent<ParticleSystem>().startColor = (Color)oldColor - new Color(0,0,0, oldColor.a/255f );
		for(int i =0; i< 10; i ++) {
		
			changeeColor(p, maxC/10*direction);
			yield return new WaitForSeconds(times/10f);
		}

	}
		

	}

	/// <summary>
	/// Adds C1 to the alpha of the start color and keeps its RGB, so a negative C1 fades. It
	/// changes the color that newly emitted particles get.
	/// </summary>
	void changeeColor(GameObject p, float C1) {
			p.GetComponent<ParticleSystem>().startColor = p.GetComponent<ParticleSystem>().startColor +   new Color(0, 0,0,        C1);
	}

/// <summary>
/// Seconds since the last shield pickup; it only counts while giap_an is true.
/// </summary>
public float time_giap_an;
	public bool giap_an;
	// Update is called once per frame
	public int dem_an_coind = 1;
	public bool nhac_next_coind;
	public float time_an_coind;

	void Update() {


		// Coin combo window: each coin resets time_an_coind to 0, and once 2 s pass without a coin
		// the index drops back to 1, so the next coin plays sound_sao2 again.
		if(nhac_next_coind) {
			if(time_an_coind < 2.0f) {
				time_an_coind += Time.deltaTime;
			}
			if(time_an_coind >= 2f) {
				dem_an_coind = 1;
			}
		}
		// The shield lasts 10 s from pickup. After that the energy and percent are zeroed, the
		// ring is hidden and vongtron_giap_out restores the HP HUD, however much energy was left.
		if(giap_an) {
				time_giap_an += Time.deltaTime;

				if(time_giap_an >= 10f) {
					giap_an = false;
					giap_nangluong = 0;
					phantram_Giap = 0;
					Transform vongtrongiap = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform ;
					vongtrongiap.gameObject.SetActive(false);
						vongtron_giap_out();
				}
		}

		// While vacham_HP is set, the speed is assigned 10, raised by the frame time and then
		// clamped back, so each frame leaves it at exactly 10.
		if(vacham_HP== true) {
			code_roi_free.speed_demo_tructhang = 10;
			code_roi_free.speed_demo_tructhang += Time.deltaTime;
			if(code_roi_free.speed_demo_tructhang >=  10) {
				code_roi_free.speed_demo_tructhang = 10;
			}
		}
		
	}

	/// <summary>
	/// Starts the firing loop: the first shot comes after 0.32 / trangthai_dongbang seconds, and
	/// each dan_sinh call then schedules the next.
	/// </summary>
	public void sinhdan_demo() {
		Invoke ("dan_sinh", 0.32f/trangthai_dongbang);
	}

	public static bool tatdan;

	/// <summary>
	/// Fires one bullet at once, then hands over to the dan_sinh loop; it does nothing while tatdan
	/// is true.
	/// </summary>
	public void dan_sinhaaaaa() {
		if (tatdan != true) {
			Transform sound_danr = GameObject.Find ("sound_quanta sung nho").transform;
			if ((btnSound.sound_pau != true) && (sound_danr.gameObject.GetComponent<AudioSource>().isPlaying == false)) {
				sound_danr.GetComponent<AudioSource> ().volume = 1f;
				sound_danr.gameObject.GetComponent<AudioSource> ().Play ();
			}
			GameObject go = Instantiate (dan [0], this.transform.position, Quaternion.identity) as GameObject;
			go.GetComponent<script_dan> ().huong_danbay = Vector3.up;
			go.GetComponent<script_dan> ().dame = dame_dan;
			Invoke ("dan_sinh", 0.32f / trangthai_dongbang);
		}
	}

	/// <summary>
	/// One tick of the firing loop. The gun sound is checked before tatdan, so it can play even
	/// when no bullet spawns. The loop stops, with no further Invoke, once check_stop or tatdan is
	/// true, and only a new call to sinhdan_demo or dan_sinhaaaaa starts it again.
	/// </summary>
	void dan_sinh() {
		if (click_main.check_stop != true) {
			Transform sound_danr = GameObject.Find ("sound_quanta sung nho").transform;
			if ((btnSound.sound_pau != true) && (sound_danr.gameObject.GetComponent<AudioSource>().isPlaying == false)) {
				sound_danr.GetComponent<AudioSource> ().volume = 1f;
				sound_danr.gameObject.GetComponent<AudioSource> ().Play ();
			}
			if (tatdan != true) {
				// Each bullet starts at the craft's position and flies along Vector3.up with the
				// current dame_dan.
				GameObject go = Instantiate (dan [0], this.transform.position, Quaternion.identity) as GameObject;
				go.GetComponent<script_dan> ().huong_danbay = Vector3.up;
				go.GetComponent<script_dan> ().dame = dame_dan;
				Invoke ("dan_sinh", 0.32f / trangthai_dongbang);
			}
		}
	}

	/// <summary>
	/// Each tag is tested in its own if, so a contact runs only the block for its tag. The health,
	/// shield and rocket blocks end by calling hienthi_thanhmau and resetting time_an_hien_mauGiap.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "box_nangcap") {
			controll_game_demo.stoptime_demo = false;
			check_andame = true;;
			Transform sound_powerup = GameObject.Find ("sound_power up").transform;
			if ((btnSound.sound_pau != true) && (sound_powerup.gameObject.GetComponent<AudioSource>().isPlaying == false)) {
				sound_powerup.GetComponent<AudioSource> ().volume = 1f;
				sound_powerup.gameObject.GetComponent<AudioSource> ().Play ();
			}
			// Upgrade pickup: 5 more bullet damage, normal time scale, and the fire interval back
			// to 0.32 s.
			dame_dan += 5;
			check_andame = true;;
			Destroy (other.gameObject);
			Time.timeScale = 1;
			trangthai_dongbang_speed = 6;
			
			trangthai_dongbang = 1;
		}

		if (other.tag == "box_mau") {
			check_anmau = true;
			controll_game_demo.stoptime_demo = false;
			controll_game_demo.soluong_die = 4;

			Transform sound_hoimau = GameObject.Find ("sound_hoimau").transform;
				if ((btnSound.sound_pau != true) && (sound_hoimau.gameObject.GetComponent<AudioSource> ().isPlaying == false)) {
					sound_hoimau.gameObject.GetComponent<AudioSource> ().volume = 1f;
					sound_hoimau.gameObject.GetComponent<AudioSource> ().Play ();
				}


			// Heals 15 and clamps to hp_ould: 40 becomes 55 (55%), and 90 becomes 105 and then 100
			// (100%). The pickup is destroyed only inside this check.
			if (phantram_HP <= 100) {
				HP_char += 15;

				if (HP_char > hp_ould) {
					HP_char = hp_ould;
				}
				phantram_HP = HP_char * 100 / hp_ould;

				Transform hp_loading_main = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
			HP_loading.HP_load = phantram_HP;
				hp_loading_main.gameObject.GetComponent<HP_loading> ().changeSprite();

				Destroy (other.gameObject);

			}
			hienthi_thanhmau();
			time_an_hien_mauGiap = 0;
		}

		if (other.tag == "box_giap") {
			
			check_angiap = true;
			controll_game_demo.soluong_die = 4;
			Transform sound_batkhien = GameObject.Find ("sound_batkhien").transform;
			if ((btnSound.sound_pau != true) && (sound_batkhien.gameObject.GetComponent<AudioSource>().isPlaying == false)) {
				sound_batkhien.gameObject.GetComponent<AudioSource> ().volume = 1f;
				sound_batkhien.gameObject.GetComponent<AudioSource> ().Play ();
			}

		// The shield-off sound is muted and paused here; vongtron_giap_out sets its volume back to
		// 1 when the shield ends.
		Transform sound_tatkhien = GameObject.Find ("sound_tat khien").transform;
			sound_tatkhien.gameObject.GetComponent<AudioSource> ().volume = 0f;
					sound_tatkhien.gameObject.GetComponent<AudioSource> ().Pause ();


			// A pickup refills the shield to the full 200, whatever was left.
			giap_nangluong = 200;
			phantram_Giap = 100;
			Transform hp_loading1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
			hp_loading1.gameObject.GetComponent<Giap_loading_scrip> ().changeSprite();

			Destroy (other.gameObject);

			// Switches the HUD to shield mode: the shield bar and giap223 are shown, and the HP
			// bar and mau22 are hidden. The reverse switch runs wherever the shield empties.
			Transform hpp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
			hpp_loader1.gameObject.SetActive(true);

			Transform hpp_loader2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
			hpp_loader2.gameObject.SetActive(false);

			Transform hpp_loader3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform ;
			hpp_loader3.gameObject.SetActive(false);

			Transform hpp_loader4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform ;
			hpp_loader4.gameObject.SetActive(true);

			Transform vongtrongiap = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform ;
			vongtrongiap.gameObject.SetActive(true);

			// direction = 1 fades the glow in to each system's maxC.
			StartCoroutine(changeColorPartical(obs[0],3f, 1,0.49019608f));
			StartCoroutine(changeColorPartical(obs[1],3f, 1,0.30980393f));
		StartCoroutine(changeColorPartical(obs[2],3f, 1,1f));
		StartCoroutine(changeColorPartical(obs[3],3f, 1,1f));
			// Restarts the 10 s shield timer that Update checks.
			time_giap_an = 0;
			giap_an = true;
			hienthi_thanhmau();
			time_an_hien_mauGiap = 0;
		}

		// Rocket hit: the damage goes to the shield first. The rocket object is destroyed only in
		// the no-shield branch, and only while HP is above zero.
		if (other.tag == "box_rocket") {
			vacham_HP = true;
			controll_game_demo.stoptime_demo = true;
			GameObject.Find("game_controll").gameObject.GetComponent<controll_game_demo> ().chay_add_hp ();
			// Shield covers the whole rocket.
			if (giap_nangluong >= other.gameObject.GetComponent<rocket_dich> ().dame_tenlua) {
				if (giap_nangluong > 0) {
					// Example: shield 200 and rocket 50 leave 150 (75%). Shield 50 and rocket 50
					// leave 0, and the block below ends the shield.
					giap_nangluong -= other.gameObject.GetComponent<rocket_dich> ().dame_tenlua;
					phantram_Giap = giap_nangluong * 100 / 200;
					Transform hpp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
					hpp_loader1.gameObject.GetComponent<Giap_loading_scrip> ().changeSprite();
				}
				if (giap_nangluong <= 0) {
					Transform hp_load3_1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
					hp_load3_1.gameObject.SetActive(false);

					Transform hp_load3_2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
					hp_load3_2.gameObject.SetActive(true);

					Transform hp_load3_3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform ;
					hp_load3_3.gameObject.SetActive(true);

					Transform hp_load3_4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform ;
					hp_load3_4.gameObject.SetActive(false);

					Transform vongtrongiap = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform ;
					vongtrongiap.gameObject.SetActive(false);

			StartCoroutine(changeColorPartical(obs[0],3f,-1,0.49019608f));
			StartCoroutine(changeColorPartical(obs[1],3f,-1,0.30980393f));
			StartCoroutine(changeColorPartical(obs[2],3f,-1,1f));
StartCoroutine(changeColorPartical(obs[3],3f,-1,1f));
		vongtron_giap_out();
		giap_an = false;

				}
			}
			// Some shield is left but covers only part of the rocket. Example: shield 30, rocket 50,
			// khien_maybay 0 gives an HP loss of 20, and the shield is emptied.
			else if (giap_nangluong > 0 && giap_nangluong < other.gameObject.GetComponent<rocket_dich> ().dame_tenlua) {


					Transform hp_loader2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
				hp_loader2.gameObject.SetActive(false);

				Transform hp_loader214 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
				hp_loader214.gameObject.SetActive(true);

				Transform hp_loader213 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform ;
				hp_loader213.gameObject.SetActive(true);

				Transform hp_loader212 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform ;
				hp_loader212.gameObject.SetActive(false);

						int dame_con_lai =other.gameObject.GetComponent<rocket_dich> ().dame_tenlua - giap_nangluong;
						// khien_maybay cuts damage by 40% of its own value in integer math: 5
						// gives 2, 3 gives 1 and 2 gives 0.
						HP_mau_bi_mat = dame_con_lai - khien_maybay * 40 / 100;
						HP_char -= HP_mau_bi_mat;
						phantram_HP = HP_char * 100 / hp_ould;
						// A rocket never leaves health at or below 0 here; any such result is set
						// to 10 (10%).
						if (HP_char <= 0) {
							phantram_HP = 10;
							HP_char = 10;
						}
				Transform hp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
				hp_loader1.gameObject.GetComponent<HP_loading> ().changeSprite();
				
				giap_nangluong = 0;
				phantram_Giap = 0;

				Transform vongtrongiap = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform ;
					vongtrongiap.gameObject.SetActive(false);

			StartCoroutine(changeColorPartical(obs[0],3f,-1,0.49019608f));
			StartCoroutine(changeColorPartical(obs[1],3f,-1,0.30980393f));
			StartCoroutine(changeColorPartical(obs[2],3f,-1,1f));
StartCoroutine(changeColorPartical(obs[3],3f,-1,1f));
		vongtron_giap_out();
		giap_an = false;
			}
			else if (giap_nangluong == 0) {
				// With no shield, the full rocket damage minus the khien_maybay cut is taken: HP
				// 100 and rocket 30 give 70 (70%).
				if (HP_char > 0) {
						Destroy (other.gameObject);
							Transform hp_loader = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
					hp_loader.gameObject.SetActive(false);

					Transform hp_loa2der = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
				hp_loa2der.gameObject.SetActive(true);

						HP_mau_bi_mat = other.gameObject.GetComponent<rocket_dich> ().dame_tenlua - khien_maybay * 40 / 100;
						HP_char -= HP_mau_bi_mat;
						phantram_HP = HP_char * 100 / hp_ould;
				Transform hp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
				hp_loader1.gameObject.GetComponent<HP_loading> ().changeSprite();
				}
				 // This check also runs when the hit above was skipped, so HP left at 0 by bullets
				 // or enemy contact is raised to 10 here.
				 if (HP_char <= 0) {
					 phantram_HP = 10;
					 
					 HP_char = 10;
					Transform hp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
				hp_loader1.gameObject.GetComponent<HP_loading> ().changeSprite();
				}
			}
			hienthi_thanhmau();
			time_an_hien_mauGiap = 0;
		}

		if (other.tag == "box_sos") {
			// Counts overlapping rescue zones in a static shared by every instance;
			// OnTriggerExit2D counts down and stops the rescue sound only when the count reaches
			// 0.
			check_soundSOS_SL ++;
			if (check_soundSOS == false) {
				check_soundSOS = true;
				Transform sound_sosbatdau = GameObject.Find( "sound_sosbatdau" ).transform;
						if(( btnSound.sound_pau != true) && ( sound_sosbatdau.gameObject.GetComponent<AudioSource> ().isPlaying == false)){
							sound_sosbatdau.gameObject.GetComponent<AudioSource> ().volume = 1f;
						sound_sosbatdau.gameObject.GetComponent<AudioSource> ().enabled = true;
																				sound_sosbatdau.gameObject.GetComponent<AudioSource> ().Play();

						}
			}
			// This is not an else: on the first entry the flag was just set, so the rescue loop
			// sound is also tried in the same call.
			if (check_soundSOS == true) {
				Transform sound_sosdangcuu = GameObject.Find( "sound_sosdangcuu" ).transform;
					if(( btnSound.sound_pau != true) && ( sound_sosdangcuu.gameObject.GetComponent<AudioSource> ().isPlaying == false)){
					sound_sosdangcuu.gameObject.GetComponent<AudioSource> ().volume = 1f;
						sound_sosdangcuu.gameObject.GetComponent<AudioSource> ().enabled = true;
																				sound_sosdangcuu.gameObject.GetComponent<AudioSource> ().Play();

						}
			}


			Transform lode = other.transform.FindChild("cuu_loading").transform.FindChild("time_loading").transform;
			// A zone whose loading_this is already set is skipped, so entering it again does not
			// start a second timer.
			if (lode.gameObject.GetComponent<loading>().loading_this != true) {
				lode.gameObject.GetComponent<loading>().loading_this = true;
				Transform cuu_loading = other.transform.FindChild("cuu_loading").transform;
					cuu_loading.gameObject.SetActive(true);
			
				vacham_sos = true;

				Transform cuu_ok = GameObject.Find("cuu_mb").transform.FindChild("cuu_ok").transform;
				cuu_ok.gameObject.SetActive(true);

				// hack_time is started with this component's StartCoroutine, so it runs on this
				// object and stops if this object is disabled or destroyed.
				StartCoroutine(lode.gameObject.GetComponent<loading>().hack_time(40, other.gameObject));
				lode.gameObject.GetComponent<loading>().hien_camxuc = other.gameObject;
			}
		}

		if (other.tag == "box_tien") {

			// A coin adds 1 to the static coin count and 2 to the score.
			an_tien++;
			Transform score_main = GameObject.Find ("score_main").transform;
			score_main.gameObject.GetComponent<socre_timdiem> ().addScore (2);
			score_main.gameObject.GetComponent<socre_timdiem> ().changeSprite();
				nhac_next_coind = true;
				time_an_coind = 0;

				
				// The index goes from 1 to 2 and on up to 8, and 8 wraps to 1, so successive coins
				// play sound_sao2 through sound_sao7 and then sound_sao1.
				if(dem_an_coind <= 7) {


					dem_an_coind ++;
					
				


				} 

					if (dem_an_coind == 8 ) {
						dem_an_coind =1;
					}

					// nhac_next_coind was set to true just above, so this check passes for every
					// coin.
					if (nhac_next_coind|| time_an_coind < 1f) {
					Transform sound_phatsao = GameObject.Find("sound_sao" + dem_an_coind).transform;
				
					if ((sound_phatsao.gameObject.GetComponent<AudioSource> ().isPlaying != true) && (btnSound.sound_pau != true))
					{
						sound_phatsao.gameObject.GetComponent<AudioSource> ().volume = 1f;
							
							sound_phatsao.gameObject.GetComponent<AudioSource> ().Play ();

					}
				}

		}

		if (other.tag == "box_dan") {
		
			// Enemy bullets hurt only when no shield energy is left. While any shield remains this
			// block does nothing.
			if (giap_nangluong <= 0f) {
				 Transform noiD = GameObject.Find ("dialogue_tb bi trung dan").transform;
					if ((btnSound.sound_pau != true) && (noiD.gameObject.GetComponent<AudioSource>().isPlaying == false)) {
						noiD.gameObject.GetComponent<AudioSource> ().volume = 1f;
						noiD.gameObject.GetComponent<AudioSource> ().Play ();
					}

					Transform hpp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
					hpp_loader1.gameObject.SetActive(false);

					Transform hpp_loader2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
					hpp_loader2.gameObject.SetActive(true);

					Transform hpp_loader3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform ;
					hpp_loader3.gameObject.SetActive(true);

					Transform hpp_loader4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform ;
					hpp_loader4.gameObject.SetActive(false);
			if (HP_char >0) {
						// Unity names instantiated copies with a (Clone) suffix. Clones of dan_a
						// read their damage from a dan component and all other bullets from
						// danControll; both values are cast to int and reduced by the khien_maybay
						// cut.
						if (other.name != "dan_a(Clone)") {
							HP_mau_bi_mat = (int)other.gameObject.GetComponent<danControll> ().dame  - khien_maybay * 40 / 100;
							HP_char -= HP_mau_bi_mat;
							phantram_HP = HP_char * 100 / hp_ould;
						} else {
							HP_mau_bi_mat = (int)other.gameObject.GetComponent<dan> ().dame - khien_maybay * 40 / 100;
							HP_char -= HP_mau_bi_mat;
							phantram_HP = HP_char * 100 / hp_ould;
						}

					Transform hp_loader = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
					hp_loader.gameObject.GetComponent<HP_loading> ().changeSprite();
				}
				// Bullets floor health at 0, while rocket hits floor it at 10.
				if (HP_char <= 0) {
					HP_char = 0;
					phantram_HP = 0;
				}

			}
		}

			if (other.tag == "box_quandich") {
					print (123);
				// Enemy contact costs 10 shield energy while at least 10 is left: 15 becomes 5
				// (2%).
				if (giap_nangluong >= 10f) {
					if (giap_nangluong > 0) {
						giap_nangluong -= 10;
						phantram_Giap = giap_nangluong * 100 / 200;
						Transform hpp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
						hpp_loader1.gameObject.GetComponent<Giap_loading_scrip> ().changeSprite();
					}
					if (giap_nangluong <= 0) {
							giap_nangluong = 0;
							phantram_Giap = 0;
						Transform hp_load3_1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
						hp_load3_1.gameObject.SetActive(false);

						Transform hp_load3_2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
						hp_load3_2.gameObject.SetActive(true);

						Transform hp_load3_3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform ;
						hp_load3_3.gameObject.SetActive(true);

						Transform hp_load3_4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform ;
						hp_load3_4.gameObject.SetActive(false);

						Transform vongtrongiap = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform ;
						vongtrongiap.gameObject.SetActive(false);

			StartCoroutine(changeColorPartical(obs[0],3f,-1,0.49019608f));
			StartCoroutine(changeColorPartical(obs[1],3f,-1,0.30980393f));
			StartCoroutine(changeColorPartical(obs[2],3f,-1,1f));
		StartCoroutine(changeColorPartical(obs[3],3f,-1,1f));
		vongtron_giap_out();
		giap_an = false;
					}
				}
				else {
								// This branch runs when the shield is below 10, including a
								// remainder of 1 to 9 from earlier hits. The HUD switches to the
								// HP bar while giap_nangluong keeps that remainder.
								Transform hp_loader2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
					hp_loader2.gameObject.SetActive(false);

					Transform hp_loader214 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
					hp_loader214.gameObject.SetActive(true);

					Transform hp_loader213 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform ;
					hp_loader213.gameObject.SetActive(true);

					Transform hp_loader212 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform ;
					hp_loader212.gameObject.SetActive(false);
					// Once the shield is below 10, only these enemy names deal contact damage, a flat
					// 10 minus the khien_maybay reduction.
					if ((other.name == "mb_b1") || (other.name == "mb_b2") || (other.name == "mb_c1")) {

						if (HP_char > 0) {
						// Flat contact damage: with khien_maybay 5, HP drops by 10 - 2 = 8.
						HP_mau_bi_mat = 10 - khien_maybay * 40 / 100;
						HP_char -= HP_mau_bi_mat;
						phantram_HP = HP_char * 100 / hp_ould;
						Transform hp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
					hp_loader1.gameObject.GetComponent<HP_loading> ().changeSprite();
						}

					if (HP_char <= 0) {
					Transform hp_loader1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
				hp_loader1.gameObject.GetComponent<HP_loading> ().changeSprite();
						HP_char = 0;
						phantram_HP = 0;
					}

					}
				}
			}
	}

	/// <summary>
	/// Leaving a rescue zone undoes what OnTriggerEnter2D started. The shared zone count goes down,
	/// and if the zone's loading was running it is stopped and its progress bar, emotes, line and
	/// rescue UI are reset.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {
		if (other.tag == "box_sos") {
			
			check_soundSOS_SL--;
			if ((check_soundSOS == true)  && (check_soundSOS_SL == 0)) {
				check_soundSOS = false;
				
				Transform sound_sosdangcuu = GameObject.Find ("sound_sosdangcuu").transform;
				// While sound is globally paused, the rescue loop source is left enabled.
				if (btnSound.sound_pau != true) {
						sound_sosdangcuu.gameObject.GetComponent<AudioSource> ().enabled = false;
						sound_sosdangcuu.gameObject.GetComponent<AudioSource> ().Pause ();
					}
			}


			Transform lode = other.transform.FindChild("cuu_loading").transform.FindChild("time_loading").transform;
			if (lode.gameObject.GetComponent<loading>().loading_this == true) {
				lode.gameObject.GetComponent<loading>().loading_this = false;


				Transform sound_vaocuu = GameObject.Find ("sound_vao cuu dong doi").transform;
			sound_vaocuu.gameObject.GetComponent<AudioSource> ().enabled = false;


						Transform lode1 = other.transform.Find("cuu_loading").transform.FindChild("time_loading").transform;
					
			lode1.gameObject.GetComponent<loading>().hien_camxuc = null;

			lode.gameObject.GetComponent<loading>().time_life_loading = 0;
			vacham_sos = false;
			Transform cuu_loading = other.transform.FindChild("cuu_loading").transform;
			cuu_loading.gameObject.SetActive(false);

			Transform loading_liffe = other.transform.FindChild("cuu_loading").transform.FindChild("loading_liffe").transform;
			// Collapses the progress bar: x and z scale become 0 and y becomes 1.65.
			loading_liffe.gameObject.transform.localScale = new Vector3(0, 1.65f, 0);

			Transform mbd_khach = other.transform.FindChild("mb_dccuuIM").transform.FindChild("BIEUCAM_MAIN").transform;
			// Resets the emotes so that only the child named BIEUCAM stays active.
			foreach(Transform t in mbd_khach.transform) {
				if (t.name == "BIEUCAM") {
						t.gameObject.SetActive (true);
					} else {
						t.gameObject.SetActive (false);
					}
			}

			Transform cuu_ok = GameObject.Find("cuu_mb").transform.FindChild("cuu_ok").transform;
				cuu_ok.gameObject.SetActive(false);

			Transform cuu_loading1 = GameObject.Find("cuu_mb").transform.FindChild("cuu_loading1").transform;
				cuu_loading1.gameObject.SetActive(false);

			// Collapses the rescue line by moving both endpoints to the origin; the object needs a
			// LineRenderer with at least two positions.
			LineRenderer ar=lode.gameObject.GetComponent<LineRenderer>();

			ar.SetPosition(0,Vector3.zero);
			ar.SetPosition(1,Vector3.zero);

		}
	}
		}

		/// <summary>
		/// Marks a rescue of the given zone as done: it sets the static check_cuu_sos, resets the
		/// zone's loading time and hides the cuu_mb rescue UI. It leaves loading_this and the zone
		/// count unchanged.
		/// </summary>
		public void aaaa(GameObject other) {

				check_cuu_sos = true;;
			Transform lode = other.transform.FindChild("cuu_loading").transform.FindChild("time_loading").transform;
		lode.gameObject.GetComponent<loading>().time_life_loading = 0;
			vacham_sos = false;

			Transform cuu_loading1 = GameObject.Find("cuu_mb").transform.FindChild("cuu_loading1").transform;
				cuu_loading1.gameObject.SetActive(false);
		Transform cuu_ok = GameObject.Find("cuu_mb").transform.FindChild("cuu_ok").transform;
				cuu_ok.gameObject.SetActive(false);
	}

		public static int check_soundSOS_SL;
	public bool check_soundSOS;
	public float time_an_hien_mauGiap;
	public bool anhien_GiapMau;

	/// <summary>
	/// Damage-reduction stat; each hit subtracts khien_maybay * 40 / 100 from the incoming damage.
	/// </summary>
	public static int khien_maybay;
	public int HP_mau_bi_mat;
	/// <summary>
	/// Set by every rocket hit and never cleared in this class; while it is true, Update holds the
	/// speed at 10.
	/// </summary>
	public static bool vacham_HP;
	bool vacham_sos;
	public static int an_tien;

	/// <summary>
	/// Ends the shield visually. It plays the shield-off sound unless sound is paused or the sound
	/// is already playing, fades the four glows out and switches the HUD back to HP mode. It does
	/// not change giap_nangluong; each caller sets it to 0 first.
	/// </summary>
	void vongtron_giap_out() {
		Transform sound_tatkhien = GameObject.Find ("sound_tat khien").transform;
		if ((btnSound.sound_pau != true) && (sound_tatkhien.gameObject.GetComponent<AudioSource>().isPlaying == false)) {
			sound_tatkhien.gameObject.GetComponent<AudioSource> ().volume = 1f;
			sound_tatkhien.gameObject.GetComponent<AudioSource> ().Play ();
		}
						StartCoroutine(changeColorPartical(obs[0],3f,-1,0.49019608f));
			StartCoroutine(changeColorPartical(obs[1],3f,-1,0.30980393f));
			StartCoroutine(changeColorPartical(obs[2],3f,-1,1f));
StartCoroutine(changeColorPartical(obs[3],3f,-1,1f));
		Transform hp_load3_1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
						hp_load3_1.gameObject.SetActive(false);

						Transform hp_load3_2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
						hp_load3_2.gameObject.SetActive(true);

						Transform hp_load3_3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform ;
						hp_load3_3.gameObject.SetActive(true);

						Transform hp_load3_4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform ;
						hp_load3_4.gameObject.SetActive(false);

	}

	/// <summary>
	/// Makes the health HUD prominent: it sets anhien_GiapMau, scales HP_run to 1.2 and enables the
	/// line renderers on both bars.
	/// </summary>
	void hienthi_thanhmau() {
			anhien_GiapMau = true;
			Transform hp_run = GameObject.Find ("HP_run").transform ;
			hp_run.localScale = new Vector3(1.2f, 1.2f, 1f);
				

				Transform line3 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform ;
						line3.gameObject.GetComponent<LineRenderer>().enabled = true;

				Transform line2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform ;
						line2.gameObject.GetComponent<LineRenderer>().enabled = true;

					

				
	}
}
