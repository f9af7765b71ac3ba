/*
 * Runs the end-of-level results screen. Start hides the player character, the settings button's
 * collider and the HP bar objects. Update fades the black background in over two seconds, and
 * hien_ketqua then schedules a chain of reveal methods spaced 0.2 seconds apart. The chain ends
 * with the completion tune, a frozen star and clickable next and replay buttons. Every object is
 * looked up by name through GameObject.Find and FindChild, so each named object must exist in the
 * scene when its step runs.
 */
using UnityEngine;

public class script_game_over_demo : MonoBehaviour {

	public bool win;
	/// <summary>
	/// Set to true by dung_sao once the star animation has been stopped.
	/// </summary>
	public bool check_chay_sound=false;
	// Use this for initialization
	void Start () {
		// FindChild looks for a child of "aaaa" with this exact name, including the space and
		// parentheses.
		Transform t_char_main=GameObject.Find("aaaa").transform.FindChild("char_main (1)");
		t_char_main.GetComponent<Collider2D>().enabled=false;
		t_char_main.GetComponent<lb_drag>().enabled=false;
		// A zero scale makes the character invisible while its GameObject stays active.
		t_char_main.transform.localScale=new Vector3(0,0,0);
		Transform t_hide=GameObject.Find("menu_main").transform.FindChild("setting_game_main1");
		t_hide.GetComponent<Collider2D>().enabled=false;
		Transform t=GameObject.Find("HP_run").transform.FindChild("HP_loading");
		t.gameObject.SetActive(false);
		Transform t2=GameObject.Find("HP_run").transform.FindChild("congcu_hpChar");
		t2.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	float t=0;
	void Update () {
		// The fade time only counts up while it is below 2, so the alpha stops changing after
		// about two seconds.
		if(t<2){
			t=t+Time.deltaTime;
			Transform t_den=GameObject.Find("game_over").transform.FindChild("bg_den");
			// The alpha is t/2, so t=0.5 gives 0.25, t=1 gives 0.5 and t=2 gives full opacity.
			t_den.gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,t/2);
			// hien_ketqua runs 2.2 seconds after the call, which is a little after the 2-second fade
			// ends.
			Invoke("hien_ketqua",2.2f);}

			if(check_chay_sound==true && score_SOSRescued.check_tb_cuuSos==true  && score_AnCoins.check_tb_ancoin==true && score_destroyed.check_tb_destroyed==true){
				check_chay_sound=true;}
			
	}
	void hien_ketqua(){

		Transform den=GameObject.Find("bg_den").transform.FindChild("texxt_den1");
		den.gameObject.SetActive(true);

		// Each delay is counted from when hien_ketqua runs. The score label shows at 1.0 seconds,
		// its number at 1.2, and every later step 0.2 seconds after the one before.
		Invoke("hien_chu_score",1f);
		Invoke("hien_so_score",1.2f);
		Invoke("hien_thanhduoi_1",1.4f);
		Invoke("hien_chu_coins",1.6f);
		Invoke("hien_so_coins",1.8f);

		Invoke("hien_thanhduoi_2",2f);
		Invoke("hien_chu_rescued",2.2f);
		Invoke("hien_so_rescued",2.4f);
		Invoke("hien_thanhduoi_3",2.6f);
		Invoke("hien_chu_destroyed",2.8f);
		// The final score label shows at 3.0 seconds, before the divider line at 3.2 and the
		// destroyed and final score numbers at 3.4 and 3.6.
		Invoke("hien_chu_finalscore",3f);

		Invoke("hien_vach_ngang",3.2f);
		Invoke("hien_so_destroyed",3.4f);
		Invoke("hien_so_finalscore",3.6f);

		Invoke("hien_replay",3.8f);
		Invoke("hien_next",4f);
		Invoke("hien_sao_ketqua",4.2f);
		Invoke("phat_nhac_ketqua",4.4f);
		// dung_sao sets the static-looking end state 0.6 seconds after the completion tune
		// starts.
		Invoke("dung_sao",5f);

		// The button colliders are switched on at 5.5 seconds, 1.7 and 1.5 seconds after the
		// replay and next buttons become visible.
		Invoke("unlocked_box",5.5f);
	}

	void hien_chu_score(){
		Transform t=GameObject.Find("Canvas_game").transform.FindChild("SCORE");
		t.gameObject.SetActive(true);
	}

	void hien_so_score(){
		Transform t=GameObject.Find("game_over").transform.FindChild("score_main_1");
		t.gameObject.SetActive(true);
	}
	void hien_thanhduoi_1(){
		Transform t=GameObject.Find("thanhduoi_main").transform.FindChild("thanhduoi_1");
		t.gameObject.SetActive(true);

		Transform t1=GameObject.Find("bg_den").transform.FindChild("donvi_phantram");
		t1.gameObject.SetActive(true);


	}


