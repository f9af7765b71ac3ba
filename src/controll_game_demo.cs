using UnityEngine;
using System.Collections;

/// <summary>
/// The tutorial level's controller, on "game_controll" in main_demo. It sends the tutorial's waves
/// one after another on a one-second tick and runs the guide steps other scripts call. Its counters
/// mirror controll_game's and time_game's, and like theirs they are static and live across scene
/// loads unless reset.
/// </summary>
public class controll_game_demo : MonoBehaviour {
	/// <summary>
	/// The tutorial's hold. While it is true the tick does not count and scrip_dich_demo holds
	/// enemy fire.
	/// </summary>
	public static bool stoptime_demo;
	public static int time_time_sinh;
	public static int sos_sinh_num;
	public static int maybay_sinh;
	public static int maybay_die;
	public static int tien_sinh_ra = 0;
	public static int check_hientext;
	/// <summary>
	/// Kills in the current wave, counted to 3 by scrip_dich_demo. 3 means the wave is cleared; the
	/// pickups set 4 when a step's box is taken.
	/// </summary>
	public static int soluong_die;
	/// <summary>
	/// Number of the next wave, starting at 1; bay_dep[solansinh - 1] is the next one sent.
	/// </summary>
	public static int solansinh = 1;
	/// <summary>
	/// Set when the health step has run, so it runs once a run.
	/// </summary>
	public static bool da_huongdan_mau;

	public GameObject[] bay_dep;
	public GameObject[] thong_bao;
	public GameObject[] nguyentu;
	public GameObject no_vacham;
	public GameObject no_tenlua;
	public GameObject sos;
	public GameObject box_nangcap;
	public GameObject box_mau;
	public GameObject box_giap;
	public int [] ma_duongbay=new int[11];
	public int [] ma_autodie=new int[11];

	// The last of the health, shield and SOS steps shown: 1, 2 or 3.
	int buoc = 0;
	bool dang_huongdan = false;

	// Use this for initialization
	void Start () {
		// A previous scene may have left the game paused or the counters of an earlier run.
		click_main.check_stop = false;
		Time.timeScale = 1;
		stoptime_demo = false;
		time_time_sinh = 0;
		sos_sinh_num = 0;
		maybay_sinh = 0;
		maybay_die = 0;
		tien_sinh_ra = 0;
		check_hientext = 0;
		soluong_die = 0;
		solansinh = 1;
		da_huongdan_mau = false;
		// script_char_demo.Start turns the fire off, so it is turned on once every Start has run.
		Invoke ("bat_dan", 0.5f);
		sinh_dot ();
		InvokeRepeating ("countTime", 1.0f, 1.0f);
	}
	
	void bat_dan(){
		script_char_demo.tatdan = false;
		Transform control = GameObject.Find ("control").transform;
		control.gameObject.GetComponent<script_char_demo> ().sinhdan_demo ();
	}

	void countTime(){
		if (!stoptime_demo && !click_main.check_stop) {
			time_time_sinh++;
			// The wave is cleared: the next one is sent.
			if (soluong_die == 3) {
				soluong_die = 0;
				an_huongdan ();
				sinh_dot ();
			}
			// A step's box was taken: the next step comes with the next wave.
			if (soluong_die == 4) {
				soluong_die = 0;
				an_huongdan ();
				if (buoc == 1) {
					vaodemo9 ();
				} else if (buoc == 2) {
					vaodemo9_1 ();
				}
				sinh_dot ();
			}
		}
	}

	/// <summary>
	/// Sends bay_dep[solansinh - 1]. maybay_sinh rises by the planes it brings: a flight path
	/// (Distances) makes Amount planes and gives them its code, solansinh; other waves carry their
	/// planes (scrip_dich_demo) on the root or its direct children.
	/// </summary>
	void sinh_dot(){
		if (solansinh <= bay_dep.Length) {
			GameObject dot = Instantiate (bay_dep [solansinh - 1]) as GameObject;
			int so = dem_maybay (dot.transform);
			foreach (Transform child in dot.transform) {
				so = so + dem_maybay (child);
			}
			maybay_sinh = maybay_sinh + so;
			solansinh++;
		}
	}
	int dem_maybay(Transform t){
		int so = 0;
		if (t.GetComponent<Distances> () != null) {
			t.GetComponent<Distances> ().maduongbay = solansinh;
			so = so + t.GetComponent<Distances> ().Amount;
		}
		if (t.GetComponent<scrip_dich_demo> () != null) {
			so = so + 1;
		}
		return so;
	}

	/// <summary>
	/// Shows Natsuki and Canvas_text under "auto_text", with only the step's text under
	/// Canvas_text.
	/// </summary>
	void hien_huongdan(string ten){
		Transform natsuki = GameObject.Find ("auto_text").transform.FindChild ("Natsuki").transform;
		natsuki.gameObject.SetActive (true);
		Transform canvas_text = GameObject.Find ("auto_text").transform.FindChild ("Canvas_text").transform;
		canvas_text.gameObject.SetActive (true);
		foreach (Transform chu in canvas_text) {
			if (chu.name == ten) {
				chu.gameObject.SetActive (true);
			} else {
				chu.gameObject.SetActive (false);
			}
		}
		dang_huongdan = true;
	}
	void an_huongdan(){
		if (dang_huongdan) {
			dang_huongdan = false;
			Transform natsuki = GameObject.Find ("auto_text").transform.FindChild ("Natsuki").transform;
			natsuki.gameObject.SetActive (false);
			Transform canvas_text = GameObject.Find ("auto_text").transform.FindChild ("Canvas_text").transform;
			canvas_text.gameObject.SetActive (false);
		}
	}

