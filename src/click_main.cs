/*
 * Handles every clickable button in the menus, pause panels and levels. Each button carries this
 * component, and OnMouseDown compares the clicked object's name against a fixed list and runs the
 * matching branch. Branches share state through the static flags here (check_stop, check_nguyentu)
 * and through statics on other classes such as Map_controll.Map_stop, time_game and
 * controll_game_demo, which the level-changing branches reset before loading a scene. Pausing goes
 * through tatbox_MB and resuming through batbox_MB, which switch off and on the collider and
 * lb_drag of char_main (1). The bomb branches chain tatbox, bat_box and time_tatbox through Invoke
 * by method name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class click_main : MonoBehaviour {

	/// <summary>
	/// Static, so every instance and other scripts see one value. The pause and panel branches set
	/// it true (setting_game_main1, click_nangcap_main, setting_update, update_over). The resume,
	/// replay, next-level and leave branches set it false.
	/// </summary>
	public static bool check_stop = false;
	/// <summary>
	/// Lets the click_nguyentu_demo branch run only once. That click sets it true, and only the
	/// main_demo parts of replay and setting_replay clear it.
	/// </summary>
	public static bool check_nguyentu = false;

	/// <summary>
	/// Set in the Inspector. Its loading_run_scennes component supplies the coroutine that loads a
	/// scene by index, and the object is activated right after that coroutine starts.
	/// </summary>
	public GameObject loading_run;
	/// <summary>
	/// Per instance, so only the click_sieubom object's own copy is ever set true. While it is
	/// true, tatbox keeps scheduling bat_box; time_tatbox clears it to end the pulse.
	/// </summary>
	private bool check_time_bom;

	void Start() {

	}

	void Update() {

	}

	/// <summary>
	/// Holds the bat_bong_mb enumerator that the click_nguyentu_demo branch starts.
	/// </summary>
	private IEnumerator coroutine;


	//--------------------------------------
	void OnMouseDown() {
		// Unity calls OnMouseDown on the object whose Collider2D was pressed. Disabling a button's
		// collider, as most branches do, therefore blocks a second press until some branch or a
		// scene load enables it again. The branches are separate ifs rather than else-ifs, but
		// each tests a different name, so at most one runs per click.
		// GoogleMobileAdsDemoScript.onClick is also called by several navigation branches below.
		if (gameObject.name == "aaaaaaabbbbbbbbb") {
			GoogleMobileAdsDemoScript.onClick ();
		}

		//------------------------------------
		if (gameObject.name == "setting_game_main1" || gameObject.name == "setting_game_main1NC") {
			// Click-sound pattern repeated in nearly every branch. The clip plays only when
			// btnSound.sound_pau is false and it is not already playing, so rapid presses do not
			// restart it from the beginning.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			// The pressed button disables itself, whether it was setting_game_main1 or its NC
			// twin. The main1 path below also disables setting_game_main1 by name, so both end up
			// off when the NC one is pressed.
			gameObject.GetComponent<Collider2D> ().enabled = false;

			Scene scene = SceneManager.GetActiveScene ();
			// main1 pause. It stops the map and sets check_stop, turns off input on char_main (1)
			// through tatbox_MB, and opens controll_setting_game. Both setting_game_main1 and
			// click_sieubom lose their colliders, so neither can fire while paused; setting_resume
			// turns them back on.
			if (scene.name == "main1") {
				
				Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
				setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = false;


				Transform setting_bom = GameObject.Find("click_sieubom").transform;
				setting_bom.gameObject.GetComponent<Collider2D>().enabled = false;


				Map_controll.Map_stop = true;
				check_stop = true;
				tatbox_MB();

				// The component is enabled before bandau is called on it. Every settings panel in
				// this class is opened in this enable-then-bandau order.
				Transform setting_controll = GameObject.Find ("setting_controll").transform;
				setting_controll.gameObject.GetComponent<controll_setting_game> ().enabled = true;
				setting_controll.gameObject.GetComponent<controll_setting_game> ().bandau ();

				// If the bg_nc panel is already open, its close and settings buttons and the
				// children of char_main_nc/click are kept visible but made unclickable, so only
				// the settings panel reacts. The bg_nc path of setting_resume makes them clickable
				// again. Transform.FindChild is used after GameObject.Find because GameObject.Find
				// only returns active objects, while a child lookup also returns inactive ones.
				GameObject nangcap_nc = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;

				if (nangcap_nc.gameObject.activeSelf) {
					
					Transform click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("click_nangcap_main_tst").transform;
					click_nangcap.gameObject.SetActive (true);
					click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = false;
					Transform nhom_click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("setting_game_main1NC").transform;
					nhom_click_nangcap.gameObject.SetActive (true);
					nhom_click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = false;

					GameObject update_nangcap = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("char_main_nc").transform.FindChild ("click").gameObject;
					foreach (Transform chid2 in update_nangcap.transform) {

						chid2.GetComponent<Collider2D> ().enabled = false;
					}
				}
			
			}
				
				
			// main_demo pause mutes every child of sound_controll except nhacnen by setting its
			// volume to 0 rather than stopping it. The main_demo path of setting_resume restores
			// volume 1 on the same children without restarting their clips.
			if (scene.name == "main_demo") {
				
				GameObject sound_controll = GameObject.Find ("sound_controll");
				foreach (Transform sound_nhac in sound_controll.transform) {
					if (sound_nhac.name != "nhacnen") {
						sound_nhac.gameObject.GetComponent<AudioSource> ().volume = 0f;
					}

				}
				
					controll_game_demo.stoptime_demo = true;
				

				// Here char_main (1) is found directly by name, while tatbox_MB looks it up under
				// aaaa. This path also disables drag_demo, which tatbox_MB does not touch.
				Transform char_main = GameObject.Find ("char_main (1)").transform;
				char_main.gameObject.GetComponent<Collider2D> ().enabled = false;
				char_main.gameObject.GetComponent<lb_drag> ().enabled = false;
				char_main.gameObject.GetComponent<drag_demo> ().enabled = false;

				Map_controll.Map_stop = true;
				check_stop = true;
				controll_game_demo.stoptime_demo = true;

				Transform setting_controll = GameObject.Find ("setting_controll").transform;
				setting_controll.gameObject.GetComponent<controll_setting_game> ().enabled = true;
				setting_controll.gameObject.GetComponent<controll_setting_game> ().bandau ();
			}
		}

		//------------------------------------
		if (gameObject.name == "setting_resume") {
			// setting_resume closes the in-game settings panel. In main1 the outcome depends on
			// which panels are active. With neither bg_nc nor game_over active, play resumes. With
			// bg_nc active, the bg_nc panel is reopened with its buttons clickable. With only
			// game_over active, the main1 part does nothing beyond the click sound.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			
			
			Scene scene = SceneManager.GetActiveScene ();
			if(scene.name == "main1"){
				GameObject game_over_P = GameObject.Find("game_over_main").transform.FindChild("game_over").gameObject;
				
				GameObject game_over = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("bg_nc").gameObject;

				if (!game_over.gameObject.activeSelf && !game_over_P.gameObject.activeSelf) {
					Distances.check_time_duongbay_die = true;

					// Resume path. Time is restored, the panel is closed with quaylai, and the
					// map, check_stop and input on char_main (1) are released. The pause and bomb
					// buttons are then made clickable again.
					Time.timeScale = 1;

					// Every child of setting_click_all loses its collider except
					// click_sound_main1, click_music_main1 and setting_update, so those stay
					// clickable after the panel closes. The same filter recurs in setting_replay,
					// click_nangcap_main, setting_update and update_over.
					Transform setting_click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
					foreach (Transform chid in setting_click_all) {
						if (chid.name != "click_sound_main1" && chid.name != "click_music_main1" && chid.name != "setting_update") {
							chid.GetComponent<Collider2D> ().enabled = false;
						}
					}

					Transform setting_controll = GameObject.Find ("setting_controll").transform;
					setting_controll.gameObject.GetComponent<controll_setting_game> ().quaylai ();
					Map_controll.Map_stop = false;
					check_stop = false;
					batbox_MB ();

					Distances.check_time_duongbay_die = true;

					Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
					setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = true;


					Transform setting_bom = GameObject.Find("click_sieubom").transform;
					setting_bom.gameObject.GetComponent<Collider2D>().enabled = true;


					// Calls five script_char methods on control after unpausing. The
					// click_nangcap_main_tst branch runs the same five in the same order when it
					// closes its panel, while setting_replay runs all of them except bankinh_new.
					Transform control = GameObject.Find ("control").transform;
					control.gameObject.GetComponent<script_char> ().dansinh_return ();
					control.gameObject.GetComponent<script_char>().roket565_return();
					control.gameObject.GetComponent<script_char>().Dan_laze365Cheo_return();
					control.gameObject.GetComponent<script_char>().bankinh_new();
					control.gameObject.GetComponent<script_char>().DanCanh_new();

					Map_controll.Map_stop = false;
					check_stop = false;
					batbox_MB ();

				} else if (game_over.gameObject.activeSelf) {
					// bg_nc is open, so the game is not resumed. Instead socre_timdiem.score is
					// copied into SaveLoad.savedValue.score_game, and score_main222 is redrawn
					// from it before the panel's children are shown.
					Transform setting_click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
					foreach (Transform chid in setting_click_all) {
						if (chid.name != "click_sound_main1" && chid.name != "click_music_main1" && chid.name != "setting_update") {
							chid.GetComponent<Collider2D> ().enabled = false;
						}
					}
					
					Transform setting_controll = GameObject.Find ("setting_controll").transform;
					setting_controll.gameObject.GetComponent<controll_setting_game> ().quaylai ();

					SaveLoad.savedValue.score_game = socre_timdiem.score;
					Transform score_minhNC = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("score_main222").transform;

					// Start is called here as an ordinary method. Unity itself calls it only once,
					// when the component first becomes active, so the direct call is how the
					// display is refreshed again.
					score_minhNC.gameObject.GetComponent<score_mainNang> ().Start();
					score_minhNC.gameObject.GetComponent<score_mainNang> ().changeSprite ();
					

					// Activates every direct child of NANGCAP_MAIN1. The click_nangcap_main_tst
					// branch deactivates the same children to close the panel.
					GameObject chaa = GameObject.Find ("NANGCAP_MAIN1");
					foreach(Transform chid1 in chaa.transform){
						chid1.gameObject.SetActive (true);
					}


					Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
					setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = false;


					Transform setting_bom = GameObject.Find("click_sieubom").transform;
					setting_bom.gameObject.GetComponent<Collider2D>().enabled = false;


					// The panel's close button and setting_game_main1NC are activated and made
					// clickable, together with the children of char_main_nc/click. This undoes
					// what the bg_nc part of the pause branch disabled, while pause and bomb stay
					// off.
					Transform click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("click_nangcap_main_tst").transform;
					click_nangcap.gameObject.SetActive (true);
					click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = true;
					Transform nhom_click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("setting_game_main1NC").transform;
					nhom_click_nangcap.gameObject.SetActive (true);
					nhom_click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = true;

					GameObject update_nangcap = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("char_main_nc").transform.FindChild ("click").gameObject;
					foreach (Transform chid2 in update_nangcap.transform) {

						chid2.GetComponent<Collider2D> ().enabled = true;
					}

				}
			}
			
			Scene scene_demo = SceneManager.GetActiveScene();
			// main_demo resume. It restores volume 1 on the sound_controll children that the pause
			// muted, then calls dan_sinhaaaaa and closes the panel. The collider, lb_drag and
			// drag_demo of char_main (1) are re-enabled before the stop flags are cleared.
			if(scene_demo.name == "main_demo"){
				GameObject sound_controll = GameObject.Find ("sound_controll");
				foreach (Transform sound_nhac in sound_controll.transform) {
					if (sound_nhac.name != "nhacnen") {
						sound_nhac.gameObject.GetComponent<AudioSource> ().volume = 1f;
					}
				}
				Transform control = GameObject.Find ("control").transform;
				control.gameObject.GetComponent<script_char_demo> ().dan_sinhaaaaa ();
				
				Transform setting_controll = GameObject.Find("setting_controll").transform;
				setting_controll.gameObject.GetComponent<controll_setting_game> ().quaylai ();
				
				Transform char_main = GameObject.Find ("char_main (1)").transform;
				char_main.gameObject.GetComponent<Collider2D> ().enabled = true;
				char_main.gameObject.GetComponent<lb_drag> ().enabled = true;
				char_main.gameObject.GetComponent<drag_demo> ().enabled = true;
				
				controll_game_demo.stoptime_demo = false;
				Map_controll.Map_stop = false;
				check_stop = false;
				batbox_MB ();
			}
		}

		//---------------------------------------
		if (gameObject.name == "click_nangcap_main_tst") {
			// click_nangcap_main_tst closes the NANGCAP_MAIN1 panel, however it was opened. It
			// hides itself and setting_game_main1NC and lets the map and input on char_main (1)
			// run again. The pause and bomb buttons are re-enabled only when game_over is not
			// active, so they stay off while game_over is shown.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			

			// Plain GameObject.Find works here because this object is the one being pressed and so
			// is active. After SetActive(false), neither it nor setting_game_main1NC can be found
			// by name until something activates them through their parent.
			Transform click_nangcap = GameObject.Find ("click_nangcap_main_tst").transform;
			click_nangcap.gameObject.SetActive (false);
			Transform nhom_click_nangcap = GameObject.Find ("setting_game_main1NC").transform;
			nhom_click_nangcap.gameObject.SetActive (false);
			Map_controll.Map_stop = false;
			check_stop = false;
			batbox_MB ();

			Distances.check_time_duongbay_die = true;

			GameObject game_over_P = GameObject.Find("game_over_main").transform.FindChild("game_over").gameObject;
			if (!game_over_P.gameObject.activeSelf) {
				Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
				setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = true;
				Transform setting_bom = GameObject.Find("click_sieubom").transform;
				setting_bom.gameObject.GetComponent<Collider2D>().enabled = true;
			}


			GameObject chaa1 = GameObject.Find("NANGCAP_MAIN1");
			foreach(Transform chid2 in chaa1.transform){
				chid2.gameObject.SetActive (false);
			}

			// After the panel hides, controll_game.load_update runs and save_nangcap persists the
			// state. The control lookup is checked for null, so the script_char calls are skipped
			// when no control object is active.
			Transform game_controll = GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().load_update();


			Transform game_con = GameObject.Find("save_game_controll").transform;
			game_con.gameObject.GetComponent<controll_loading_game> ().save_nangcap ();

			if (GameObject.Find ("control") != null) {
				Transform control = GameObject.Find ("control").transform;
				control.gameObject.GetComponent<script_char> ().dansinh_return ();
				control.gameObject.GetComponent<script_char>().roket565_return();
				control.gameObject.GetComponent<script_char>().Dan_laze365Cheo_return();
				control.gameObject.GetComponent<script_char>().bankinh_new();
				control.gameObject.GetComponent<script_char>().DanCanh_new();
			}

			// Music swap. Unless sounds are paused, sound_MainmenuBGM is paused at volume 0.
			// nhacnen is started at volume 1 if idle when btnSound.musicPause is false, and paused
			// otherwise. setting_update and update_over make the opposite swap when they open the
			// panel.
			Transform music = GameObject.Find ("sound_MainmenuBGM").transform;
			if (!btnSound.sound_pau) {
				music.GetComponent<AudioSource> ().volume = 0f;
				music.gameObject.GetComponent<AudioSource> ().Pause ();
			}

			Transform nhacnen = GameObject.Find("nhacnen").transform;
			if (nhacnen != null) {
				if (!btnSound.musicPause) {
					if (!nhacnen.GetComponent<AudioSource> ().isPlaying) {
						nhacnen.GetComponent<AudioSource> ().volume = 1f;
						nhacnen.GetComponent<AudioSource> ().Play ();
					}
				} else {
					nhacnen.GetComponent<AudioSource>().Pause();
				}
			}
			
			// When game_over is active, its local scale is set back to 1. Scaling to zero, as
			// update_over does to its own parent, hides an object while leaving it active.
			GameObject check_namtren = GameObject.Find("game_over_main").transform.FindChild("game_over").gameObject;
			if (check_namtren.gameObject.activeSelf) {
				check_namtren.gameObject.transform.localScale = new Vector3(1, 1, 1);
			}
		}
		//-----------------------------------------
		if (gameObject.name == "setting_game_maindemo") {
			// setting_game_maindemo opens the settings panel without stopping the map; it slows
			// time to one fifth instead. Invoke delays, WaitForSeconds and physics all run on
			// scaled time, so at 0.2 a 4.5-second Invoke takes 22.5 real seconds.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			
			gameObject.GetComponent<Collider2D>().enabled = false;
			Time.timeScale = 0.2f;

			Transform setting_controll = GameObject.Find("setting_controll").transform;
			setting_controll.gameObject.GetComponent<controll_setting_game>().enabled = true;
			setting_controll.gameObject.GetComponent<controll_setting_game>().bandau();
		}
		//-----------------------------------------
		if (gameObject.name == "click_setting_main") {
			// click_setting_main opens controll_setting_main on the main menu. It first makes
			// every child of botton and the about button unclickable. setting_resume_main closes
			// the panel again with quaylai.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			
			gameObject.GetComponent<Collider2D>().enabled = false;
			Transform botton = GameObject.Find ("botton").transform;
			foreach(Transform chid in botton){
				chid.GetComponent<Collider2D> ().enabled = false;
			}
			
			Transform abot = GameObject.Find ("about").transform;
			abot.GetComponent<Collider2D> ().enabled = false;
			
			Time.timeScale = 1;
			
			Transform setting_controll = GameObject.Find("setting_controll_main").transform;
			setting_controll.gameObject.GetComponent<controll_setting_main>().enabled = true;
		    setting_controll.gameObject.GetComponent<controll_setting_main>().bandau();
			
			
			
		}
		//-----------------------------------------
		if (gameObject.name == "setting_game") {
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			// save_nangcap runs before LoadScene. The scene switch happens after the current
			// frame, so the save and the collider change both finish first.
			Transform save_game = GameObject.Find("save_game_controll").transform;
			save_game.gameObject.GetComponent<controll_loading_game>().save_nangcap();


			gameObject.GetComponent<Collider2D>().enabled = false;
			SceneManager.LoadScene("main1");
		}

		//-----------------------------------------
		if (gameObject.name == "click_upgrade") {
			// click_upgrade carries sound_controll into main_nangcap. Renaming it to
			// sound_controll_1 means a later GameObject.Find("sound_controll") no longer matches
			// it, and DontDestroyOnLoad keeps it through the load. The same rename-and-keep step
			// precedes most LoadScene calls below.
			GoogleMobileAdsDemoScript.onClick();
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			
			
			GameObject sound_controll = GameObject.Find("sound_controll");
			if(sound_controll  != null){
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}
			
			SceneManager.LoadScene("main_nangcap");
		}
		
		//-----------
		if (gameObject.name == "click_sieubom") {
			// Sets this instance's check_time_bom, which drives the vuno_sieubom pulse. The button
			// is made unclickable and tinted to alpha 0.26.
			check_time_bom = true;
			gameObject.GetComponent<Collider2D> ().enabled = false;
			GameObject setting_bom = GameObject.Find ("click_sieubom");
			setting_bom.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.26f);

			// The countdown is 90 minus script_char.bien_nangcap_sieubom; for example, a value of
			// 10 gives time_bom 80. changeSprite is then called on time_bom_run, which is shown at
			// 0.4 scale.
			time_loading_bom.time_bom = 90 - script_char.bien_nangcap_sieubom;
			GameObject run_bom = GameObject.Find ("time_bom_run");
			run_bom.gameObject.GetComponent<time_loading_bom> ().changeSprite ();
			run_bom.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);

			Transform sound_bom = GameObject.Find ("sound_bomnguyentu").transform;
			if (!btnSound.sound_pau && !sound_bom.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_bom.GetComponent<AudioSource> ().volume = 1.0f;
				sound_bom.gameObject.GetComponent<AudioSource> ().Play ();
			}
			// Pause is blocked while the bomb runs, and time_tatbox re-enables it 4.5 seconds
			// later. vuno_sieubom's collider turns on at once, and controll_game.nguyentu_no1 is
			// called.
			Transform setting_game_main1 = GameObject.Find ("setting_game_main1").transform;
			setting_game_main1.gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform setting_bom1 = GameObject.Find ("vuno_sieubom").transform;
			setting_bom1.gameObject.GetComponent<Collider2D> ().enabled = true;
			Transform game_controll = GameObject.Find ("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game> ().nguyentu_no1 ();
			// Invoke finds methods by their name string, so renaming tatbox, bat_box or
			// time_tatbox silently stops these calls. Trace from a click at 0: vuno_sieubom is on
			// at 0, off at 0.5, on at 1.0, off at 1.25, and on again at 1.75, so the cycle repeats
			// every 0.75 seconds. At 4.25 tatbox still sees check_time_bom true and queues bat_box
			// for 4.75. time_tatbox clears the flag at 4.5, so after on at 4.75 and off at 5.0 the
			// chain stops with the collider off.
			Invoke ("time_tatbox", 4.5f);
			Invoke ("tatbox", 0.5f);
		}

		if (gameObject.name == "dsasasasasasa") {
			// Calls lolo on the scipt_boss2 component of aaa_boss2. There is no sound and no
			// collider change.
			Transform boss2 = GameObject.Find ("aaa_boss2").transform;
			boss2.gameObject.GetComponent<scipt_boss2> ().lolo ();
		}

		//-----------------------------------------
		if (gameObject.name == "click_start") {

			// click_start launches the selected map. When controll_dk_map.LV_thisMap is not 1, it
			// loads index 3 at once. For map 1 the index depends on controll_game.the_loai: 0
			// gives 5, 1 or 2 give 3, and any other value loads nothing while still resetting.
			// Only the map 1 path resets the per-level statics.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			if (controll_dk_map.LV_thisMap != 1) {
				// StartCoroutine runs loading_run_scennes' loadScene enumerator on this component,
				// so the coroutine is tied to this MonoBehaviour and ends if this object is
				// disabled or destroyed. sound_controll is destroyed here rather than renamed and
				// kept, unlike the menu-to-menu branches.
				StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (3));
				loading_run.gameObject.SetActive(true);
				controll_main.check_sound_main1 = false;

				Transform save_load = GameObject.Find ("save_game_controll").transform;
				save_load.gameObject.GetComponent<controll_loading_game> ().save_start ();

				GameObject sound_controll = GameObject.Find ("sound_controll");
				if (sound_controll != null) {
					Destroy (sound_controll.gameObject);
				}

				controll_dk_map.check_click1 = false;
			}else if (controll_dk_map.LV_thisMap == 1) {

				if(controll_game.the_loai == 0){
					controll_main.check_sound_main1 = false;

					Transform save_load = GameObject.Find ("save_game_controll").transform;
					save_load.gameObject.GetComponent<controll_loading_game> ().save_start ();
					GameObject sound_controll = GameObject.Find ("sound_controll");
					if (sound_controll != null) {
						Destroy (sound_controll.gameObject);

					}


					controll_dk_map.check_click1 = false;



					StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (5));
					loading_run.gameObject.SetActive(true);

				}
				if(controll_game.the_loai == 1 || controll_game.the_loai == 2){
					controll_main.check_sound_main1 = false;

					Transform save_load = GameObject.Find ("save_game_controll").transform;
					save_load.gameObject.GetComponent<controll_loading_game> ().save_start ();
					GameObject sound_controll = GameObject.Find ("sound_controll");
					if (sound_controll != null) {
						Destroy (sound_controll.gameObject);

					}

					controll_dk_map.check_click1 = false;

					StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (3));
					loading_run.gameObject.SetActive(true);
				}

				// Per-level statics are put back to their starting values before the level starts.
				// Similar lists recur in replay, click_next_game, click_abandon, setting_select
				// and click_goodgame, so a new static that must start fresh each level has to be
				// reset in each of them.
				time_loading_bom.time_bom = 0;

				controll_main.check_sound_main1 = false;
				code_roi_free.soluong_tien_roi = 0;
				script_char.an_tien = 0;

				loading.cuusos_ok = 0;
				score_sos_co.score = 0;
				controll_game.maybay_die = 0;
				controll_game.maybay_sinh = 0;
				time_game.solan_sinhsos = 0;
				time_game.time_life = 0;
				time_game.time_time_sinh = 0;
				time_game.time_RanDom = 0;
				time_game.stoptime = false;
				time_game.starttime0j = false;
				script_char.HP_char_save = false;
				controll_game.check_mau100 = false;
				script_char.tien_for_map = 0;
				script_char.check_soundSOS_SL = 0;

				check_stop = false;
			}
		}
		//-----------------------------------------
		if (gameObject.name == "NUT_DOKHO1") {

			// NUT_DOKHO1, NUT_DOKHO2 and NUT_DOKHO3 differ only in the value they store in
			// controll_game.the_loai (0, 1 or 2). click_start later reads that value to pick the
			// loading index for map 1.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			GameObject sound_controll = GameObject.Find("sound_controll");
			if(sound_controll  != null){
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			controll_game.the_loai = 0;
			SceneManager.LoadScene("main_map");
		}
		if (gameObject.name == "NUT_DOKHO2") {

			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			GameObject sound_controll = GameObject.Find("sound_controll");
			if(sound_controll  != null){
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			controll_game.the_loai = 1;
			SceneManager.LoadScene("main_map");
		}
		if (gameObject.name == "NUT_DOKHO3") {

			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			GameObject sound_controll = GameObject.Find("sound_controll");
			if(sound_controll  != null){
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			controll_game.the_loai = 2;
			SceneManager.LoadScene("main_map");
		}

		//---------------------------------
		if (gameObject.name == "play") {
			
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			// check_sound_map is set true before moving to select_dokho with sound_controll kept.
			// about's resume branch and click_NO set the same flag.
			controll_main.check_sound_map = true;

			GameObject sound_controll = GameObject.Find("sound_controll");
			if(sound_controll  != null){
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}


			SceneManager.LoadScene("select_dokho");
		}
		//------------------------------------
		if (gameObject.name == "replay" || gameObject.name == "replay_win"  || gameObject.name == "replay_over") {
			// replay, replay_win and replay_over share one branch. youaredie, timeScale and
			// Map_stop are restored first, whatever state the level ended in.
			script_char.youaredie = false;

			GoogleMobileAdsDemoScript.onClick();
			Time.timeScale = 1;
			Map_controll.Map_stop = false;
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			Scene scene = SceneManager.GetActiveScene ();
			if (scene.name == "main1") {
				
				StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (3));
				loading_run.gameObject.SetActive(true);
				gameObject.GetComponent<Collider2D> ().enabled = false;

				// lever_game takes the current map, so the replay restarts the same level.
				// click_next_game uses LV_thisMap + 1 instead.
				controll_game.lever_game = controll_dk_map.LV_thisMap;

				Transform save_load = GameObject.Find ("save_game_controll").transform;
				save_load.gameObject.GetComponent<controll_loading_game> ().save_start ();




				time_loading_bom.time_bom = 0;

				controll_main.check_sound_main1 = false;
				code_roi_free.soluong_tien_roi = 0;
				script_char.an_tien = 0;

				loading.cuusos_ok = 0;
				score_sos_co.score = 0;
				controll_game.maybay_die = 0;
				controll_game.maybay_sinh = 0;
				time_game.solan_sinhsos = 0;
				time_game.time_life = 0;
				time_game.time_time_sinh = 0;
				time_game.time_RanDom = 0;
				time_game.stoptime = false;
				time_game.starttime0j = false;
				script_char.HP_char_save = false;
				controll_game.check_mau100 = false;
				script_char.tien_for_map = 0;
				script_char.check_soundSOS_SL = 0;

				check_stop = false;

				batbox_MB ();

				// A fresh SaveLoad instance exists only to call saveFile. When SaveLoad.savedValue
				// is null, a default savedClass is stored first, so saveFile has a value to write.
				SaveLoad save_mapd = new SaveLoad ();
				if (SaveLoad.savedValue == null) {
					SaveLoad.savedValue = new savedClass ();
				}
				save_mapd.saveFile ();

				GameObject sound_controll = GameObject.Find ("sound_controll");
				if (sound_controll != null) {
					sound_controll.gameObject.name = "sound_controll_1";
					MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
				}
				// suchut_item is zeroed only when the saved nangcap_suchut is above 0; at 0 it
				// keeps its current value.
				if (SaveLoad.savedValue.nangcap_suchut > 0) {
					script_char.suchut_item = 0;
				}
			}
			
			Scene scene_ss = SceneManager.GetActiveScene ();
			if(scene_ss.name == "main_demo"){
				// main_demo replay resets the demo statics of script_char_demo and
				// controll_game_demo. solansinh restarts at 1 rather than 0. Clearing
				// check_nguyentu lets the click_nguyentu_demo branch run again.
				script_char_demo.check_anmau = false;
				script_char_demo.check_angiap = false;
				script_char_demo.check_cuu_sos = false;
				script_char_demo.vacham_HP = false;
				script_char_demo.check_soundSOS_SL = 0;
				script_char_demo.check_andame = false;
				
				controll_game_demo.stoptime_demo = false;
				controll_game_demo.sos_sinh_num = 0;
				controll_game_demo.time_time_sinh = 0;
				controll_game_demo.da_huongdan_mau = false;
				controll_game_demo.soluong_die = 0; 
				controll_game_demo.solansinh = 1;
				controll_game_demo.check_hientext = 0;
				controll_game_demo.tien_sinh_ra = 0;
				controll_game_demo.maybay_die = 0;
				controll_game_demo.maybay_sinh = 0;
				
				script_char_demo.tatdan = false;
				
				script_char_demo.an_tien = 0;
				
				code_roi_free.soluong_tien_roi = 0;
				loading.cuusos_ok = 0;
				
				check_nguyentu = false;
				scrip_dich_demo.hien_tb_adddame = false;
				
				GameObject sound_controll = GameObject.Find("sound_controll");
				if(sound_controll  != null){
					sound_controll.gameObject.name = "sound_controll_1";
					MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
				}

				// After loading index 5 is started, every sound_controll child except nhacnen is
				// stopped. The object was renamed just above, so it is reached through the local
				// variable rather than found again by name.
				StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (5));
				loading_run.gameObject.SetActive(true);

				foreach (Transform sound_nhac in sound_controll.transform) {
					if (sound_nhac.name != "nhacnen") {
						sound_nhac.gameObject.GetComponent<AudioSource> ().Stop ();
					}
				}
			}

			
		} 
		//---------------------------------
		if (gameObject.name == "click_next_game") {
			
			// click_next_game advances to the next map, choosing a path from lever_game before
			// overwriting it. For any value other than 5, it runs the ad call, resets, saves and
			// loads index 3. For 5, it resets and saves the same way but loads nothing and enables
			// controll_setting_map5 instead. Example: LV_thisMap 3 gives lever_game 4, which is
			// saved and then copied back so LV_thisMap becomes 4.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			if (controll_game.lever_game != 5) {
				GoogleMobileAdsDemoScript.onClick();
			
				gameObject.GetComponent<Collider2D> ().enabled = false;
				controll_game.lever_game = controll_dk_map.LV_thisMap + 1;

				Transform save_load = GameObject.Find ("save_game_controll").transform;
				save_load.gameObject.GetComponent<controll_loading_game> ().save_start ();

				script_char.youaredie = false;
				controll_main.check_sound_main1 = false;

				time_loading_bom.time_bom = 0;
				code_roi_free.soluong_tien_roi = 0;
				script_char.an_tien = 0;
				loading.cuusos_ok = 0;
				score_sos_co.score = 0;
				controll_game.maybay_die = 0;
				controll_game.maybay_sinh = 0;
				time_game.solan_sinhsos = 0;
				time_game.time_life = 0;
				time_game.time_time_sinh = 0;
				time_game.time_RanDom = 0;
				time_game.stoptime = false;
				time_game.starttime0j = false;
				script_char.HP_char_save = false;
				controll_game.check_mau100 = false;
				script_char.tien_for_map = 0;
				script_char.check_soundSOS_SL = 0;

				check_stop = false;

				batbox_MB ();

				SaveLoad save_mapd = new SaveLoad ();
				if (SaveLoad.savedValue == null) {
					SaveLoad.savedValue = new savedClass ();
				}
				save_mapd.saveFile ();
				// LV_thisMap is updated only after save_start and saveFile have run, so during
				// both saves controll_dk_map still holds the map just finished.
				controll_dk_map.LV_thisMap = controll_game.lever_game;

				Time.timeScale = 1;

				StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (3));
				loading_run.gameObject.SetActive(true);
			}else if(controll_game.lever_game == 5){
				gameObject.GetComponent<Collider2D> ().enabled = false;
				controll_game.lever_game = controll_dk_map.LV_thisMap + 1;

				Transform save_load = GameObject.Find ("save_game_controll").transform;
				save_load.gameObject.GetComponent<controll_loading_game> ().save_start ();

				controll_main.check_sound_main1 = false;

				time_loading_bom.time_bom = 0;
				code_roi_free.soluong_tien_roi = 0;
				script_char.an_tien = 0;
				loading.cuusos_ok = 0;
				score_sos_co.score = 0;
				controll_game.maybay_die = 0;
				controll_game.maybay_sinh = 0;
				time_game.solan_sinhsos = 0;
				time_game.time_life = 0;
				time_game.time_time_sinh = 0;
				time_game.time_RanDom = 0;
				time_game.stoptime = false;
				time_game.starttime0j = false;
				script_char.HP_char_save = false;
				controll_game.check_mau100 = false;
				script_char.tien_for_map = 0;
				script_char.check_soundSOS_SL = 0;

				check_stop = false;

				batbox_MB ();

				SaveLoad save_mapd = new SaveLoad ();
				if (SaveLoad.savedValue == null) {
					SaveLoad.savedValue = new savedClass ();
				}
				save_mapd.saveFile ();
				controll_dk_map.LV_thisMap = controll_game.lever_game;

				// The map 5 path ends here and stays in the current scene, with
				// controll_setting_map5 enabled and timeScale left as it is.
				Transform setting_controll_map5 = GameObject.Find("setting_controll_map5").transform;
				setting_controll_map5.gameObject.GetComponent<controll_setting_map5>().enabled = true;
			}
		}

		//---------------------------------
		if (gameObject.name == "click_abandon") {
			
			// click_abandon leaves the level for main_map. Besides the usual per-level resets, it
			// zeroes script_char_demo.an_tien and controll_game_demo.sos_sinh_num, so leaving from
			// either the main or the demo level clears both.
			GoogleMobileAdsDemoScript.onClick();
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			gameObject.GetComponent<Collider2D> ().enabled = false;

			Transform save_load = GameObject.Find ("save_game_controll").transform;
			save_load.gameObject.GetComponent<controll_loading_game> ().save_start ();

			script_char.youaredie = false;
			time_loading_bom.time_bom = 0;
			code_roi_free.soluong_tien_roi = 0;
			script_char.an_tien = 0;
			script_char_demo.an_tien = 0;
			loading.cuusos_ok = 0;
			score_sos_co.score = 0;
			controll_game.maybay_die = 0;
			controll_game.maybay_sinh = 0;
			time_game.solan_sinhsos = 0;
			controll_game_demo.sos_sinh_num = 0;
			script_char.HP_char_save = false;
			controll_game.check_mau100 = false;

			time_game.time_life = 0;
			time_game.time_time_sinh = 0;
			time_game.time_RanDom = 0;
			time_game.stoptime = false;
			time_game.starttime0j = false;
			script_char.tien_for_map = 0;

			if (SaveLoad.savedValue.nangcap_suchut > 0) {
				script_char.suchut_item = 0;
			}

			SaveLoad save_mapd = new SaveLoad ();
			if (SaveLoad.savedValue == null) {
				SaveLoad.savedValue = new savedClass ();
			}
			save_mapd.saveFile ();

			// When sound_controll exists, nhacnen takes the clip of sound_MainmenuBGM and starts
			// at volume 1 if idle. The menu clip is therefore playing on nhacnen when main_map
			// loads, and sound_controll is kept through the load.
			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				Transform musicMenu = GameObject.Find("sound_MainmenuBGM").transform;
				Transform musicMap = GameObject.Find ("nhacnen").transform;
				musicMap.gameObject.GetComponent<AudioSource>().clip = musicMenu.gameObject.GetComponent<AudioSource>().clip;

				if (!musicMap.gameObject.GetComponent<AudioSource> ().isPlaying) {
					musicMap.GetComponent<AudioSource> ().volume = 1f;
					musicMap.gameObject.GetComponent<AudioSource> ().Play ();
				}

				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			// timeScale is global and carries across scene loads, so it is reset to 1 before
			// main_map loads.
			Time.timeScale = 1;
			SceneManager.LoadScene("main_map");
		}

		//------------------------------------
		if (gameObject.name == "setting_replay") {
			// setting_replay restarts the current level from the settings panel. It unpauses,
			// closes the panel, calls the script_char restore methods in main1 and resets a
			// shorter list of statics. It then loads index 5 in main_demo or index 3 in main1.
			GoogleMobileAdsDemoScript.onClick();
			Time.timeScale = 1;
			Map_controll.Map_stop = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			check_stop = false;
			batbox_MB ();
			Distances.check_time_duongbay_die = true;

			Transform setting_click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
			foreach (Transform chid in setting_click_all) {
				if (chid.name != "click_sound_main1" && chid.name != "click_music_main1" && chid.name != "setting_update") {
					chid.GetComponent<Collider2D> ().enabled = false;
				}
			}
			
			Transform setting_controll = GameObject.Find ("setting_controll").transform;
			setting_controll.gameObject.GetComponent<controll_setting_game> ().quaylai ();
		
			Scene scene = SceneManager.GetActiveScene ();
			if (scene.name == "main1") {

				Transform control = GameObject.Find ("control").transform;
				control.gameObject.GetComponent<script_char> ().dansinh_return ();
				control.gameObject.GetComponent<script_char>().roket565_return();
				control.gameObject.GetComponent<script_char>().Dan_laze365Cheo_return();
				control.gameObject.GetComponent<script_char>().DanCanh_new();
			}
			
			gameObject.GetComponent<Collider2D>().enabled = false;

			time_loading_bom.time_bom = 0;
			code_roi_free.soluong_tien_roi = 0;
			script_char.an_tien = 0;

			loading.cuusos_ok = 0;
			score_sos_co.score = 0;
			time_game.solan_sinhsos = 0;
			time_game.stoptime = false;
			script_char.HP_char_save = false;
			controll_game.check_mau100 = false;

			Scene scene_ss = SceneManager.GetActiveScene ();
			// The main_demo part mirrors replay's demo resets before loading index 5 and stopping
			// the non-nhacnen sounds.
			if(scene_ss.name == "main_demo"){

				script_char_demo.check_anmau = false;
				script_char_demo.check_angiap = false;
				script_char_demo.check_cuu_sos = false;
				script_char_demo.vacham_HP = false;
				script_char_demo.check_soundSOS_SL = 0;
				script_char_demo.check_andame = false;
				
				controll_game_demo.stoptime_demo = false;
				controll_game_demo.sos_sinh_num = 0;
				controll_game_demo.time_time_sinh = 0;
				controll_game_demo.da_huongdan_mau = false;
				controll_game_demo.soluong_die = 0;
				controll_game_demo.solansinh = 1;
				controll_game_demo.check_hientext = 0;
				controll_game_demo.tien_sinh_ra = 0;
				controll_game_demo.maybay_die = 0;
				controll_game_demo.maybay_sinh = 0;
				
				script_char_demo.tatdan = false;
				
				script_char_demo.an_tien = 0;
				
				code_roi_free.soluong_tien_roi = 0;
				
				check_nguyentu = false;
				scrip_dich_demo.hien_tb_adddame = false;

				StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (5));
				loading_run.gameObject.SetActive(true);

				foreach (Transform sound_nhac in sound_controll.transform) {
					if (sound_nhac.name != "nhacnen") {
						sound_nhac.gameObject.GetComponent<AudioSource> ().Stop ();
					}
				}
			}
			Scene scene_ss1 = SceneManager.GetActiveScene ();
			if(scene_ss1.name == "main1"){
				StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (3));
				loading_run.gameObject.SetActive(true);
			}
		}
		//------------------------------------
		if (gameObject.name == "setting_select") {

			// setting_select returns to select_dokho. In main_demo, LoadScene is requested before
			// the music swap, which still runs because the load is deferred until after this
			// frame. In main1, the per-level statics are reset, the menu clip is moved onto
			// nhacnen and save_game_char_die runs before the load.
			GoogleMobileAdsDemoScript.onClick();
			Time.timeScale = 1;
			Map_controll.Map_stop = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Scene scene_ss = SceneManager.GetActiveScene ();
			if(scene_ss.name == "main_demo"){

				controll_game_demo.stoptime_demo = false;
				controll_game_demo.sos_sinh_num = 0;
				controll_game_demo.time_time_sinh = 0;
				controll_game_demo.soluong_die = 0;
				controll_game_demo.solansinh = 1;
				controll_game_demo.check_hientext = 0;
				controll_game_demo.tien_sinh_ra = 0;
				controll_game_demo.maybay_die = 0;
				controll_game_demo.maybay_sinh = 0;

				script_char_demo.tatdan = false;

				script_char_demo.an_tien = 0;

				code_roi_free.soluong_tien_roi = 0;

				SceneManager.LoadScene ("select_dokho");

				GameObject sound_controll = GameObject.Find ("sound_controll");
				if (sound_controll != null) {
					Transform musicMenu = GameObject.Find("sound_MainmenuBGM").transform;
					Transform musicMap = GameObject.Find ("nhacnen").transform;
					musicMap.gameObject.GetComponent<AudioSource>().clip = musicMenu.gameObject.GetComponent<AudioSource>().clip;
					if (!musicMap.gameObject.GetComponent<AudioSource> ().isPlaying) {
						musicMap.GetComponent<AudioSource> ().volume = 1f;
						musicMap.gameObject.GetComponent<AudioSource> ().Play ();
					}
					foreach (Transform sound_nhac in sound_controll.transform) {
						if (sound_nhac.name != "nhacnen") {
							sound_nhac.gameObject.GetComponent<AudioSource> ().Stop ();
						}
					}
					sound_controll.gameObject.name = "sound_controll_1";
					MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
				}
			}
			Scene scene_ss1 = SceneManager.GetActiveScene ();
			if(scene_ss1.name == "main1"){
				
				gameObject.GetComponent<Collider2D>().enabled = false;

				script_char.youaredie = false;
				check_stop = false;
				Distances.check_time_duongbay_die = true;

				time_loading_bom.time_bom = 0;
				code_roi_free.soluong_tien_roi = 0;
				script_char.an_tien = 0;
				script_char_demo.an_tien = 0;
				loading.cuusos_ok = 0;
				score_sos_co.score = 0;
				controll_game.maybay_die = 0;
				controll_game.maybay_sinh = 0;
				controll_game_demo.sos_sinh_num = 0;
				script_char.HP_char_save = false;
				controll_game.check_mau100 = false;
				time_game.solan_sinhsos = 0;
				time_game.time_life = 0;
				time_game.time_time_sinh = 0;
				time_game.time_RanDom = 0;
				time_game.stoptime = false;
				time_game.starttime0j = false;
				if (SaveLoad.savedValue.nangcap_suchut > 0) {
					script_char.suchut_item = 0;
				}

				GameObject sound_controll = GameObject.Find ("sound_controll");
				if (sound_controll != null) {
					Transform musicMenu = GameObject.Find("sound_MainmenuBGM").transform;
					Transform musicMap = GameObject.Find ("nhacnen").transform;
					musicMap.gameObject.GetComponent<AudioSource>().clip = musicMenu.gameObject.GetComponent<AudioSource>().clip;
					if (!musicMap.gameObject.GetComponent<AudioSource> ().isPlaying) {
						musicMap.GetComponent<AudioSource> ().volume = 1f;
						musicMap.gameObject.GetComponent<AudioSource> ().Play ();
					}
					sound_controll.gameObject.name = "sound_controll_1";
					MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
				}

				Scene scene = SceneManager.GetActiveScene ();
				if (scene.name == "main1") {
					// In main1, LV_thisMap is copied from lever_game before save_game_char_die
					// runs.
					controll_dk_map.LV_thisMap = controll_game.lever_game;

					Transform save_load = GameObject.Find ("save_game_controll").transform;
					save_load.gameObject.GetComponent<controll_loading_game> ().save_game_char_die ();
				}
				
				Scene scene_demo = SceneManager.GetActiveScene ();
				if(scene_demo.name == "main_demo"){
					Transform save_load = GameObject.Find ("save_game_controll").transform;
					save_load.gameObject.GetComponent<controll_loading_game> ().save_game_char_die ();
				}

				Scene scene_map = SceneManager.GetActiveScene ();
				if (scene_map.name == "main_map" || scene_map.name == "main_nangcap") {
					controll_dk_map.check_click1 = false;
				}
				Scene scene_nang = SceneManager.GetActiveScene ();
				if (scene_nang.name == "main_nangcap") {
					Transform save_load = GameObject.Find ("save_game_controll").transform;
					save_load.gameObject.GetComponent<controll_loading_game> ().save_nangcap ();
				}




				SceneManager.LoadScene ("select_dokho");
			}

		}

		//-------------------------------
		if (gameObject.name == "setting_exxit_main") {

			// setting_exxit_main plays the click sound and quits. Application.Quit has no effect
			// inside the Editor.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			

			Application.Quit();
		}

		//-------------------------------
		if (gameObject.name == "setting_resume_main") {
			// setting_resume_main closes the main-menu settings through
			// controll_setting_main.quaylai. Its filter keeps only the sound and music toggles
			// clickable, without the setting_update exception used in the in-game panel.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			
			
			
			Transform setting_click_all = GameObject.Find ("setting_controll_main").transform.FindChild ("setting_click_all").transform;
			foreach (Transform chid in setting_click_all) {
				if (chid.name != "click_sound_main1" && chid.name != "click_music_main1") {
					chid.GetComponent<Collider2D> ().enabled = false;
				}
			}
			
			Transform setting_controll = GameObject.Find ("setting_controll_main").transform;
			setting_controll.gameObject.GetComponent<controll_setting_main> ().quaylai ();
			
			
		}

		//---------------------------------
		if (gameObject.name == "click_next_game_demo") {

			// click_next_game_demo leaves the demo by loading index 3. lever_game takes
			// LV_thisMap, saver_demo saves, and the demo counters plus the score_AnCoins,
			// score_destroyed and score_coin_formap scores are zeroed. check_sound_main1 is set
			// true here, whereas the level-start branches set it false.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (3));
			loading_run.gameObject.SetActive(true);

			controll_game.lever_game = controll_dk_map.LV_thisMap;

			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}
			if (SaveLoad.savedValue.nangcap_suchut > 0) {
				script_char.suchut_item = 0;
			}

			Transform save_load = GameObject.Find ("save_game_controll").transform;
			save_load.gameObject.GetComponent<controll_loading_game> ().saver_demo ();




			controll_game_demo.stoptime_demo = false;
			controll_game_demo.sos_sinh_num = 0;
			controll_game_demo.time_time_sinh = 0;
			controll_game_demo.soluong_die = 0;
			controll_game_demo.solansinh = 1;
			controll_game_demo.check_hientext = 0;
			controll_game_demo.tien_sinh_ra = 0;
			controll_game_demo.maybay_die = 0;
			controll_game_demo.maybay_sinh = 0;

			script_char_demo.tatdan = false;

			script_char_demo.an_tien = 0;
			code_roi_free.soluong_tien_roi = 0;

			controll_main.check_sound_main1 = true;
			loading.cuusos_ok = 0;
			score_sos_co.score = 0;
			time_game.solan_sinhsos = 0;
			script_char.HP_char_save = false;
			controll_game.check_mau100 = false;

			score_AnCoins.score = 0; 
			score_destroyed.score = 0;
			score_coin_formap.score = 0;
			controll_game_demo.stoptime_demo = false;
			script_char_demo.check_soundSOS_SL = 0;


			score_AnCoins.score = 0; 
			score_destroyed.score = 0;
			score_coin_formap.score = 0;

		}

		//---------------------------------
		if (gameObject.name == "back_dokho") {
			
			// back_dokho destroys save_game_controll before loading main. Destroy completes at the
			// end of the current frame, before the new scene takes over.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Transform save_load = GameObject.Find ("save_game_controll").transform;
			Destroy (save_load.gameObject);
			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}
			SceneManager.LoadScene ("main");
		}
		//---------------------------------
		if (gameObject.name == "click_hack") {
						
			// click_hack saves with save_game_boss_die, requests main and then writes
			// SaveLoad.saveFile. Both saves finish before the switch, because LoadScene takes
			// effect only after this frame.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			
			Transform save_load = GameObject.Find ("save_game_controll").transform;
			save_load.gameObject.GetComponent<controll_loading_game> ().save_game_boss_die ();
			SceneManager.LoadScene ("main");

			SaveLoad save_mapd = new SaveLoad ();
			
			if (SaveLoad.savedValue == null) {
				SaveLoad.savedValue = new savedClass ();
			}
			save_mapd.saveFile ();
		}
		//-----------------------------------------
		if (gameObject.name == "click_nangcap_main") {

			// Opens the upgrade panel in the middle of a level: map stopped, settings closed, all
			// upgrade children shown, pause and bomb off, and the plane's input off until the panel
			// closes.
			Map_controll.Map_stop = true;
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			

			check_stop = true;
			tatbox_MB ();

			// Before NANGCAP_MAIN1's children are shown, the settings panel is closed with the
			// same filter as setting_resume, so the sound, music and setting_update buttons stay
			// clickable.
			Transform setting_click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
			foreach (Transform chid in setting_click_all) {
				if (chid.name != "click_sound_main1" && chid.name != "click_music_main1" && chid.name != "setting_update") {
					chid.GetComponent<Collider2D> ().enabled = false;
				}
			}

			Transform setting_controll = GameObject.Find ("setting_controll").transform;
			setting_controll.gameObject.GetComponent<controll_setting_game> ().quaylai ();


			GameObject chaa11 = GameObject.Find("NANGCAP_MAIN1");
			foreach(Transform chid1 in chaa11.transform){
				chid1.gameObject.SetActive (true);
			}


			Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
			setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = false;


			Transform setting_bom = GameObject.Find("click_sieubom").transform;
			setting_bom.gameObject.GetComponent<Collider2D>().enabled = false;

		}
		//---------------------------------
		if (gameObject.name == "click_skip_demo") {
			
			// click_skip_demo repeats click_next_game_demo almost step for step. It leaves out
			// suchut_item, controll_game.check_mau100 and script_char_demo.check_soundSOS_SL, and
			// zeroes the three scores once.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			StartCoroutine (loading_run.gameObject.GetComponent<loading_run_scennes> ().loadScene (3));
			loading_run.gameObject.SetActive(true);

			controll_game.lever_game = controll_dk_map.LV_thisMap;

			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			Transform save_load = GameObject.Find ("save_game_controll").transform;
			save_load.gameObject.GetComponent<controll_loading_game> ().saver_demo ();




			controll_game_demo.stoptime_demo = false;
			controll_game_demo.sos_sinh_num = 0;
			controll_game_demo.time_time_sinh = 0;
			controll_game_demo.soluong_die = 0;
			controll_game_demo.solansinh = 1;
			controll_game_demo.check_hientext = 0;
			controll_game_demo.tien_sinh_ra = 0;
			controll_game_demo.maybay_die = 0;
			controll_game_demo.maybay_sinh = 0;

			script_char_demo.tatdan = false;

			script_char_demo.an_tien = 0;
			code_roi_free.soluong_tien_roi = 0;

			controll_main.check_sound_main1 = true;
			loading.cuusos_ok = 0;
			score_sos_co.score = 0;
			time_game.solan_sinhsos = 0;
			script_char.HP_char_save = false;

			score_AnCoins.score = 0; 
			score_destroyed.score = 0;
			score_coin_formap.score = 0;
		}
		//--------------------------------
		if (gameObject.name == "setting_back_nangcap") {
			

			// setting_back_nangcap saves with save_nangcap, keeps sound_controll and clears
			// controll_dk_map.check_click1 before returning to main_map. back_map clears the same
			// flag before it leaves.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Transform save_load = GameObject.Find ("save_game_controll").transform;
			save_load.gameObject.GetComponent<controll_loading_game> ().save_nangcap ();
			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			controll_dk_map.check_click1 = false;
			SceneManager.LoadScene ("main_map");
		}
		//--------------------------------
		if (gameObject.name == "setting_game_nangcap") {
			

			// setting_game_nangcap opens controll_setting_nangcap on setting_controll_nc.
			// setting_resume_nc and setting_resume_map close it with quaylai.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			gameObject.GetComponent<Collider2D> ().enabled = false;
			Time.timeScale = 1;
			Transform setting_click_all = GameObject.Find ("setting_controll_nc").transform;
			setting_click_all.gameObject.GetComponent<controll_setting_nangcap> ().enabled = true;
			setting_click_all.gameObject.GetComponent<controll_setting_nangcap> ().bandau ();
		}
		//-----------------------------
		if (gameObject.name == "setting_resume_nc") {

			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
		
			// Only the sound and music toggles stay clickable in setting_controll_nc's
			// setting_click_all. setting_resume_map applies the same filter.
			Transform setting_click_all = GameObject.Find ("setting_controll_nc").transform.FindChild ("setting_click_all").transform;
			foreach (Transform chid in setting_click_all) {
				if (chid.name != "click_sound_main1" && chid.name != "click_music_main1") {
					chid.GetComponent<Collider2D> ().enabled = false;
				}
			}
			
			Transform setting_controll = GameObject.Find ("setting_controll_nc").transform;
			setting_controll.gameObject.GetComponent<controll_setting_nangcap> ().quaylai ();
			


		}
		//-----------------------------
		if (gameObject.name == "setting_resume_map") {

			// setting_resume_map closes the same panel and re-enables back_map and bg_den_main's
			// click_start and click_upgrade, which setting_game_map disabled. It then calls
			// controll_selecl_map.lan2_new.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			
			Transform setting_click_all = GameObject.Find ("setting_controll_nc").transform.FindChild ("setting_click_all").transform;
			foreach (Transform chid in setting_click_all) {
				if (chid.name != "click_sound_main1" && chid.name != "click_music_main1") {
					chid.GetComponent<Collider2D> ().enabled = false;
				}
			}
			

			Transform setting_controll = GameObject.Find ("setting_controll_nc").transform;
			setting_controll.gameObject.GetComponent<controll_setting_nangcap> ().quaylai ();

			
			Transform click_backmap = GameObject.Find ("back_map").transform;
			click_backmap.gameObject.GetComponent<Collider2D> ().enabled = true;

			Transform nut_map1 = GameObject.Find ("bg_den_main").transform.FindChild ("click_start").transform;
			nut_map1.gameObject.GetComponent<Collider2D> ().enabled = true;
			Transform nut_map2 = GameObject.Find ("bg_den_main").transform.FindChild ("click_upgrade").transform;
			nut_map2.gameObject.GetComponent<Collider2D> ().enabled = true;

			Time.timeScale = 1;
			GameObject setting_map = GameObject.Find ("controll_map");
			setting_map.gameObject.GetComponent<controll_selecl_map> ().lan2_new ();

		}
		//-------------------------------
		if (gameObject.name == "click_nguyentu_demo" && !check_nguyentu) {
			// check_nguyentu is static and already tested in the if, so a second press is ignored
			// even before the collider is disabled. iTween.FadeTo fades this button to alpha 0
			// over 2 seconds.
			check_nguyentu = true;
			iTween.FadeTo (gameObject, 0f, 2.0f);
			gameObject.GetComponent<Collider2D> ().enabled = false;


			Transform sound_bom = GameObject.Find ("sound_bomnguyentu").transform;
			if (!btnSound.sound_pau && !sound_bom.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_bom.GetComponent<AudioSource> ().volume = 1.0f;
				sound_bom.gameObject.GetComponent<AudioSource> ().Play ();
			}

			// vuno_sieubom's collider is switched on and controll_game_demo.nguyentu_no1 runs, the
			// demo counterpart of the click_sieubom steps.
			Transform setting_bom1 = GameObject.Find ("vuno_sieubom").transform;
			setting_bom1.gameObject.GetComponent<Collider2D> ().enabled = true;

			Transform game_controll = GameObject.Find ("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game_demo> ().nguyentu_no1 ();


			// The Natsuki and Canvas_text children of auto_text are hidden. 9_2 is then looked up
			// inside the already hidden Canvas_text, which still works because a child lookup also
			// returns inactive objects.
			Transform text_1 = GameObject.Find ("auto_text").transform.FindChild ("Natsuki").transform;
			text_1.gameObject.SetActive (false);



			Transform text_2 = GameObject.Find ("auto_text").transform.FindChild ("Canvas_text").transform;
			text_2.gameObject.SetActive (false);

			Transform text_3 = GameObject.Find ("auto_text").transform.FindChild ("Canvas_text").transform.FindChild ("9_2").transform;
			text_3.gameObject.SetActive (false);

			// HighlightingEffect on Main Camera is switched off now and back on by bat_bong_mb
			// after 5 seconds. This instance's check_time_bom stays false, so tatbox at 0.5 turns
			// vuno_sieubom off once without starting the pulse. time_tatbox at 4.5 re-enables
			// setting_game_main1.
			Transform highoff = GameObject.Find ("Main Camera").transform;
			highoff.gameObject.GetComponent<HighlightingEffect> ().enabled = false;
			coroutine = bat_bong_mb (5.0f);
			StartCoroutine (coroutine);
			Invoke ("time_tatbox", 4.5f);
			Invoke ("tatbox", 0.5f);

		}
		//------------------------------------
		if (gameObject.name == "setting_dokho") {
			

			// setting_dokho opens controll_setting_main on the select_dokho screen. It makes
			// back_dokho and every child of muc_do unclickable while the panel is up.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			gameObject.GetComponent<Collider2D> ().enabled = false;

			Transform luudulieu = GameObject.Find ("save_game_controll").transform;

			Transform back_dokho = GameObject.Find ("back_dokho").transform;
			back_dokho.gameObject.GetComponent<Collider2D> ().enabled = false;

			Time.timeScale = 1;

			Transform setting_controll_main = GameObject.Find ("setting_controll_main").transform;
			setting_controll_main.gameObject.GetComponent<controll_setting_main> ().enabled = true;
			setting_controll_main.gameObject.GetComponent<controll_setting_main> ().bandau ();

			GameObject click_cap = GameObject.Find ("muc_do");
			foreach (Transform chid in click_cap.transform) {
				chid.GetComponent<Collider2D> ().enabled = false;
			}
			
		}
		//---------------------------
		if (gameObject.name == "setting_game_map") {

			// setting_game_map opens controll_setting_nangcap on the map screen. It disables
			// back_map, click_start, click_upgrade and every child of click_map_main.
			// setting_resume_map re-enables the first three.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform back_dokho = GameObject.Find ("back_map").transform;
			back_dokho.gameObject.GetComponent<Collider2D> ().enabled = false;

			Transform nut_map1 = GameObject.Find ("bg_den_main").transform.FindChild ("click_start").transform;
			nut_map1.gameObject.GetComponent<Collider2D> ().enabled = false;
			Transform nut_map2 = GameObject.Find ("bg_den_main").transform.FindChild ("click_upgrade").transform;
			nut_map2.gameObject.GetComponent<Collider2D> ().enabled = false;

			Time.timeScale = 1;

			Transform setting_controll_nc = GameObject.Find ("setting_controll_nc").transform;
			setting_controll_nc.gameObject.GetComponent<controll_setting_nangcap> ().enabled = true;
			setting_controll_nc.gameObject.GetComponent<controll_setting_nangcap> ().bandau ();

			GameObject click_map = GameObject.Find ("click_map_main");
			foreach (Transform chid in click_map.transform) {
				chid.GetComponent<Collider2D> ().enabled = false;
			}


		}
		//-----------------------------
		if (gameObject.name == "back_map") {
			// back_map restores timeScale, keeps sound_controll and clears check_click1 before
			// loading select_dokho.
			Time.timeScale = 1;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}
			

			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			controll_dk_map.check_click1 = false;
			SceneManager.LoadScene ("select_dokho");

		}
		//----------------------------------
		if (gameObject.name == "setting_update") {
			
			// setting_update opens the NANGCAP_MAIN1 panel from inside the settings. Menu music
			// starts, nhacnen is paused at volume 0, and the map and input on char_main (1) stop.
			// The score is copied and redrawn, the settings close, and the panel's children appear
			// with its close and settings buttons clickable. update_over repeats these steps.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Transform music = GameObject.Find ("sound_MainmenuBGM").transform;
			if (!btnSound.sound_pau && !music.gameObject.GetComponent<AudioSource> ().isPlaying) {
				music.GetComponent<AudioSource> ().volume = 1.0f;
				music.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Transform nhacnen = GameObject.Find("nhacnen").transform;
			nhacnen.GetComponent<AudioSource> ().volume = 0f;
			nhacnen.gameObject.GetComponent<AudioSource> ().Pause ();
			Map_controll.Map_stop = true;
			check_stop = true;
			tatbox_MB ();

			SaveLoad.savedValue.score_game = socre_timdiem.score;
			Transform score_minhNC = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("score_main222").transform;
			score_minhNC.gameObject.GetComponent<score_mainNang> ().Start();
			score_minhNC.gameObject.GetComponent<score_mainNang> ().changeSprite ();
			
			Transform setting_click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
			foreach (Transform chid in setting_click_all) {
				if (chid.name != "click_sound_main1" && chid.name != "click_music_main1" && chid.name != "setting_update") {
					chid.GetComponent<Collider2D> ().enabled = false;
				}
			}
			
			Transform setting_controll = GameObject.Find ("setting_controll").transform;
			setting_controll.gameObject.GetComponent<controll_setting_game> ().quaylai ();
			
			GameObject chaa = GameObject.Find ("NANGCAP_MAIN1");
			foreach(Transform chid1 in chaa.transform){
				chid1.gameObject.SetActive (true);
			}
			
			
			Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
			setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = false;
			
			
			Transform setting_bom = GameObject.Find("click_sieubom").transform;
			setting_bom.gameObject.GetComponent<Collider2D>().enabled = false;
			
			
			Transform click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("click_nangcap_main_tst").transform;
			click_nangcap.gameObject.SetActive (true);
			click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = true;
			Transform nhom_click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("setting_game_main1NC").transform;
			nhom_click_nangcap.gameObject.SetActive (true);
			nhom_click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = true;
			
		}

		//------------------------------
		if (gameObject.name == "click_goodgame") {
			// click_goodgame resets the per-level statics much like setting_select does in main1.
			// It moves the menu clip onto nhacnen and returns to select_dokho, but makes no save
			// call of its own.
			Map_controll.Map_stop = false;
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			gameObject.GetComponent<Collider2D>().enabled = false;
			check_stop = false;
			Distances.check_time_duongbay_die = true;

			time_loading_bom.time_bom = 0;
			code_roi_free.soluong_tien_roi = 0;
			script_char.an_tien = 0;
			script_char_demo.an_tien = 0;
			loading.cuusos_ok = 0;
			score_sos_co.score = 0;
			controll_game.maybay_die = 0;
			controll_game.maybay_sinh = 0;
			controll_game_demo.sos_sinh_num = 0;
			script_char.HP_char_save = false;
			controll_game.check_mau100 = false;
			time_game.solan_sinhsos = 0;
			time_game.time_life = 0;
			time_game.time_time_sinh = 0;
			time_game.time_RanDom = 0;
			time_game.stoptime = false;
			time_game.starttime0j = false;
			if (SaveLoad.savedValue.nangcap_suchut > 0) {
				script_char.suchut_item = 0;
			}

			GameObject sound_controll = GameObject.Find ("sound_controll");
			if (sound_controll != null) {
				Transform musicMenu = GameObject.Find("sound_MainmenuBGM").transform;
				Transform musicMap = GameObject.Find ("nhacnen").transform;
				musicMap.gameObject.GetComponent<AudioSource>().clip = musicMenu.gameObject.GetComponent<AudioSource>().clip;

				if (!musicMap.gameObject.GetComponent<AudioSource> ().isPlaying) {
					musicMap.GetComponent<AudioSource> ().volume = 1f;
					musicMap.gameObject.GetComponent<AudioSource> ().Play ();
				}

				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			SceneManager.LoadScene ("select_dokho");

		}

		//-----------------------------
		if (gameObject.name == "about") {
			// check_tat_about is false while the about screen is showing and is set back to true by
			// "setting_resume_about".
			auto_text_about.check_tat_about = false;

			// about makes botton's children, itself and click_setting_main unclickable. It then
			// enables auto_text_about and calls bandau before start_about.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			gameObject.GetComponent<Collider2D>().enabled = false;
			
			Transform setting_click_all = GameObject.Find ("botton").transform;
			foreach (Transform chid in setting_click_all) {
				chid.GetComponent<Collider2D>().enabled = false;
			}
			
			Transform about_click = GameObject.Find ("about").transform;
			about_click.GetComponent<Collider2D>().enabled = false;
			
			Time.timeScale = 1;
			
			Transform setting_about = GameObject.Find ("setting_about").transform;
			setting_about.gameObject.GetComponent<auto_text_about>().enabled = true;
			setting_about.gameObject.GetComponent<auto_text_about>().bandau();
			setting_about.gameObject.GetComponent<auto_text_about>().start_about();

			Transform about_click1 = GameObject.Find ("about").transform;
			about_click1.GetComponent<Collider2D> ().enabled = false;
			Transform click_setting_main = GameObject.Find ("click_setting_main").transform;
			click_setting_main.GetComponent<Collider2D> ().enabled = false;

		}
		//--------------------------
		if (gameObject.name == "setting_resume_about") {
			// setting_resume_about leaves the about screen by reloading main, with sound_controll
			// kept, rather than re-enabling the buttons that about disabled one by one.
			auto_text_about.check_tat_about = true;

			controll_main.check_sound_map = true;

			gameObject.GetComponent<Collider2D>().enabled = false;

			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			GameObject sound_controll = GameObject.Find ("sound_controll");
			if(sound_controll  != null){
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			SceneManager.LoadScene ("main");

		}


		//---------------------------
		if (gameObject.name == "click_YES") {

			// click_YES plays the click sound and quits the application.
			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Application.Quit();

		}

		//------------------------
		if (gameObject.name == "click_NO") {

			// click_NO reloads main with sound_controll kept and check_sound_map set, in the same
			// way as setting_resume_about.
			controll_main.check_sound_map = true;
			gameObject.GetComponent<Collider2D>().enabled = false;

			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			GameObject sound_controll = GameObject.Find ("sound_controll");
			if(sound_controll  != null){
				sound_controll.gameObject.name = "sound_controll_1";
				MonoBehaviour.DontDestroyOnLoad (sound_controll.gameObject);
			}

			SceneManager.LoadScene ("main");
		}

		//-------------------------------------
		if (gameObject.name == "update_over") {

			// update_over hides its parent by scaling it to zero, which leaves the parent active
			// and still reachable by GameObject.Find. It then opens the NANGCAP_MAIN1 panel with
			// the same steps as setting_update.
			Transform c2 = transform.parent;
			transform.parent.transform.localScale = new Vector3 (0, 0, 0);

			Transform sound_click_button = GameObject.Find ("sound_click_button").transform;
			if (!btnSound.sound_pau && !sound_click_button.gameObject.GetComponent<AudioSource> ().isPlaying) {
				sound_click_button.GetComponent<AudioSource> ().volume = 1.0f;
				sound_click_button.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Transform music = GameObject.Find ("sound_MainmenuBGM").transform;
			if (!btnSound.sound_pau && !music.gameObject.GetComponent<AudioSource> ().isPlaying) {
				music.GetComponent<AudioSource> ().volume = 1.0f;
				music.gameObject.GetComponent<AudioSource> ().Play ();
			}

			Transform nhacnen = GameObject.Find("nhacnen").transform;
			nhacnen.GetComponent<AudioSource> ().volume = 0f;
			nhacnen.gameObject.GetComponent<AudioSource> ().Pause ();
			Map_controll.Map_stop = true;
			check_stop = true;
			tatbox_MB ();

			SaveLoad.savedValue.score_game = socre_timdiem.score;
			Transform score_minhNC = GameObject.Find ("NANGCAP_MAIN1").transform.FindChild ("score_main222").transform;
			score_minhNC.gameObject.GetComponent<score_mainNang> ().Start();
			score_minhNC.gameObject.GetComponent<score_mainNang> ().changeSprite ();

			Transform setting_click_all = GameObject.Find ("setting_controll").transform.FindChild ("setting_click_all").transform;
			foreach (Transform chid in setting_click_all) {
				if (chid.name != "click_sound_main1" && chid.name != "click_music_main1" && chid.name != "setting_update") {
					chid.GetComponent<Collider2D> ().enabled = false;
				}
			}

			Transform setting_controll = GameObject.Find ("setting_controll").transform;
			setting_controll.gameObject.GetComponent<controll_setting_game> ().quaylai ();

			GameObject chaa = GameObject.Find ("NANGCAP_MAIN1");
			foreach(Transform chid1 in chaa.transform){
				chid1.gameObject.SetActive (true);
			}


			Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
			setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = false;


			Transform setting_bom = GameObject.Find("click_sieubom").transform;
			setting_bom.gameObject.GetComponent<Collider2D>().enabled = false;


			Transform click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("click_nangcap_main_tst").transform;
			click_nangcap.gameObject.SetActive (true);
			click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = true;
			Transform nhom_click_nangcap = GameObject.Find ("menu_main").transform.FindChild ("setting_game_main1NC").transform;
			nhom_click_nangcap.gameObject.SetActive (true);
			nhom_click_nangcap.gameObject.GetComponent<Collider2D> ().enabled = true;

		}


	}

	/// <summary>
	/// Re-enables the click_nguyentu_demo collider. That branch still ignores presses while
	/// check_nguyentu is true.
	/// </summary>
	private void tatbox_demo () {
		Transform setting_bom = GameObject.Find("click_nguyentu_demo").transform;
		setting_bom.gameObject.GetComponent<Collider2D>().enabled = true;
	}

	/// <summary>
	/// Waits in scaled time, so with timeScale 0 the wait never ends. It then re-enables
	/// HighlightingEffect on Main Camera, and in main_demo also calls controll_game_demo.vaodemo10.
	/// </summary>
	private IEnumerator bat_bong_mb(float times) {
		yield return new WaitForSeconds(times);

		Transform highon = GameObject.Find ("Main Camera").transform;
		highon.gameObject.GetComponent<HighlightingEffect> ().enabled = true;
		if(SceneManager.GetActiveScene().name == "main_demo"){
			Transform game_controll = GameObject.Find ("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game_demo> ().vaodemo10 ();
		}
	}



	/// <summary>
	/// Turns vuno_sieubom's collider off. When check_time_bom is true, it queues bat_box half a
	/// second later, which turns the collider back on and queues this method again after 0.25
	/// seconds, giving the 0.75-second cycle of the bomb.
	/// </summary>
	void tatbox() {
		Transform setting_bom = GameObject.Find("vuno_sieubom").transform;
		setting_bom.gameObject.GetComponent<Collider2D>().enabled = false;
		if (check_time_bom) {
			Invoke ("bat_box", 0.5f);
		}

	}

	/// <summary>
	/// Ends the bomb window by re-enabling setting_game_main1 and clearing check_time_bom, so the
	/// next tatbox call stops the cycle.
	/// </summary>
	void time_tatbox() {
		Transform setting_game_main1 = GameObject.Find("setting_game_main1").transform;
		setting_game_main1.gameObject.GetComponent<Collider2D>().enabled = true;

		check_time_bom = false;
	}

	/// <summary>
	/// The on half of the pulse. It is reached only through tatbox while check_time_bom is true.
	/// </summary>
	void bat_box() {

		Transform setting_bom = GameObject.Find("vuno_sieubom").transform;
		setting_bom.gameObject.GetComponent<Collider2D>().enabled = true;

		Invoke ("tatbox", 0.25f);
	}

	/// <summary>
	/// Disables the collider and lb_drag of char_main (1) under aaaa. The child lookup also finds
	/// it when inactive, but aaaa itself has to be active for GameObject.Find to return it.
	/// </summary>
	void tatbox_MB(){
		Transform child = GameObject.Find ("aaaa").transform.FindChild ("char_main (1)").transform;
		child.gameObject.GetComponent<Collider2D> ().enabled = false;
		child.gameObject.GetComponent<lb_drag> ().enabled = false;
	}
	/// <summary>
	/// Reverses tatbox_MB. It is called on resume, replay, next level and panel close.
	/// </summary>
	void batbox_MB(){
		Transform child = GameObject.Find ("aaaa").transform.FindChild ("char_main (1)").transform;
		child.gameObject.GetComponent<Collider2D> ().enabled = true;
		child.gameObject.GetComponent<lb_drag> ().enabled = true;
	}
	/// <summary>
	/// Same steps as batbox_MB, but public so other components can call it.
	/// </summary>
	public void batbox_MB_khac(){
		Transform child = GameObject.Find ("aaaa").transform.FindChild ("char_main (1)").transform;
		child.gameObject.GetComponent<Collider2D> ().enabled = true;
		child.gameObject.GetComponent<lb_drag> ().enabled = true;
	}

}