	void hien_chu_coins(){
		Transform t=GameObject.Find("Canvas_game").transform.FindChild("COINS");
		t.gameObject.SetActive(true);
	}
	void hien_so_coins(){
		Transform t=GameObject.Find("game_over").transform.FindChild("score_main_coins");
		t.gameObject.SetActive(true);
	}
	void hien_thanhduoi_2(){
		Transform t=GameObject.Find("thanhduoi_main").transform.FindChild("thanhduoi_2");
		t.gameObject.SetActive(true);

		Transform t1=GameObject.Find("bg_den").transform.FindChild("donvi_cuu");
		t1.gameObject.SetActive(true);

		Transform t2=GameObject.Find("game_over").transform.FindChild("score_hien_sos");
		t2.gameObject.SetActive(true);
	}
	void hien_chu_rescued(){
		Transform t=GameObject.Find("Canvas_game").transform.FindChild("RESCUED");
		t.gameObject.SetActive(true);
	}
	void hien_so_rescued(){
		Transform t=GameObject.Find("game_over").transform.FindChild("score_main_rescued");
		t.gameObject.SetActive(true);
	}
	void hien_thanhduoi_3(){
		Transform t=GameObject.Find("thanhduoi_main").transform.FindChild("thanhduoi_3");
		t.gameObject.SetActive(true);

		Transform t1=GameObject.Find("bg_den").transform.FindChild("donvi_del");
		t1.gameObject.SetActive(true);
	}
	void hien_chu_destroyed(){
		Transform t=GameObject.Find("Canvas_game").transform.FindChild("DESTROYED");
		t.gameObject.SetActive(true);
	}
	void hien_so_destroyed(){
		Transform t=GameObject.Find("game_over").transform.FindChild("score_main_destroyed");
		t.gameObject.SetActive(true);
	}
	void hien_chu_finalscore(){
		Transform t=GameObject.Find("Canvas_game").transform.FindChild("FINALSCORE");
		t.gameObject.SetActive(true);
	}
	void hien_so_finalscore(){
		Transform t=GameObject.Find("game_over").transform.FindChild("score_main_2");
		t.gameObject.SetActive(true);
	}

	void hien_vach_ngang(){
		Transform t1=GameObject.Find("bg_den").transform.FindChild("vach_ngang");
		t1.gameObject.SetActive(true);
	}

	void hien_replay(){
		Transform t=GameObject.Find("game_over").transform.FindChild("replay");
		t.gameObject.SetActive(true);
	}
	void hien_next(){
		Transform t=GameObject.Find("ok_win").transform.FindChild("click_next_game_demo");
		t.gameObject.SetActive(true);
	}
	void hien_sao_ketqua(){
		Transform t=GameObject.Find("ok_win").transform.FindChild("hsadgash_82");
		t.gameObject.SetActive(true);

		Transform t1=GameObject.Find("ok_win").transform.FindChild("Canvas_COMPLETED");
		t1.gameObject.SetActive(true);
	}
	void phat_nhac_ketqua(){
		// Canvas_COMPLETED was already activated at 4.2 seconds by hien_sao_ketqua, so this call
		// has no further effect.
		Transform t=GameObject.Find("ok_win").transform.FindChild("Canvas_COMPLETED");
		t.gameObject.SetActive(true);
		//btnSound chay nhac complice
		Transform t1=GameObject.Find("sound_stage complete").transform;
		// This unbraced if covers only the nested isPlaying check. The tune plays only when sound
		// is not paused and it is not already playing.
		if(btnSound.sound_pau==false) //Mo am thanh
		if(!t1.gameObject.GetComponent<AudioSource>().isPlaying){
			t1.GetComponent<AudioSource>().volume = 1;
			t1.gameObject.GetComponent<AudioSource>().Play();}
		// The background music is muted and paused whether or not the completion tune was started.
		Transform t2=GameObject.Find("nhacnen").transform;
		t2.GetComponent<AudioSource>().volume = 0;
		t2.gameObject.GetComponent<AudioSource>().Pause();

	}
	void dung_sao(){
		Transform t1=GameObject.Find("ok_win").transform.FindChild("hsadgash_82");
		// Turning the Animator off stops it from writing to the sprite, so the colour set next
		// stays fully opaque white.
		t1.gameObject.GetComponent<Animator>().enabled=false;
		t1.gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		check_chay_sound=true;
	}

	void chay_sou_happy(){
		Transform t=GameObject.Find("game_over").transform.FindChild("ok_win").transform.FindChild("click_next_game_demo");
		t.gameObject.GetComponent<Collider2D>().enabled=true;

		Transform t1=GameObject.Find("game_over").transform.FindChild("replay");
		t1.gameObject.GetComponent<Collider2D>().enabled=true;
	}

	
	/// <summary>
	/// Enables the colliders on the next and replay buttons. Those objects are already active from
	/// hien_replay and hien_next.
	/// </summary>
	void unlocked_box(){
		Transform t=GameObject.Find("game_over").transform.FindChild("ok_win").transform.FindChild("click_next_game_demo");
		t.gameObject.GetComponent<Collider2D>().enabled=true;
		
		Transform t1=GameObject.Find("game_over").transform.FindChild("replay");
		t1.gameObject.GetComponent<Collider2D>().enabled=true;

	}


	
}
