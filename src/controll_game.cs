/*
 * Runs one level of the game scene. On Awake it copies the saved score and upgrade levels into
 * static fields and selects the saved record for the current level and type. On Start it resets
 * the per-level counters, builds the background for lever_game, starts the repeating May spawn,
 * shows accessories for owned upgrades and loads the level's music clip into the shared player.
 * Other scripts call the remaining public methods to create enemies, flight-path groups, bosses,
 * debris, effects, coins and banners. Most enemy spawns share the static layer_MB counter, which
 * grows with every spawn and is added to the new object's sprite sorting order so newer enemies
 * draw on top. Static fields such as lever_game, the_loai and da_nangcap keep their values across
 * scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using System;
using UnityEngine.UI;
using System.Xml.Serialization;
public class controll_game : MonoBehaviour {
	/// <summary>
	/// Current level number. It chooses the background set, the music object (level 3 looks up
	/// nhacnen_3), the boss prefab and the enemy pool used by coban. Map and boss code handle 1 to
	/// 8; any other value spawns no background and no boss.
	/// </summary>
	public static int lever_game;
	public GameObject[] listSprite_bgtren;
	public GameObject[] listSprite_bggiua;
	public GameObject[] listSprite_bgduoi;
	public GameObject[] MB_Dich;
	public GameObject[] Rac;
	public GameObject[] bay_dep;
	public GameObject[] duong_bay_dep;
	public GameObject[] May;
	public GameObject[] boss;
	public GameObject[] thong_bao;
	public GameObject sos;
	public bool check_xh_mb;
	/// <summary>
	/// Flipped by every add_may spawn, so successive spawns alternate between x = -12 and x = 12.
	/// </summary>
	bool check_may =false;
	public static bool xuathien_boss;
	/// <summary>
	/// Count of coins created by xuathien_tien since Start reset it to zero.
	/// </summary>
	public static int tien_sinh_ra=0;
	public GameObject[] nguyentu;
	public int duongbaysinh_name;
	/// <summary>
	/// Values 1 to 3 pick both the banner in thongbao_clgt and the voice clip in amthanh1; any
	/// other value shows and plays neither.
	/// </summary>
	public static int check_hientext;
	/// <summary>
	/// Reset to zero in Start; createBay_Dep adds 6 or 9 per formation, depending on which prefab
	/// it picked.
	/// </summary>
	public static int maybay_sinh;
	public static int maybay_die;
	public GameObject no_boss;
	public GameObject no_vacham;
	public GameObject no_tenlua;
	public List<Stack<int>> Positions;
	public int [] ma_duongbay=new int[11];
	public int [] ma_autodie=new int[11];

	public static int  the_loai=0;	
	/// <summary>
	/// Saved record for the current lever_game and the_loai pair, chosen in load. When savedLevel
	/// is empty, load does not touch it, and because the field is static it may still hold an
	/// earlier level's record.
	/// </summary>
	public static levelClass levClass;
	public bool[] check_boss_die;
	/// <summary>
	/// Running sorting-order offset for spawned enemies, reset to 0 in Start. Most spawn methods
	/// add 3 and pass the new value to changeSpChild, so the first spawn after Start gets +3, the
	/// second +6, and so on. The value only grows during a level.
	/// </summary>
	public static int layer_MB=0;
	public GameObject[] phanthuong;
	public static bool check_mau100=false;
	public controll_game(){
		
	}
	public static int[] da_nangcap=new int[9];

	// Use this for initialization
	void Start () {
		// Clears the pause flag and restores normal time scale, so a level entered from a paused
		// state runs; the spawn methods skip their work while check_stop is true.
		click_main.check_stop = false;
		Time.timeScale = 1;
		layer_MB = 0;
		map_controll ();
		maybay_sinh = 0;
		maybay_die = 0;
		tien_sinh_ra = 0;
		// add_may reschedules itself every 10 seconds, so this single call starts a loop that
		// spawns one May prefab per interval.
		add_may ();

		nangcap ();
		// The per-level music object only serves as a source: its clip is copied onto the shared
		// nhacnen player.
		Transform MusicTR_tam = GameObject.Find ("nhacnen_" + lever_game).transform;
		Transform MusicTR = GameObject.Find ("nhacnen").transform;
		MusicTR.gameObject.GetComponent<AudioSource>().clip = MusicTR_tam.gameObject.GetComponent<AudioSource>().clip;
		if (MusicTR != null) {
			// Plays only when music is not paused and the player is not already playing; the pause
			// branch keeps the player silent after the clip swap.
			if (!btnSound.musicPause) {
				if (!MusicTR.GetComponent<AudioSource>().isPlaying) {
					MusicTR.GetComponent<AudioSource>().volume = 1.0f;
						MusicTR.GetComponent<AudioSource>().Play();
				}
			} else {

				MusicTR.GetComponent<AudioSource>().Pause();
			}
		}
	}


	// load lại lần đầu
	void Awake(){
		// Running load in Awake sets levClass and the upgrade statics before any Start method in
		// the scene reads them.
		load ();
	}

	void load(){
		SaveLoad save_dk = new SaveLoad ();
		// Copies the saved score and each upgrade level into static fields that other scripts
		// read. When no saved value exists, those fields keep whatever they already held.
		if (SaveLoad.savedValue != null) {
			socre_timdiem.score = SaveLoad.savedValue.score_game;
			script_char.bien_nangcap_danchinh = SaveLoad.savedValue.nangcap_DameDan;
			script_char.bien_nangcap_dancanh = SaveLoad.savedValue.nangcap_dancanh;
			script_char.bien_nangcap_HP = SaveLoad.savedValue.nangcap_HP;
			script_char.bien_nangcap_khien = SaveLoad.savedValue.nangcap_khien;
			script_char.bien_nangcap_laze = SaveLoad.savedValue.nangcap_laze;
			script_char.bien_nangcap_bankinh = SaveLoad.savedValue.nangcap_suchut;
			script_char.bien_nangcap_sieubom = SaveLoad.savedValue.nangcap_sieubom;
			script_char.bien_nangcap_tenlua = SaveLoad.savedValue.nangcap_tenlua;
		}
		// Only entries whose level_map and type match the current lever_game and the_loai are
		// considered; null entries are skipped.
		if (SaveLoad.savedLevel.Count > 0) {
			var savedMaps = SaveLoad.savedLevel
				.Where(s=>s!=null && s.level_map == lever_game && s.type ==the_loai).ToList();

			// All but the last of the matching entries are removed, so SingleOrDefault below finds
			// at most one.
			for (int i = 0; i < savedMaps.Count - 1; i++) {
				SaveLoad.savedLevel.Remove (savedMaps [i]);
			}

			levClass = SaveLoad.savedLevel
				.SingleOrDefault (s=>s!=null && s.level_map== lever_game && s.type == the_loai);
			// With no matching entry, a fresh record is built for this level and type; it is not
			// added to savedLevel here.
			if (levClass == null) {
				levClass = new levelClass ();
				levClass.level_map = lever_game;
				levClass.type=the_loai;
			}
				
		} 
		// After loading, runs save_start on the controll_loading_game of the save_game_controll
		// object, so that object must be in the scene.
		Transform dk = GameObject.Find ("save_game_controll").transform;
		dk.gameObject.GetComponent<controll_loading_game> ().save_start ();

	}
	/// <summary>
	/// Lets other scripts re-run nangcap, so any upgrade value set since Start gets its flag and
	/// accessory.
	/// </summary>
	public void load_update(){
		nangcap ();
	}
	// Update is called once per frame
	void Update () {
	}



	/// <summary>
	/// da_nangcap records which upgrades are owned. Slot i holds the value i, slots 1 to 8 are used, and
	/// slot 0 is never set. Slots are only ever set here, never cleared, and da_nangcap is static, so a
	/// flag set in an earlier scene carries over.
	/// </summary>
	void nangcap(){
		// Flags come from the saved upgrade values, except slot 2, which reads the static copy
		// that load filled in.
		if(SaveLoad.savedValue.nangcap_HP!=0){
			da_nangcap [1] = 1;
		}
		if (script_char.bien_nangcap_danchinh!=0) {
			da_nangcap [2] = 2;
		}
		if (SaveLoad.savedValue.nangcap_dancanh!=0) {
			da_nangcap [3] = 3;
		}
		if (SaveLoad.savedValue.nangcap_khien != 0) {
			da_nangcap [4] = 4;
		}
		if (SaveLoad.savedValue.nangcap_laze!=0) {
			da_nangcap [5] = 5;
		}
		if (SaveLoad.savedValue.nangcap_tenlua!=0) {
			da_nangcap [6] = 6;
		}
		if (SaveLoad.savedValue.nangcap_suchut!=0) {
			da_nangcap [7] = 7;
		}
		if (SaveLoad.savedValue.nangcap_sieubom!=0) {
			da_nangcap [8] = 8;
		}
		// Accessories are shown only when an object named control exists; the flags above are set
		// either way. Each owned slot turns on one child of char_main/phukien_main (slot 7 shows
		// pk_namcham), and nothing here hides an accessory.
		if(GameObject.Find("control")!=null){
			if (da_nangcap [1] == 1) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_Hp").transform;
				MB_taubay.gameObject.SetActive (true);
			}
			if (da_nangcap [2] == 2) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_danchinh").transform;
				MB_taubay.gameObject.SetActive (true);
			}
			if (da_nangcap [3] == 3) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_dancanh").transform;
				MB_taubay.gameObject.SetActive(true);
			}
			if (da_nangcap [4] == 4) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_khien").transform;
				MB_taubay.gameObject.SetActive(true);
			}
			if (da_nangcap [5] == 5) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_laze").transform;
				MB_taubay.gameObject.SetActive(true);
			}
			if (da_nangcap [6] == 6) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_tenlua").transform;
				MB_taubay.gameObject.SetActive(true);
			}
			if (da_nangcap [7] == 7) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_namcham").transform;
				MB_taubay.gameObject.SetActive(true);
			}
			if (da_nangcap [8] == 8) {
				Transform MB_taubay = GameObject.Find ("char_main").transform.FindChild("phukien_main").transform.FindChild ("pk_sieubom").transform;
				MB_taubay.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Spawns the flight-path prefab duong_bay_dep[rr] at the origin and stamps its path code as rr
	/// + 1. For indices in the first test the Distances sits on the root; for those in the second
	/// it sits on each child, so rr = 5 gives every child maduongbay 6. Other indices keep the
	/// prefab's own code.
	/// </summary>
	public void test_duong_bay(int rr){   
		if (!click_main.check_stop) {
			Quaternion rotation = Quaternion.identity;
			GameObject a = Instantiate (duong_bay_dep [rr], new Vector3 (0, 0, 0), rotation) as GameObject;
			if (rr == 0 || rr == 1 || rr == 2 || rr == 3 || rr == 4 || rr == 10 || rr == 11 || rr == 16 || rr == 20) {
				a.gameObject.GetComponent<Distances> ().maduongbay = rr + 1;
			} 
			if (rr == 5 || rr == 6 || rr == 7 || rr == 8 || rr == 9 || rr == 14) {
				foreach (Transform child in a.transform) {
					child.gameObject.GetComponent<Distances> ().maduongbay = rr + 1;
				}
			}
			// Raises layer_MB by 3 and shifts the sorting order of the whole hierarchy by it, so
			// the newest group draws over older ones.
			layer_MB = layer_MB + 3;
			changeSpChild (a.transform, layer_MB);
		}
	}

	/// <summary>
	/// Spawns enemy MB_Dich[rr] at toado with this controller's rotation, then gives it the next
	/// sorting band.
	/// </summary>
	public void cacloai_MB(Vector3 toado, int rr){   
		if (!click_main.check_stop) {
				GameObject dklk = Instantiate (MB_Dich [rr], toado , transform.rotation) as GameObject;
				layer_MB = layer_MB + 3;
				changeSpChild (dklk.transform, layer_MB);
		}
	}

	/// <summary>
	/// Same as cacloai_MB, but turns the enemy to goc degrees about the z axis.
	/// </summary>
	public void cacloai_MB_TN(Vector3 toado, int rr,int goc){   
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [rr], toado , transform.rotation) as GameObject;
			dklk.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0,goc));
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}

	/// <summary>
	/// Sets the firing angle on the Guns component of the first child, so the prefab needs a child
	/// at index 0 that carries Guns.
	/// </summary>
	public void cacloai_MB_goc(Vector3 toado, int rr,float dien_goc_dan){   
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [rr], toado, transform.rotation) as GameObject;
			dklk.transform.GetChild (0).GetComponent<Guns> ().gocdan = dien_goc_dan;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	/// <summary>
	/// Names the instance ten so it can be found by name. It raises layer_MB by 4 but applies the
	/// value from before the increase: with layer_MB at 6, the sprites get +6 and the counter
	/// becomes 10.
	/// </summary>
	public void cacloai_MB_Ten(Vector3 toado, int rr,string ten){   
		if (!click_main.check_stop) {
		GameObject dklk = Instantiate (MB_Dich [rr],toado, transform.rotation) as GameObject;
		dklk.name = ten;
		layer_MB = layer_MB + 4;
		changeSpChild (dklk.transform, layer_MB - 4);
		}
	}


	public void cheo_trai_toado(Vector3 toado){
		if (!click_main.check_stop) {
			GameObject a = Instantiate (duong_bay_dep [22], toado, transform.rotation) as GameObject;
			layer_MB = layer_MB + 3;
			changeSpChild (a.transform, layer_MB);
		}
	}

	/// <summary>
	/// Spawns path prefab 20 at toado with no rotation; unlike test_duong_bay(20), it sets no path
	/// code.
	/// </summary>
	public void duong_bay_thang(Vector3 toado){   
		if (!click_main.check_stop) {
			Quaternion rotation = Quaternion.identity;
			GameObject a = Instantiate (duong_bay_dep [20], toado, rotation) as GameObject;
			layer_MB = layer_MB + 3;
			changeSpChild (a.transform, layer_MB);
		}
	}	

	/// <summary>
	/// Same as test_duong_bay, but placed at (-2, -2) and run without the pause check. Index 20 is
	/// not in the root list, so its code stays as in the prefab.
	/// </summary>
	public void test_duong_bay_lech_duoi(int rr){  
		Quaternion rotation = Quaternion.identity;
		GameObject a = Instantiate (duong_bay_dep [rr], new Vector3 (-2, -2, 0), rotation) as GameObject;
		layer_MB = layer_MB + 3;
		changeSpChild (a.transform, layer_MB);
		if (rr == 0 || rr == 1 || rr == 2 || rr == 3 || rr == 4 || rr == 10 || rr == 11 || rr == 16) {
			a.gameObject.GetComponent<Distances> ().maduongbay = rr + 1;
		} 
		if (rr == 5 || rr == 6 || rr == 7 || rr == 8 || rr == 9 || rr == 14) {
			foreach (Transform child in a.transform) {
				child.gameObject.GetComponent<Distances> ().maduongbay = rr + 1;
			}
		}
	}

	/// <summary>
	/// Mirror of test_duong_bay_lech_duoi, placed at (2, 2).
	/// </summary>
	public void test_duong_bay_lech_tren(int rr){  
		Quaternion rotation = Quaternion.identity;
		GameObject a = Instantiate (duong_bay_dep [rr], new Vector3 (2, 2, 0), rotation) as GameObject;
		layer_MB = layer_MB + 3;
		changeSpChild (a.transform, layer_MB);
		if (rr == 0 || rr == 1 || rr == 2 || rr == 3 || rr == 4 || rr == 10 || rr == 11 || rr == 16) {
			a.gameObject.GetComponent<Distances> ().maduongbay = rr + 1;
		} 
		if (rr == 5 || rr == 6 || rr == 7 || rr == 8 || rr == 9 || rr == 14) {
			foreach (Transform child in a.transform) {
				child.gameObject.GetComponent<Distances> ().maduongbay = rr + 1;
			}
		}
	}

	/// <summary>
	/// Unless a boss is out, spawns one basic enemy at a random x in [-12, 12] and y = 18.
	/// Random.Range with int arguments excludes the maximum, so level 1 draws from MB_Dich[0] and
	/// [1], and level 2 and above from [0] to [2]. Levels below 1 spawn nothing.
	/// </summary>
	public  void coban(){
		if (!xuathien_boss) {
			if (lever_game == 1) {
				int rr = UnityEngine.Random.Range (0, 2);
				float ss = UnityEngine.Random.Range (-12f, 12f);
				GameObject dklk = Instantiate (MB_Dich [rr], new Vector3 (ss, 18, 0), transform.rotation) as GameObject;
				layer_MB = layer_MB + 3;
				changeSpChild (dklk.transform, layer_MB);
			}
			if (lever_game >= 2) {
				int rr = UnityEngine.Random.Range (0, 3);
				float ss = UnityEngine.Random.Range (-12f, 12f);
				GameObject dklk = Instantiate (MB_Dich [rr], new Vector3 (ss, 18, 0), transform.rotation) as GameObject;
				layer_MB = layer_MB + 3;
				changeSpChild (dklk.transform, layer_MB);
			}

		}
	}
	/// <summary>
	/// Spawns a random formation from bay_dep at (0, 18) and adds its plane count to maybay_sinh: 6
	/// for indices 0 and 1, 9 for index 2, nothing for any later index. These formations get no
	/// sorting shift.
	/// </summary>
	public  void createBay_Dep(){
		if (!xuathien_boss) {
			int rr = UnityEngine.Random.Range (0, bay_dep.Length);
			GameObject dklk = Instantiate (bay_dep [rr], new Vector3 (0, 18, 0), transform.rotation) as GameObject;
			if (rr == 0 || rr == 1) {
				maybay_sinh = maybay_sinh + 6;
			}
			if (rr == 2) {
				maybay_sinh = maybay_sinh + 9;
			}
		}
	}
	/// <summary>
	/// Debris spawns skip both the pause check and the sorting counter.
	/// </summary>
	public void create_Rac(){
		int  rr = UnityEngine.Random.Range (0,Rac.Length);
		float ss = UnityEngine.Random.Range (-10f, 10f);
		GameObject dklk = Instantiate (Rac [rr], new Vector3 (ss, 18, 0), transform.rotation) as GameObject;
	}
	public void create_Rac_toado(Vector3 toado){
		int  rr = UnityEngine.Random.Range (0,Rac.Length);
		GameObject dklk = Instantiate (Rac [rr], toado, transform.rotation) as GameObject;
	}


	/// <summary>
	/// Spawns one random May prefab at y = 21.7, alternating sides through check_may: the first
	/// call lands at x = -12, the next at 12. The Invoke at the end runs even while paused, so the
	/// 10-second loop keeps going and spawns again once check_stop clears.
	/// </summary>
	void add_may(){
		if (!click_main.check_stop) {
			
			int rr = UnityEngine.Random.Range (0, May.Length);
			if (!check_may) {
				check_may = true;
				GameObject dklk = Instantiate (May [rr], new Vector3 (-12, 21.7f, 0), transform.rotation) as GameObject;
			} else {
				check_may = false;
				GameObject dklk = Instantiate (May [rr], new Vector3 (12, 21.7f, 0), transform.rotation) as GameObject;
			}
		}
		Invoke ("add_may", 10);
	}

	/// <summary>
	/// Spawns path prefab 19 at the origin with the next sorting band; there is no pause check.
	/// </summary>
	public void create_cano(){
		GameObject dklk = Instantiate (duong_bay_dep [19], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		layer_MB = layer_MB + 3;
		changeSpChild (dklk.transform, layer_MB);
	}

	/// <summary>
	/// Spawns num sos objects on a climbing zigzag starting from (0, 21). Random.Range(4, 5) on
	/// ints always returns 4, so each step rises 4 and moves 4 left or right at random. For num =
	/// 2, the first lands at (4, 25) or (-4, 25) and the second at y = 29 with x of -8, 0 or 8.
	/// </summary>
	public void sos_sinh(int num){
		Vector3 sos_tao = new Vector3 (0,21,0);
		for (int i = 0; i < num; i++) {
			int chieu_cao = UnityEngine.Random.Range (4, 5);
			int am_duong = UnityEngine.Random.Range (0, 2);
			int ngang = UnityEngine.Random.Range (4, 5);
			if (am_duong == 1) {
				sos_tao = sos_tao + new Vector3 (ngang * -1, chieu_cao, 0);
			} else {
				sos_tao = sos_tao + new Vector3 (ngang , chieu_cao, 0);
			}
			GameObject so = Instantiate (sos, sos_tao, transform.rotation) as GameObject;
		}
	}
	public void sos_sinh_trai(Vector3 toado){
		GameObject so = Instantiate (sos, toado, transform.rotation) as GameObject;
	}

	/// <summary>
	/// The int ranges (0, 1) and (2, 3) always yield 0 and 2, so the large enemy MB_Dich[3] appears
	/// at y = 23 with an integer x from -10 to 9. There is no pause check.
	/// </summary>
	public void maybayto_sinh(){
		int rr = UnityEngine.Random.Range (-10, 10);
		int rr1 = UnityEngine.Random.Range (0, 1);
		int rr2 = UnityEngine.Random.Range (2, 3);
		GameObject dklk = Instantiate (MB_Dich [3], new Vector3 (rr + rr1,21 + rr2, 0), transform.rotation) as GameObject;
		layer_MB = layer_MB + 3;
		changeSpChild (dklk.transform, layer_MB);
	}
	/// <summary>
	/// Spawns the small enemy MB_Dich[4] at y = 23 with an integer x from -10 to 9, by the same
	/// int-range rule.
	/// </summary>
	public void maybaynho_sinh(){
		if (!click_main.check_stop) {
			int rr = UnityEngine.Random.Range (-10, 10); 
			int rr2 = UnityEngine.Random.Range (2, 3);
			GameObject dklk = Instantiate (MB_Dich [4], new Vector3 (rr , 21 + rr2, 0), transform.rotation) as GameObject;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}

	/// <summary>
	/// Sends MB_Dich[4] in from x = 15, turned 90 degrees with dog_left set. The three ngang
	/// variants differ only in y: -3, 0 and 3.
	/// </summary>
	public void maybaynho_sinh_ngang(){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [4], new Vector3 (15,-3,0), transform.rotation) as GameObject;
			dklk.transform.rotation = Quaternion.Euler(0,0,90);
			dklk.GetComponent<script_dich> ().dog_left = true;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	public void maybaynho_sinh_ngang1(){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [4], new Vector3 (15,0,0), transform.rotation) as GameObject;
			dklk.transform.rotation = Quaternion.Euler(0,0,90);
			dklk.GetComponent<script_dich> ().dog_left = true;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	public void maybaynho_sinh_ngang2(){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [4], new Vector3 (15,3,0), transform.rotation) as GameObject;
			dklk.transform.rotation = Quaternion.Euler(0,0,90);
			dklk.GetComponent<script_dich> ().dog_left = true;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	/// <summary>
	/// Spawns MB_Dich[13] at a random x in [-10, 10] and y = 25.
	/// </summary>
	public void trusung(){
		if (!click_main.check_stop) {
			float rr = UnityEngine.Random.Range (-10f, 10f);
			GameObject dklk = Instantiate (MB_Dich [13], new Vector3 (rr, 25, 0), transform.rotation) as GameObject;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	public void trusung_toado(Vector3 toado){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [13], toado, transform.rotation) as GameObject;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}

	public void trusung2_toado(Vector3 toado){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [16], toado, transform.rotation) as GameObject;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	public void xetang_thang(Vector3 toado){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [17], toado,Quaternion.identity) as GameObject;
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}	
	/// <summary>
	/// The left and right entries use different prefabs, 14 and 15, placed at x = -16 and x = 16
	/// and turned +90 and -90 degrees.
	/// </summary>
	public void xetang_trai(){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [14], new Vector3(-16 , 21, 0), Quaternion.identity) as GameObject;
			dklk.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0,90));
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	public void xetang_phai(){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [15], new Vector3 (16 , 21, 0), Quaternion.identity) as GameObject;
			dklk.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, -90));
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}
	/// <summary>
	/// Uses the same prefab and -90 degree turn as xetang_phai, but at a given point.
	/// </summary>
	public void xetang_trai_toado(Vector3 toado){
		if (!click_main.check_stop) {
			GameObject dklk = Instantiate (MB_Dich [15], toado, Quaternion.identity) as GameObject;
			dklk.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, -90));
			layer_MB = layer_MB + 3;
			changeSpChild (dklk.transform, layer_MB);
		}
	}

	/// <summary>
	/// For levels 1 to 8, spawns boss[lever_game - 1]. Levels 1, 3 and 4 start at x = -21, with
	/// level 3 also higher at y = 8; the rest start at the centre. This method does not set
	/// xuathien_boss.
	/// </summary>
	public void boss_on(){
		if (lever_game == 2) {
			GameObject dklk = Instantiate (boss [1], new Vector3 (0, 1.5f, 0), transform.rotation) as GameObject;
		}else if(lever_game == 1){
			GameObject dklk = Instantiate (boss [0], new Vector3 (-21, 1.5f, 0), transform.rotation) as GameObject;
		}else if(lever_game == 3){
			GameObject dklk = Instantiate (boss [2], new Vector3 (-21, 8, 0), transform.rotation) as GameObject;
		}else if(lever_game == 4){
			GameObject dklk = Instantiate (boss [3], new Vector3 (-21, 1.5f, 0), transform.rotation) as GameObject;
		}else if(lever_game == 5){
			GameObject dklk = Instantiate (boss [4], new Vector3 (0, 1.5f, 0), transform.rotation) as GameObject;
		}else if(lever_game == 6){
			GameObject dklk = Instantiate (boss [5], new Vector3 (0, 1.5f, 0), transform.rotation) as GameObject;
		}else if(lever_game == 7){
			GameObject dklk = Instantiate (boss [6], new Vector3 (0, 1.5f, 0), transform.rotation) as GameObject;
		}else if(lever_game == 8){
			GameObject dklk = Instantiate (boss [7], new Vector3 (0, 1.5f, 0), transform.rotation) as GameObject;
		}

	}

	/// <summary>
	/// Starts a timed chain of effect spawns at the origin: nguyentu[0] now, [1] after 0.5 s, then
	/// [0], [0] and [2] one second apart, about 3.5 s in all. Each step schedules the next by name,
	/// so renaming one of these methods stops the chain there.
	/// </summary>
	public void nguyentu_no1(){
		GameObject dklk = Instantiate (nguyentu [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		Invoke ("nguyentu_no2", 0.5f);
	}
	void nguyentu_no2(){
		GameObject dklk = Instantiate (nguyentu [1], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		Invoke ("nguyentu_no3", 1f);
	}
	void nguyentu_no3(){
		GameObject dklk = Instantiate (nguyentu [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		Invoke ("nguyentu_no4", 1f);
	}
	void nguyentu_no4(){
		GameObject dklk = Instantiate (nguyentu [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		Invoke ("nguyentu_no5", 1f);
	}
	void nguyentu_no5(){
		GameObject dklk = Instantiate (nguyentu [2], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
	}

	/// <summary>
	/// Levels share backgrounds in pairs: index (lever_game - 1) / 2 picks the top and bottom
	/// sprites, and even levels also add the middle layer. For example, level 4 uses index 1 with
	/// all three layers.
	/// </summary>
	void map_controll(){
		if (lever_game == 1) {
			GameObject dklk = Instantiate (listSprite_bgtren [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		}else if (lever_game == 2) {
			GameObject dklk = Instantiate (listSprite_bgtren [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk2 = Instantiate (listSprite_bggiua [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		} else if (lever_game == 3) {
			GameObject dklk = Instantiate (listSprite_bgtren [1], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [1], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		} else if (lever_game == 4) {
			GameObject dklk = Instantiate (listSprite_bgtren [1], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [1], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk2 = Instantiate (listSprite_bggiua [1], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		} else if (lever_game == 5) {
			GameObject dklk = Instantiate (listSprite_bgtren [2], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [2], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		} else if (lever_game == 6) {
			GameObject dklk = Instantiate (listSprite_bgtren [2], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [2], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk2 = Instantiate (listSprite_bggiua [2], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		} else if (lever_game == 7) {
			GameObject dklk = Instantiate (listSprite_bgtren [3], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [3], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		} else if (lever_game == 8) {
			GameObject dklk = Instantiate (listSprite_bgtren [3], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk1 = Instantiate (listSprite_bgduoi [3], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
			GameObject dklk2 = Instantiate (listSprite_bggiua [3], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		}
	}

	/// <summary>
	/// Shows banner thong_bao[3] with a short cue, then plays a second sound 1.5 s later through
	/// amthanh2.
	/// </summary>
	public void THONGBAO_trungdancam(){
		GameObject dklk = Instantiate (thong_bao [3], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		Transform MB_music = GameObject.Find ("sound_small text showup done").transform;
		// Each sound plays only if sounds are not muted and the source is not already playing, so
		// a repeat call during the cue does not restart it.
		if (!btnSound.sound_pau) {
			if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
				MB_music.GetComponent<AudioSource> ().volume = 1.0f;
				MB_music.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
		Invoke ("amthanh2", 1.5f);
	}
	void amthanh2(){
		Transform MB_music = GameObject.Find ("sound_camlang").transform;
		if (!btnSound.sound_pau) {
			if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
				MB_music.GetComponent<AudioSource> ().volume = 1.0f;
				MB_music.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
	}

	/// <summary>
	/// Plays the cue, shows banner 0, 1 or 2 for check_hientext 1, 2 or 3, and queues the matching
	/// voice clip 1.5 s later.
	/// </summary>
	public void thongbao_clgt(){
		Transform MB_music = GameObject.Find ("sound_small text showup done").transform;

		if (!btnSound.sound_pau) {
			if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
				MB_music.GetComponent<AudioSource> ().volume = 1.0f;
				MB_music.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
		if (check_hientext == 1) {
			GameObject dklk = Instantiate (thong_bao [0], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		}
		if (check_hientext == 2) {
			GameObject dklk = Instantiate (thong_bao [1], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		}
		if (check_hientext == 3) {
			GameObject dklk = Instantiate (thong_bao [2], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
		}
		Invoke ("amthanh1", 1.5f);
	}
	/// <summary>
	/// Reads check_hientext again when it fires, so if the value changed during the delay, the
	/// voice for the new value plays.
	/// </summary>
	void amthanh1(){
		if (check_hientext == 1) {
			Transform MB_music = GameObject.Find ("dialogue_khen nice").transform;
			if (!btnSound.sound_pau) {
				if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
					MB_music.GetComponent<AudioSource> ().volume = 1.0f;
					MB_music.gameObject.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		if (check_hientext == 2) {
			Transform MB_music = GameObject.Find ("dialogue_khen_Bravo").transform;
			if (!btnSound.sound_pau) {
				if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
					MB_music.GetComponent<AudioSource> ().volume = 1.0f;
					MB_music.gameObject.GetComponent<AudioSource> ().Play ();
				}
			}
		}
		if (check_hientext == 3) {
			Transform MB_music = GameObject.Find ("dialogue_khen perfect").transform;
			if (!btnSound.sound_pau) {
				if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
					MB_music.GetComponent<AudioSource> ().volume = 1.0f;
					MB_music.gameObject.GetComponent<AudioSource> ().Play ();
				}
			}
		}
	}


	public void vacham_no_mb(Vector3 a){ 
		GameObject dklk = Instantiate (no_vacham, a, Quaternion.identity) as GameObject;
	}

	public void tructhang(){   
		GameObject a = Instantiate (duong_bay_dep [12], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
	}

	public void tructhang_phai(){   
		GameObject a = Instantiate (duong_bay_dep [13], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
	}

	public void boss_phu1(){   
		GameObject a = Instantiate (duong_bay_dep [15], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
	}
	public void boss_phu2(){   
		GameObject a = Instantiate (duong_bay_dep [17], new Vector3 (0, 0, 0), transform.rotation) as GameObject;
	}


	public void quoai1_lv2(){
		float rr = UnityEngine.Random.Range (-8.3f, 8.3f);
		GameObject a = Instantiate (MB_Dich [0], new Vector3 (rr, 18, 0), transform.rotation) as GameObject;
	}
	public void quoai_lv3(){
		float rr = UnityEngine.Random.Range (-8.3f, 8.3f);
		GameObject a = Instantiate (MB_Dich [0], new Vector3 (rr, 18, 0), transform.rotation) as GameObject;
	}
	public void quoai3_lv4(){
		float rr = UnityEngine.Random.Range (-8.3f, 8.3f);
		GameObject a = Instantiate (MB_Dich [0], new Vector3 (rr, 18, 0), transform.rotation) as GameObject;
	}

	public void quoai_lv4(){
		float rr = UnityEngine.Random.Range (-8.3f, 8.3f);
		GameObject a = Instantiate (MB_Dich [0], new Vector3 (rr, 18, 0), transform.rotation) as GameObject;
	}

	public void quoai_lv5(){
		float rr = UnityEngine.Random.Range (-8.3f, 8.3f);
		GameObject a = Instantiate (MB_Dich [0], new Vector3 (rr, 18, 0), transform.rotation) as GameObject;
	}

	/// <summary>
	/// Creates a no_boss effect at the named boss's position and parents it to the boss, so it
	/// moves with the boss; the boss object must be in the scene.
	/// </summary>
	public void boss01(){  
		Transform boss_transform = GameObject.Find ("boooosss").transform;
		GameObject a = Instantiate (no_boss, boss_transform.position, Quaternion.identity) as GameObject;
		a.transform.parent = boss_transform;
	}
	public void boss02(){   
		Transform boss_transform = GameObject.Find ("boooosss_2").transform;
		GameObject dklk = Instantiate (no_boss, boss_transform.position, Quaternion.identity) as GameObject;
		dklk.transform.parent = boss_transform;
	}
	/// <summary>
	/// The effect is created at this controller's position and then parented to the boss clone;
	/// assigning a parent keeps the world position, so the effect starts at the controller's
	/// position and then follows the boss.
	/// </summary>
	public void boss2(){   
		GameObject dklk = Instantiate (no_boss, transform.position, Quaternion.identity) as GameObject;
		Transform boss_transform = GameObject.Find ("boooosss2(Clone)").transform;
		dklk.transform.parent = boss_transform;
	}
	public  void boss3(){
		Transform boss_transform = GameObject.Find ("boooosss3(Clone)").transform;
		GameObject dklk = Instantiate (no_boss, boss_transform.position, Quaternion.identity) as GameObject;
		dklk.transform.parent = boss_transform;
	}

	/// <summary>
	/// Creates an explosion at a and plays its sound under the same mute and already-playing rule.
	/// </summary>
	public void vacham_tenlua(Vector3 a){ 
		GameObject dklk = Instantiate (no_tenlua, a, Quaternion.identity) as GameObject;
		Transform MB_music = GameObject.Find ("sound_u sung phat no").transform;
		if (!btnSound.sound_pau) {
			if (!MB_music.gameObject.GetComponent<AudioSource> ().isPlaying) {
				MB_music.GetComponent<AudioSource> ().volume = 1.0f;
				MB_music.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
	}

	/// <summary>
	/// Adds s to the sortingOrder of every SpriteRenderer in t and, recursively, in all its
	/// descendants. The shift is relative, so each sprite keeps its order within the prefab: orders
	/// 0 and 1 become 6 and 7 with s = 6. Calling it twice on one object shifts it twice.
	/// </summary>
	void changeSpChild(Transform t, int s){
		if (t.GetComponent<SpriteRenderer> () != null) {
			t.GetComponent<SpriteRenderer> ().sortingOrder = t.GetComponent<SpriteRenderer> ().sortingOrder + s;
		}
		foreach (Transform child in t) {
			changeSpChild (child, s);
		}
	}
	/// <summary>
	/// Drops soluong coins around toado: x within ±bankinhx, y raised by 0 to bankinhy plus a fixed
	/// 21, and z set to 0. For toado (2, -5) with radii 1 and 1, each coin lands with x in [1, 3]
	/// and y in [16, 17]. tien_sinh_ra counts each coin, and a soluong of zero or less spawns none.
	/// </summary>
	public void xuathien_tien(Vector3 toado,int soluong,float bankinhx,float bankinhy){   
		for (int i = 0; i < soluong; i++) {
			float rrx = UnityEngine.Random.Range (-bankinhx, bankinhx);
			float rry = UnityEngine.Random.Range (0,bankinhy);
			GameObject a = Instantiate (phanthuong [0], new Vector3 (toado.x + rrx, toado.y + rry+21, 0), Quaternion.identity) as GameObject;
			tien_sinh_ra = tien_sinh_ra + 1;
		}
	}
}