	// The step's box appears just above the player.
	void sinh_hop(GameObject hop){
		Transform char_main = GameObject.Find ("char_main (1)").transform;
		Instantiate (hop, char_main.position + new Vector3 (0, 5, 0), Quaternion.identity);
	}

	/// <summary>
	/// The damage-upgrade step, after wave 2's first coin drop. Wave 2 is cleared here, since its
	/// coin drop has already set the count back to 0; the tick sends wave 3 once the box_nangcap
	/// pickup lifts the hold.
	/// </summary>
	public void vaodemo7(){
		stoptime_demo = true;
		soluong_die = 3;
		hien_huongdan ("7");
		sinh_hop (box_nangcap);
	}

	/// <summary>
	/// Called on every rocket hit, which holds the tutorial. The first hit of a run gives the
	/// health step; the box_mau pickup lifts the hold and leads to the shield step. A later hit
	/// does not hold the tutorial once the health box is taken.
	/// </summary>
	public void chay_add_hp(){
		if (!da_huongdan_mau) {
			da_huongdan_mau = true;
			buoc = 1;
			hien_huongdan ("8");
			sinh_hop (box_mau);
		} else if (script_char_demo.check_anmau) {
			stoptime_demo = false;
		}
	}

	// The shield step; its box_giap pickup leads to the SOS step.
	void vaodemo9(){
		buoc = 2;
		hien_huongdan ("9");
		sinh_hop (box_giap);
	}

	// The SOS step; loading calls vaodemo9_2 three seconds after the rescue.
	void vaodemo9_1(){
		buoc = 3;
		hien_huongdan ("9_1");
		Instantiate (sos, new Vector3 (0, 21, 0), transform.rotation);
		sos_sinh_num++;
	}

	/// <summary>
	/// The bomb step: the 9_2 guide, and the bomb button can be tapped. The tap hides the guide
	/// again and calls vaodemo10 five seconds later.
	/// </summary>
	public void vaodemo9_2(){
		hien_huongdan ("9_2");
		Transform nguyentu_demo = GameObject.Find ("click_nguyentu_demo").transform;
		nguyentu_demo.gameObject.GetComponent<Collider2D> ().enabled = true;
	}

	// The end: script_game_over_demo on "game_over" shows the summary.
	public void vaodemo10(){
		Transform game_over = GameObject.Find ("game_over_main_demo").transform.FindChild ("game_over").transform;
		game_over.gameObject.SetActive (true);
	}

	/// <summary>
	/// The chain fires at 0, 0.5, 1.5, 2.5 and 3.5 seconds, using prefabs 0, 1, 0, 0 and then 2.
	/// </summary>
	public void nguyentu_no1(){
		Instantiate (nguyentu [0], new Vector3 (0, 0, 0), transform.rotation);
		Invoke ("nguyentu_no2", 0.5f);
	}
	void nguyentu_no2(){
		Instantiate (nguyentu [1], new Vector3 (0, 0, 0), transform.rotation);
		Invoke ("nguyentu_no3", 1f);
	}
	void nguyentu_no3(){
		Instantiate (nguyentu [0], new Vector3 (0, 0, 0), transform.rotation);
		Invoke ("nguyentu_no4", 1f);
	}
	void nguyentu_no4(){
		Instantiate (nguyentu [0], new Vector3 (0, 0, 0), transform.rotation);
		Invoke ("nguyentu_no5", 1f);
	}
	void nguyentu_no5(){
		Instantiate (nguyentu [2], new Vector3 (0, 0, 0), transform.rotation);
	}

	/// <summary>
	/// check_hientext 1, 2 and 3 select thong_bao 0, 1 and 2. Other values only play the text
	/// sound.
	/// </summary>
	public void thongbao_clgt(){
		phat ("sound_small text showup done");
		if (check_hientext >= 1 && check_hientext <= 3) {
			Instantiate (thong_bao [check_hientext - 1], new Vector3 (0, 0, 0), transform.rotation);
		}
		Invoke ("amthanh1", 1.5f);
	}
	void amthanh1(){
		if (check_hientext == 1) {
			phat ("dialogue_khen nice");
		}
		if (check_hientext == 2) {
			phat ("dialogue_khen_Bravo");
		}
		if (check_hientext == 3) {
			phat ("dialogue_khen perfect");
		}
	}

	// Plays the named sound unless sound is off or it is already playing.
	void phat(string ten){
		Transform MB_music = GameObject.Find (ten).transform;
		if (!btnSound.sound_pau) {
			if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
				MB_music.GetComponent<AudioSource> ().volume = 1.0f;
				MB_music.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
	}

	public void vacham_no_mb(Vector3 vitri){ 
		Instantiate (no_vacham, vitri, Quaternion.identity);
	}

	public void vacham_tenlua(Vector3 vitri){ 
		Instantiate (no_tenlua, vitri, Quaternion.identity);
		phat ("sound_u sung phat no");
	}
}
