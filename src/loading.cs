/*
 * Runs a timed progress bar for the object passed as dong_doi. The hack_time coroutine counts
 * time_life_loading up toward 100. As it goes, it scales a bar, switches children of BIEUCAM_MAIN
 * at 10 and 50, and redraws a digit counter through changeSprite. At 100 it adds 20 points to
 * socre_timdiem and to score_coin_formap.score, updates dong_doi's children and collider, and
 * hides the bar's parent. Depending on whether the scene is main1 or main_demo, it then schedules
 * cuu_over or cuu_over_demo, which reset the shared state and call into script_char or
 * script_char_demo. Meanwhile Update keeps a LineRenderer joining char_main to the heart_sos
 * marker while hien_camxuc is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class loading : MonoBehaviour {

	public int time_life_loading;
	public Sprite[] newSprite;
	/// <summary>
	/// This is true once a run has completed. The completion block in hack_time only runs while it
	/// is false, and cuu_over or cuu_over_demo set it false again.
	/// </summary>
	public bool stoptime; 					// Kiểm tra stoptime
	public GameObject num1, num2, num3;			//hiển thị số ở trên màn hình
	private SpriteRenderer thayso;
	public GameObject hien_camxuc;
	private LineRenderer line;					// đường thẳng kết nối đến người cần cứu
	/// <summary>
	/// This is static, so it counts completed runs across every instance; cuu_over and
	/// cuu_over_demo increment it.
	/// </summary>
	public static int cuusos_ok; // so nguoi duoc cuu
	public bool loading_this;
	private IEnumerator coroutine;



	void Start () {
		
		stoptime = false;
		thayso = GetComponent<SpriteRenderer>();
		line = gameObject.GetComponent<LineRenderer> ();
	}
    public static bool starttime0j = false;

    void Update()
    {
      
			
		// While hien_camxuc is set, the line is redrawn each frame from char_main to the heart_sos
		// child. Once cuu_over clears hien_camxuc, both ends go to the origin and the line
		// collapses to a point.
		if (hien_camxuc != null) {
						GameObject mainChar = GameObject.Find ("char_main");
						if (mainChar) {

								Transform heart_sos = hien_camxuc.transform.Find ("heart_sos").transform;
								line.SetPosition (0, mainChar.transform.position);
								line.SetPosition (1, heart_sos.position);
								line.sortingLayerName = "vat";
						}
				} else {
						line.SetPosition (0, Vector3.zero);
						line.SetPosition (1, Vector3.zero);
				}
    }

    /// <summary>
    /// Advances progress by t steps spaced 1/t seconds apart, so each run lasts about a second;
    /// with t = 40 each step waits 0.025 s. A null dong_doi does nothing.
    /// </summary>
    public IEnumerator hack_time(int t, GameObject dong_doi)
    {
				if (dong_doi != null) {
					float time_buoc = 1f / t;
					
					yield return new WaitForSeconds(0f);
					
					for (int i = 0; i < t; i ++) {
					// Progress changes only while this object exists, is active and is named
					// time_loading. Otherwise the step just redraws the digits and waits.
					if(this != null && gameObject.activeSelf && gameObject.name == "time_loading"){
						if (time_life_loading <= 100) {
								time_life_loading++;
						}
						Transform loading_liffe = transform.parent.FindChild ("loading_liffe").transform;
						// The bar's x scale equals the progress, so at 50 it is 50 wide.
						loading_liffe.gameObject.transform.localScale = new Vector3 (time_life_loading, 1.65f, 0);
						// At 10, only BIEUCAM1 is left active among BIEUCAM_MAIN's children. At 50
						// the same is done for BIEUCAM2, and cuu_loading1 is switched on.
						if (time_life_loading == 10 && hien_camxuc != null) {
								Transform BIEUCAM_MAIN = hien_camxuc.transform.FindChild ("mb_dccuuIM").transform.FindChild ("BIEUCAM_MAIN").transform;
								foreach (Transform item in BIEUCAM_MAIN.transform) {
										if (item.name == "BIEUCAM1") {
												item.gameObject.SetActive (true);
										} else {
												item.gameObject.SetActive (false);
										}
								}
						}
						if (time_life_loading == 50 && hien_camxuc != null) {
								Transform BIEUCAM_MAIN = hien_camxuc.transform.FindChild ("mb_dccuuIM").transform.FindChild ("BIEUCAM_MAIN").transform;
								foreach (Transform item in BIEUCAM_MAIN.transform) {
										if (item.name == "BIEUCAM2") {
												item.gameObject.SetActive (true);
										} else {
												item.gameObject.SetActive (false);
										}
								}
								Transform cuu_mb = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_loading1").transform;
								cuu_mb.gameObject.SetActive (true);
						}
						// On completion this adds 20 points to socre_timdiem and to the static
						// score_coin_formap.score. It then shows dong_doi's mb_dccuu child, hides
						// mb_dccuuIM, disables dong_doi's collider, and hides the loading group.
						if (time_life_loading >= 100 && stoptime == false) {
								time_life_loading = 100;

								line.SetPosition (0, Vector3.zero);
								line.SetPosition (1, Vector3.zero);
								Transform khung_chuaScore = GameObject.Find ("score_main").transform;
								khung_chuaScore.gameObject.GetComponent<socre_timdiem> ().addScore (20);
								khung_chuaScore.gameObject.GetComponent<socre_timdiem> ().changeSprite ();
								score_coin_formap.score += 20;
								Transform mb_dccuu = dong_doi.transform.FindChild ("mb_dccuu").transform;
								mb_dccuu.gameObject.SetActive (true);
								dong_doi.gameObject.GetComponent<Collider2D> ().enabled = false;
								Transform mb_dccuuIM = dong_doi.transform.FindChild ("mb_dccuuIM").transform;
								mb_dccuuIM.gameObject.SetActive (false);
								Transform tatloading = transform.parent.transform;
								tatloading.gameObject.SetActive (false);
								if (Application.loadedLevelName == "main1") {
										Invoke ("cuu_over", 0.5f);
										// check_soundSOS_SL drops by one per completed run. At 0,
										// the sosdangcuu sound is paused and cuu_ok and
										// cuu_loading1 are hidden. In either case sound_sosok
										// plays, unless sound is paused or it is already playing.
										script_char.check_soundSOS_SL--;
										if (script_char.check_soundSOS_SL == 0) {
												Transform sound_phu = GameObject.Find ("sound_sosok").transform;
												if (btnSound.sound_pau == false && sound_phu.gameObject.GetComponent<AudioSource>().isPlaying == false) {
														sound_phu.GetComponent<AudioSource> ().volume = 1;
														sound_phu.gameObject.GetComponent<AudioSource> ().enabled = true;
														sound_phu.gameObject.GetComponent<AudioSource> ().Play ();
												}
					                    
					                    Transform sound_phu1 = GameObject.Find ("sound_sosdangcuu").transform;
					                    if (btnSound.sound_pau == false) {
					                        sound_phu1.gameObject.GetComponent<AudioSource>().enabled = false;
					                        sound_phu1.gameObject.GetComponent<AudioSource>().Pause();
					                       
					                    }
					                    
												Transform cuu_ok = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_ok").transform;
												cuu_ok.gameObject.SetActive (false);
												Transform cuu_mb = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_loading1").transform;
												cuu_mb.gameObject.SetActive (false);
										}
										if (script_char.check_soundSOS_SL > 0) {
												Transform sound_phu = GameObject.Find ("sound_sosok").transform;
												if (btnSound.sound_pau == false && sound_phu.gameObject.GetComponent<AudioSource>().isPlaying == false) {
														sound_phu.GetComponent<AudioSource> ().volume = 1;
														sound_phu.gameObject.GetComponent<AudioSource> ().enabled = true;
														sound_phu.gameObject.GetComponent<AudioSource> ().Play ();
												}
										}
								}
								if (Application.loadedLevelName == "main_demo") {
										Invoke ("cuu_over_demo", 0.5f);
										// The demo scene also calls chuyen9_2 after 3 s, and
										// shrinks cuu_loading1 to zero scale instead of
										// deactivating it.
										Invoke ("chuyen9_2", 3f);
										script_char_demo.check_soundSOS_SL--;
										
										if (script_char_demo.check_soundSOS_SL == 0) {
												Transform sound_phu = GameObject.Find ("sound_sosok").transform;
												if (btnSound.sound_pau == false && sound_phu.gameObject.GetComponent<AudioSource>().isPlaying == false) {
														sound_phu.GetComponent<AudioSource> ().volume = 1;
														sound_phu.gameObject.GetComponent<AudioSource> ().enabled = true;
														sound_phu.gameObject.GetComponent<AudioSource> ().Play ();
												}
					                    
					                    Transform sound_phu1 = GameObject.Find ("sound_sosdangcuu").transform;
					                    if (btnSound.sound_pau == false) {
					                        sound_phu1.gameObject.GetComponent<AudioSource>().enabled = false;
					                        sound_phu1.gameObject.GetComponent<AudioSource>().Pause();
					                    }	
					                    
												Transform cuu_ok = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_ok").transform;
												cuu_ok.gameObject.SetActive (false);
												Transform cuu_mb = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_loading1").transform;
												cuu_mb.transform.localScale = new Vector3 (0, 0, 0);
										}
										if (script_char_demo.check_soundSOS_SL > 0) {
												Transform sound_phu = GameObject.Find ("sound_sosok").transform;
												if (btnSound.sound_pau == false && sound_phu.gameObject.GetComponent<AudioSource>().isPlaying == false) {
														sound_phu.GetComponent<AudioSource> ().volume = 1;
														sound_phu.gameObject.GetComponent<AudioSource> ().enabled = true;
														sound_phu.gameObject.GetComponent<AudioSource> ().Play ();
												}
										}
					
								}
								// Resetting to 0 makes the restart test after the loop fail, so no
								// new run is chained after completion.
								time_life_loading = 0;
								stoptime = true;
						}
					}
				
					changeSprite ();
					

					yield return new WaitForSeconds(time_buoc);
				}
				// A run that ends strictly between 0 and 100 starts another run of 40 steps, as
				// long as this behaviour is active and enabled. Starting from 0, the runs end at
				// 40 and 80, and the third reaches 100.
				if (time_life_loading < 100 && time_life_loading > 0 && isActiveAndEnabled) {
					StartCoroutine (hack_time (40, dong_doi));
				}
			}
    }
	/// <summary>
	/// Runs 0.5 s after a main1 completion. It hands this object's grandparent to script_char.aaaa
	/// and plays sound_dongdoikeusaugiaicuu if sound is not paused and it is idle. It then counts
	/// the run, resets progress and stoptime, clears hien_camxuc so Update collapses the line, and
	/// queues tb_giaicuu 2 s later.
	/// </summary>
	void cuu_over(){
		if (GameObject.Find ("control").gameObject != null) {
						GameObject control = GameObject.Find ("control");
						control.GetComponent<script_char> ().aaaa (transform.parent.parent.gameObject);
                
				Transform sound_phu = GameObject.Find ("sound_dongdoikeusaugiaicuu").transform;
                if (btnSound.sound_pau == false && sound_phu.gameObject.GetComponent<AudioSource>().isPlaying == false) {
					sound_phu.GetComponent<AudioSource> ().volume = 1;
					sound_phu.gameObject.GetComponent<AudioSource> ().Play ();
				}
				cuusos_ok++;
				stoptime = false;
				time_life_loading = 0;
				hien_camxuc = null;
			
				Invoke ("tb_giaicuu", 2.0f);
		}
	}

	/// <summary>
	/// Runs the same steps as cuu_over for main_demo, against script_char_demo.
	/// </summary>
	void cuu_over_demo(){
		Transform sound_phu = GameObject.Find ("sound_dongdoikeusaugiaicuu").transform;
        if (btnSound.sound_pau == false && sound_phu.gameObject.GetComponent<AudioSource>().isPlaying == false) {
			sound_phu.GetComponent<AudioSource> ().volume = 1;
			sound_phu.gameObject.GetComponent<AudioSource> ().Play ();
		}
		Transform control = GameObject.Find ("control").transform;
		control.gameObject.GetComponent<script_char_demo> ().aaaa (transform.parent.parent.gameObject);
		cuusos_ok++;
		Invoke ("tb_giaicuu", 2.0f);


		stoptime = false;
		time_life_loading = 0;
		hien_camxuc = null;
		
	}
	/// <summary>
	/// Queued 3 s after a demo completion; it passes control to controll_game_demo.vaodemo9_2.
	/// </summary>
	void chuyen9_2(){
		Transform game_controll = GameObject.Find ("game_controll").transform;
		game_controll.gameObject.GetComponent<controll_game_demo> ().vaodemo9_2 ();
	}
	/// <summary>
	/// Plays the dialogue clip unless sound is paused or the clip is already playing.
	/// </summary>
	void tb_giaicuu(){
		Transform sound_phu = GameObject.Find ("dialogue_sau khi giai cuu dong doi").transform;
        if (btnSound.sound_pau == false && sound_phu.gameObject.GetComponent<AudioSource>().isPlaying == false) {
			sound_phu.GetComponent<AudioSource> ().volume = 1;
			sound_phu.gameObject.GetComponent<AudioSource> ().Play ();
		}
		
	}
	// hiển thị thời gian lên man hinhf
	public void changeSprite(){
		if (time_life_loading == 100) {
			stoptime = true;
		}
		
		// num3 shows ones, num2 tens and num1 hundreds. newSprite is indexed by digit, so it needs
		// entries 0 to 9. For 57, num2 gets newSprite[5] and num3 gets newSprite[7]; 100 shows 1,
		// 0, 0.
		num1.SetActive(false);
		num2.SetActive(false);
	
		// At zero or below, the value is clamped to 0 and num3 keeps its previous sprite.
		if(time_life_loading <= 0){
			time_life_loading = 0;
		}
		else if(time_life_loading < 10){
			int time = time_life_loading;
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[time];
			num2.SetActive(false);
			num1.SetActive(false);
		}
		else if(time_life_loading < 100){
			int time = time_life_loading/10;
			int time1 = time_life_loading%10;
			num2.SetActive(true);
			num2.GetComponent<SpriteRenderer>().sprite = newSprite[time];
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[time1];
			num1.SetActive(false);
		}
		else if(time_life_loading < 1000){
			int time = time_life_loading/100;
			int time1 = (time_life_loading%100)/10;
			int time2 = (time_life_loading%100)%10;
			num2.SetActive(true);
			num1.SetActive(true);
			num1.GetComponent<SpriteRenderer>().sprite = newSprite[time];
			num2.GetComponent<SpriteRenderer>().sprite = newSprite[time1];
			num3.GetComponent<SpriteRenderer>().sprite = newSprite[time2];
		}
	}
	
}
