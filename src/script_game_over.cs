/*
 * Runs the end-of-level results screen once its object starts. Start stops input on the main
 * character, settings and click_sieubom objects, hides the character by scaling it to zero, and
 * schedules hien_ketqua. Meanwhile Update fades the bg_den overlay in over two seconds.
 * hien_ketqua then chains timed Invoke calls that switch on labels, numbers and bars one at a
 * time, and the win field picks the win or fail set of objects for the buttons, star, text and
 * sound. The sequence ends by pausing the music, playing the outcome sound and enabling button
 * colliders through unlocked_box, with extra dialogue steps on a win.
 */
using UnityEngine;
using UnityEngine.UI;


public class script_game_over : MonoBehaviour {

	/// <summary>
	/// Read at every branching step rather than once, so it must be set before the first branch at
	/// 5.8 s after Start. Changing it midway would mix win and fail objects on screen.
	/// </summary>
	public bool win;
	/// <summary>
	/// Set to true by dung_sao on a win.
	/// </summary>
	public bool check_chay_sound;
	/// <summary>
	/// Seconds of fade elapsed. It starts at 0 and stops growing once it reaches 2.
	/// </summary>
	float t;

	// Use this for initialization
	void Start () {
        script_char.khoadan_main1 = true;
		// Every reveal step is timed from this call. With hien_ketqua at 2.2 s after Start, SCORE
		// shows at 3.2 s and unlocked_box runs at 7.2 s.
		Invoke ("hien_ketqua", 2.2f);

		// The character is reached through its parent because Transform.FindChild can return
		// inactive children, while GameObject.Find only sees active objects. The same lookup
		// pattern recurs throughout this class. Disabling the collider and lb_drag stops clicks
		// and dragging, and a zero scale hides the character while it stays active.
		Transform char_main=GameObject.Find ("aaaa").transform.FindChild ("char_main (1)").transform;
		char_main.gameObject.GetComponent<Collider2D> ().enabled = false;
		char_main.gameObject.GetComponent<lb_drag> ().enabled = false;
		char_main.localScale = new Vector3 (0f,0f,0f);

        // Turning off these two colliders keeps the settings and click_sieubom objects from
        // getting 2D clicks while the results play.
        Transform setting_game_main=GameObject.Find("setting_game_main1").transform;
        setting_game_main.gameObject.GetComponent<Collider2D>().enabled = false;

        Transform click_sieubom = GameObject.Find("click_sieubom").transform;
        click_sieubom.gameObject.GetComponent<Collider2D>().enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
		// Alpha is t / 2, so the overlay is at 0.5 after one second and opaque at two, just before
		// hien_ketqua fires at 2.2 s. The last step can overshoot 2 by one frame's delta.
		if (t < 2) {
			// Both this fade and the Invoke timers follow Time.timeScale, so they stay in step and
			// both stall if it is zero.
			t = t + Time.deltaTime;
			Transform bg_den = GameObject.Find ("game_over").transform.FindChild ("bg_den").transform;
			bg_den.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, t / 2f);
		}
		if (check_chay_sound && score_SOSRescued.check_tb_cuuSos && score_AnCoins.check_tb_ancoin && score_destroyed.check_tb_destroyed) {

			check_chay_sound = true;
		}
	}
	void hien_ketqua(){
		// texxt_den1 is a child of bg_den, the overlay Update fades in, so bg_den must be active
		// for GameObject.Find to reach it.
		Transform text1=GameObject.Find ("bg_den").transform.FindChild ("texxt_den1").transform;
		text1.gameObject.SetActive (true);
		Transform sound_small_show_showup = GameObject.Find ("sound_small text showup").transform;
		// The reveal chime is skipped when btnSound.sound_pau is true or the source is already
		// playing. Volume is forced to 1 before Play.
		if (btnSound.sound_pau == false && sound_small_show_showup.gameObject.GetComponent<AudioSource> ().isPlaying == false) {
			sound_small_show_showup.GetComponent<AudioSource> ().volume = 1f;
			sound_small_show_showup.gameObject.GetComponent<AudioSource> ().Play ();
		}


		// Each row follows the order label, number, then the next bar, 0.2 s apart. Shifting one
		// delay without the others can show a number before its label.
		Invoke ("hien_chu_score", 1f);
		Invoke ("hien_so_score", 1.2f);
		Invoke ("hien_thanhduoi_1", 1.4f);
		Invoke ("hien_chu_coins", 1.6f);
		Invoke ("hien_so_coins", 1.8f);

		Invoke ("hien_thanhduoi_2", 2f);
		Invoke ("hien_chu_rescued", 2.2f);
		Invoke ("hien_so_rescued", 2.4f);
		Invoke ("hien_thanhduoi_3", 2.6f);
		Invoke ("hien_chu_destroyed", 2.8f);

		// hien_so_destroyed is not scheduled here. hien_chu_destroyed queues it 1.2 s after itself, which is 4.0 s
		// after this call.
		Invoke ("hien_chu_finalscore", 3f);
		// update_over appears between the final-score label at 3.0 s and its number at 3.4 s. Its
		// collider is enabled only later, by unlocked_box.
		Invoke ("hien_update_over", 3.2f);
		Invoke ("hien_so_finalscore", 3.4f);
		Invoke ("hien_vach_ngang", 3.5f);


		// From here the steps branch on win: buttons at 3.6 s, the outcome text and its object at
		// 4.0 s, and music and sound at 4.2 s. At 4.6 s, which is 6.8 s after Start, dung_sao
		// freezes that object.
		Invoke ("hien_replay", 3.6f);
		Invoke ("hien_abandon_next", 3.8f);
		Invoke ("hien_sao_ketqua", 4f);
		Invoke ("phat_nhac_ketqua", 4.2f);
		Invoke ("dung_sao", 4.6f);
        // Enables the buttons 5 s after this call whatever the win state is. On a fail, dung_sao
        // calls unlocked_box again 3 s later.
        Invoke ("unlocked_box", 5f);

    }
	void hien_chu_score(){
		Transform SCORE=GameObject.Find ("Canvas_game").transform.FindChild ("SCORE").transform;
		SCORE.gameObject.SetActive (true);
	}
	void hien_so_score(){
		Transform score_main_lever1=GameObject.Find ("game_over").transform.FindChild ("score_main_1").transform;
		score_main_lever1.gameObject.SetActive (true);
	}
	/// <summary>
	/// Each bar step also reveals a donvi_ child of bg_den next to it: donvi_phantram here, then
	/// donvi_cuu and donvi_del in the second and third bar steps.
	/// </summary>
	void hien_thanhduoi_1(){
		Transform thanhduoi_1=GameObject.Find ("thanhduoi_main").transform.FindChild ("thanhduoi_1").transform;
		thanhduoi_1.gameObject.SetActive (true);

		Transform donvi_phantram=GameObject.Find ("bg_den").transform.FindChild ("donvi_phantram").transform;
		donvi_phantram.gameObject.SetActive (true);
	}
	void hien_chu_coins(){
		Transform COINS=GameObject.Find ("Canvas_game").transform.FindChild ("COINS").transform;
		COINS.gameObject.SetActive (true);
	}
	void hien_so_coins(){
		Transform score_main_coins=GameObject.Find ("game_over").transform.FindChild ("score_main_coins").transform;
		score_main_coins.gameObject.SetActive (true);
	}
	/// <summary>
	/// Besides the second bar and donvi_cuu, this step activates score_hien_sos, 0.4 s before the
	/// rescued number.
	/// </summary>
	void hien_thanhduoi_2(){
		Transform thanhduoi_2=GameObject.Find ("thanhduoi_main").transform.FindChild ("thanhduoi_2").transform;
		thanhduoi_2.gameObject.SetActive (true);
		Transform donvi_cuu_sos=GameObject.Find ("bg_den").transform.FindChild ("donvi_cuu").transform;
		donvi_cuu_sos.gameObject.SetActive (true);
		Transform score_hien_sos=GameObject.Find ("game_over").transform.FindChild ("score_hien_sos").transform;
		score_hien_sos.gameObject.SetActive (true);
	}
	void hien_chu_rescued(){
		Transform RESCUED=GameObject.Find ("Canvas_game").transform.FindChild ("RESCUED").transform;
		RESCUED.gameObject.SetActive (true);
	}
	void hien_so_rescued(){
		Transform score_main_rescued_sos=GameObject.Find ("game_over").transform.FindChild ("score_main_rescued").transform;
		score_main_rescued_sos.gameObject.SetActive (true);
	}
	void hien_thanhduoi_3(){
		Transform thanhduoi_3=GameObject.Find ("thanhduoi_main").transform.FindChild ("thanhduoi_3").transform;
		thanhduoi_3.gameObject.SetActive (true);
		Transform donvi_del=GameObject.Find ("bg_den").transform.FindChild ("donvi_del").transform;
		donvi_del.gameObject.SetActive (true);
	}
	void hien_chu_destroyed(){
		Transform DESTROYED=GameObject.Find ("Canvas_game").transform.FindChild ("DESTROYED").transform;
		DESTROYED.gameObject.SetActive (true);
		// This Invoke belongs to the destroyed label's step, so removing or delaying
		// hien_chu_destroyed also removes or delays this number.
		Invoke ("hien_so_destroyed", 1.2f);
	}
	void hien_so_destroyed(){
		Transform score_main_destroyed=GameObject.Find ("game_over").transform.FindChild ("score_main_destroyed").transform;
		score_main_destroyed.gameObject.SetActive (true);
	}
	void hien_chu_finalscore(){
		Transform FINALSCORE=GameObject.Find ("Canvas_game").transform.FindChild ("FINALSCORE").transform;
		FINALSCORE.gameObject.SetActive (true);
	}
	void hien_so_finalscore(){
		Transform score_main_2_final=GameObject.Find ("game_over").transform.FindChild ("score_main_2").transform;
		score_main_2_final.gameObject.SetActive (true);
	}
	void hien_vach_ngang(){
		Transform vach_ngang=GameObject.Find ("bg_den").transform.FindChild ("vach_ngang").transform;
		vach_ngang.gameObject.SetActive (true);
	}
	void hien_update_over(){
		Transform update_over=GameObject.Find ("game_over").transform.FindChild ("update_over").transform;
		update_over.gameObject.SetActive (true);
	}
	void hien_replay(){
		// The two if blocks exclude each other, so exactly one replay object is activated. The
		// same holds in each win branch below.
		if(win==false){
			Transform replay_over=GameObject.Find ("game_over").transform.FindChild ("replay_over").transform;
			replay_over.gameObject.SetActive (true);
		}
		if(win==true){
			Transform replay_win=GameObject.Find ("game_over").transform.FindChild ("replay_win").transform;
			replay_win.gameObject.SetActive (true);
		}
	}
	void hien_abandon_next(){
		if(win==false){
			Transform click_abandon=GameObject.Find ("ok_over").transform.FindChild ("click_abandon").transform;
			click_abandon.gameObject.SetActive (true);
		}
		if(win==true){
			Transform click_next_game=GameObject.Find ("ok_win").transform.FindChild ("click_next_game").transform;
			click_next_game.gameObject.SetActive (true);
		}
	}
	void hien_sao_ketqua(){
		if(win==false){
			// hsadgash_823 and hsadgash_82 are the objects dung_sao later freezes. Each is shown
			// together with its NOTCOMPLETED or COMPLETED canvas.
			Transform over_hien_sao_lon_to=GameObject.Find ("ok_over").transform.FindChild ("hsadgash_823").transform;
			over_hien_sao_lon_to.gameObject.SetActive (true);
			Transform chu_notcomplete=GameObject.Find ("ok_over").transform.FindChild ("Canvas_NOTCOMPLETED").transform;
			chu_notcomplete.gameObject.SetActive (true);
		}
		if(win==true){
			Transform win_lon_to=GameObject.Find ("ok_win").transform.FindChild ("hsadgash_82").transform;
			win_lon_to.gameObject.SetActive (true);
			Transform chu_completed=GameObject.Find ("ok_win").transform.FindChild ("Canvas_COMPLETED").transform;
			chu_completed.gameObject.SetActive (true);
		}
	}
	void phat_nhac_ketqua(){
		if(win==false){
			// Canvas_NOTCOMPLETED was already activated in hien_sao_ketqua, so activating it here again
			// has no further effect.
			Transform chu_notcomplete=GameObject.Find ("ok_over").transform.FindChild ("Canvas_NOTCOMPLETED").transform;
			chu_notcomplete.gameObject.SetActive (true);

			Transform sound_stage_failed = GameObject.Find ("sound_stage failed").transform;
			if (btnSound.sound_pau == false && sound_stage_failed.gameObject.GetComponent<AudioSource> ().isPlaying == false) {
				sound_stage_failed.GetComponent<AudioSource> ().volume = 1f;
				sound_stage_failed.gameObject.GetComponent<AudioSource> ().Play ();
			}
			// Background music is muted and paused rather than stopped, so it keeps its playback
			// position. Both branches do this.
			Transform nhacnen = GameObject.Find ("nhacnen").transform;
			nhacnen.GetComponent<AudioSource> ().volume = 0f;
			nhacnen.gameObject.GetComponent<AudioSource> ().Pause ();

		}
		if(win==true){
			Transform chu_completed=GameObject.Find ("ok_win").transform.FindChild ("Canvas_COMPLETED").transform;
			chu_completed.gameObject.SetActive (true);

			Transform sound_stage_complite = GameObject.Find ("sound_stage complete").transform;
			if (btnSound.sound_pau == false && sound_stage_complite.gameObject.GetComponent<AudioSource> ().isPlaying == false) {
				sound_stage_complite.GetComponent<AudioSource> ().volume = 1f;
				sound_stage_complite.gameObject.GetComponent<AudioSource> ().Play ();
			}
			Transform nhacnen = GameObject.Find ("nhacnen").transform;
			nhacnen.GetComponent<AudioSource> ().volume = 0f;
			nhacnen.gameObject.GetComponent<AudioSource> ().Pause ();
		}
	}
	void dung_sao(){
		if(win==false){
			Transform over_hien_sao_lon_to=GameObject.Find ("ok_over").transform.FindChild ("hsadgash_823").transform;
			// The Animator is disabled before the color is set, so it no longer applies its clips
			// and the object stays at the full opacity assigned here.
			over_hien_sao_lon_to.gameObject.GetComponent<Animator> ().enabled=false;
			over_hien_sao_lon_to.gameObject.GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,1f);
			// This second unlocked_box lands 9.8 s after Start.
			Invoke("unlocked_box",3f);
		}
		if(win==true){
			Transform win_lon_to=GameObject.Find ("ok_win").transform.FindChild ("hsadgash_82").transform;
			win_lon_to.gameObject.GetComponent<Animator> ().enabled=false;
			win_lon_to.gameObject.GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,1f);
			check_chay_sound = true;

			// chay_sou_happy runs 8.8 s after Start. The fail branch never reaches it.
			Invoke("chay_sou_happy",2f);
        }
    }
    void chay_sou_happy()
    {
        // The dialogue plays only when all three static flags on the score classes are true, sound
        // is not paused and the dialogue is not already playing.
        if (score_SOSRescued.check_tb_cuuSos && score_destroyed.check_tb_destroyed && score_AnCoins.check_tb_ancoin)
        {
            Transform dialogue_alldk = GameObject.Find("dialogue_alldk").transform;
            if (btnSound.sound_pau == false && dialogue_alldk.gameObject.GetComponent<AudioSource>().isPlaying == false)
            {
                dialogue_alldk.GetComponent<AudioSource>().volume = 1f;
                dialogue_alldk.gameObject.GetComponent<AudioSource>().Play();
            }
        }


			// For levels below 8, the colliders that unlocked_box enabled at 7.2 s are enabled
			// again. At exactly 8, none are touched here and the unlock dialogue is queued for
			// 11.8 s after Start. Levels above 8 match neither branch.
			if (controll_game.lever_game < 8) {
				Transform click_abandon = GameObject.Find ("game_over").transform.FindChild ("ok_over").transform.FindChild ("click_abandon").transform;
				click_abandon.gameObject.GetComponent<Collider2D> ().enabled = true;
				Transform click_next_game = GameObject.Find ("game_over").transform.FindChild ("ok_win").transform.FindChild ("click_next_game").transform;
				click_next_game.gameObject.GetComponent<Collider2D> ().enabled = true;
				if (win == false) {
					Transform replay_over = GameObject.Find ("game_over").transform.FindChild ("replay_over").transform;
					replay_over.gameObject.GetComponent<Collider2D> ().enabled = true;
				}
				if (win == true) {
					Transform replay_win = GameObject.Find ("game_over").transform.FindChild ("replay_win").transform;
					replay_win.gameObject.GetComponent<Collider2D> ().enabled = true;
				}
			}
		if (controll_game.lever_game == 8) {
			Invoke("sound_unlocked_Mode",3f);
		}
	}

    void sound_unlocked_Mode()
    {
        Transform dialogue = GameObject.Find("dialogue_tb mo khoa cap do kho moi").transform;
            // Same guard as the other sounds: skipped when sound is paused or this source is
            // already playing.
            if (btnSound.sound_pau == false && dialogue.gameObject.GetComponent<AudioSource>().isPlaying == false)
            {
                dialogue.GetComponent<AudioSource>().volume = 1f;
                dialogue.gameObject.GetComponent<AudioSource>().Play();
            }

    }
	/// <summary>
	/// Enables both click_abandon and click_next_game whatever win is, but only the replay object
	/// that matches win, plus update_over. It only enables colliders, so an object that
	/// hien_abandon_next left inactive still gets no clicks.
	/// </summary>
	void unlocked_box(){
		Transform click_abandon=GameObject.Find ("game_over").transform.FindChild ("ok_over").transform.FindChild ("click_abandon").transform;
		click_abandon.gameObject.GetComponent<Collider2D>().enabled=true;
		Transform click_next_game=GameObject.Find ("game_over").transform.FindChild ("ok_win").transform.FindChild ("click_next_game").transform;
		click_next_game.gameObject.GetComponent<Collider2D>().enabled=true;
		if(win==false){
			Transform replay_over=GameObject.Find ("game_over").transform.FindChild ("replay_over").transform;
			replay_over.gameObject.GetComponent<Collider2D>().enabled=true;
		}
		if(win==true){
			Transform replay_win=GameObject.Find ("game_over").transform.FindChild ("replay_win").transform;
			replay_win.gameObject.GetComponent<Collider2D>().enabled=true;
		}
		Transform update_over=GameObject.Find ("game_over").transform.FindChild ("update_over").transform;
		update_over.gameObject.GetComponent<Collider2D>().enabled=true;
	}
}
