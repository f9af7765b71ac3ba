/*
 * Runs the player craft: it sets up health, keeps several weapons firing on timers, and applies
 * everything the craft touches. Start resets the per-run statics and launches self-rescheduling
 * Invoke chains that spawn projectile prefabs. Each chain reschedules itself only while no pause
 * or lock flag is set, so a stopped chain stays stopped until bandan or one of the public restart
 * methods calls it again. OnTriggerEnter2D switches on the other collider's tag: pickups change
 * coins, health, damage or shield, and hits drain the shield giap_nangluong before HP_char. Update
 * runs the timers for the coin-sound streak, bar hiding, shield expiry and notice sounds, and ends
 * the run once HP_char reaches 0. Many fields are static, so they are shared by every instance and
 * keep their values across scene loads unless Start resets them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class script_char : MonoBehaviour {

	/// <summary>
	/// Indexed directly by bien_nangcap_danchinh, so it needs one prefab for each level from 0 up.
	/// </summary>
	public GameObject[] dan;
	/// <summary>
	/// Indexed by bien_nangcap_tenlua-1, because level 0 turns rockets off; Dan_laze and Dan_canh
	/// follow the same rule with their own levels.
	/// </summary>
	public GameObject[] rocket;
	public GameObject[] Dan_laze;
	public GameObject[] Dan_canh;
	/// <summary>
	/// A rocket pair fires every speed_TimeTL+3 seconds, for example 0.5+3 = 3.5 s after Start sets
	/// it.
	/// </summary>
	public float speed_TimeTL;
	bool vacham_sos;
	/// <summary>
	/// Current health. Start sets it to 150+bien_nangcap_HP, and every damage path clamps it to 0.
	/// </summary>
	public static int HP_char=0;
	/// <summary>
	/// Set by Update when health is full and controll_game.check_mau100 is true; nothing shown here
	/// clears it.
	/// </summary>
	public static bool HP_char_save; 
	/// <summary>
	/// Added to the dame of every projectile fired here; each box_nangcap pickup raises it by 2.
	/// Start does not reset it.
	/// </summary>
	public static int dame_dan ;
	/// <summary>
	/// Shared delay used by the main, laser and side chains. Each chain writes it just before its
	/// own Invoke, so the value it reads is the one it just set.
	/// </summary>
	public static float speed_Timedan;
	public GameObject[] vitri_tenlua;
	public GameObject[] vitri_laze;
	public GameObject[] vitri_Dancanh;
	/// <summary>
	/// Added to the pickup radius in bankinh. Start adds 5 to the static value it already holds.
	/// </summary>
	public static int suchut_item;
	/// <summary>
	/// Shield energy. A shield pickup sets it to 200, and phantram_Giap is giap_nangluong*100/200,
	/// so 150 shows as 75.
	/// </summary>
	public static int giap_nangluong;
	public static int sieu_bom;
	/// <summary>
	/// Integer percent HP_char*100/hp_ould, so 100 of 150 shows as 66. The low-health sound starts
	/// once this is 30 or less.
	/// </summary>
	public static int phantram_HP;
	public static int phantram_Giap;
	/// <summary>
	/// Maximum health, used as the heal cap and as the divisor of every percent.
	/// </summary>
	public int hp_ould;
	public static int an_tien;
	public static int tien_for_map;
	public static bool youaredie;
	/// <summary>
	/// Subtracted from each hit as khien_maybay*40/100 in integer math: 5 gives 2, and 2 gives 0.
	/// </summary>
	public static int khien_maybay;
	/// <summary>
	/// Set after the first contact hit so an overlapping enemy hurts once per entry. It is cleared
	/// when any box_quandich or box_bos leaves.
	/// </summary>
	public bool vacham_mb;
	public int HP_mau_bi_mat;
	/// <summary>
	/// Set when the craft dies; every fire chain checks it and stops.
	/// </summary>
	public static bool khoadan_main1;
	public static int bien_nangcap_HP;
	public static int bien_nangcap_danchinh;
	public static int bien_nangcap_dancanh;
	public static int bien_nangcap_khien;
	public static int bien_nangcap_laze;
	public static int bien_nangcap_bankinh;
	public static int bien_nangcap_tenlua;
	public static int bien_nangcap_sieubom;
	public int numRocket;
	public string[] TargetTag = new string[]{"box_quandich"};
	public bool nhac_next_coind;
	public float time_an_coind;
	/// <summary>
	/// Picks which sound_sao clip plays. On each coin it steps 1→2…7→8, and 8 wraps to 1, so the
	/// clips run 2,3,…,7,1,2. Update sets it back to 1 after 2 s without a coin.
	/// </summary>
	public int dem_an_coind=1;
	public float time_giap_an ;
	public bool giap_an;
	public bool canhbao_hp;
	public float time_an_hien_mauGiap;
	public bool anhien_GiapMau;
	public GameObject[] obs;
	/// <summary>
	/// Static timer shared by both notice blocks in Update.
	/// </summary>
	public static float time_check_tb;
	public bool check_tb_vacham_mb;
	public bool check_tb_vacham_dan;
	public bool check_sound;
	public bool check_soundSOS;
	/// <summary>
	/// Counts the box_sos colliders currently overlapping; the rescue loop sound stops only when it
	/// falls back to 0.
	/// </summary>
	public static int check_soundSOS_SL;
	/// <summary>
	/// Set by a TLtamnhiet_dich hit. While it is true every fire chain stops, until bandan's
	/// countdown clears it.
	/// </summary>
	bool khoadan;
	/// <summary>
	/// Countdown length in one-second ticks. bandan sets it back to 10 after each lock ends.
	/// </summary>
	public int time_xoabom;
	public GameObject asasa;
	/// <summary>
	/// Makes sure the death effect and its sound are created only once, even though the death block
	/// runs on later frames.
	/// </summary>
	public bool ahdhd;
	/// <summary>
	/// Order matters: HP and shield level are set before the chains start, and suchut_item is
	/// raised before bankinh reads it.
	/// </summary>
	void Start () {
		ahdhd=false;
		khoadan_main1=false;
		speed_Timedan=0.5f;
		speed_TimeTL=0.5f;
		// Example: with bien_nangcap_HP = 30, HP_char and hp_ould both become 180, so phantram_HP
		// starts at 100.
		HP_char=150+bien_nangcap_HP;
		hp_ould=150+bien_nangcap_HP;
		phantram_HP=100;
		khien_maybay=bien_nangcap_khien;
		// The four chains start at staggered delays (0, 0, 1 and 0.2 s). Each chain then keeps
		// itself going through Invoke.
		Invoke("dan_sinh",0);
		Invoke("roket565",0);
		Invoke ("Dan_laze365",1);
		Invoke ("Dan_canh365",0.2f);
		if(SaveLoad.savedValue.nangcap_suchut>0)
		{
			suchut_item+=5;
		}
		bankinh();
		// The bars show for the first 3 s, then an_hienthi_thanhmau scales them to zero.
		Invoke("an_hienthi_thanhmau",3);
		// Fades all four shield particle systems to zero alpha over 3 s, so the run starts with
		// the shield look off.
		StartCoroutine (changeColorPartical(obs[0],3,-1,127.5f/255f));
		StartCoroutine (changeColorPartical(obs[1],3,-1,79f/255f));
		StartCoroutine (changeColorPartical(obs[2],3,-1,255f/255f));
		StartCoroutine (changeColorPartical(obs[3],3,-1,255f/255f));
	}
	/// <summary>
	/// Countdown tick started by a heat-seeking rocket hit. Starting from 10, calls go 10→9…0→-1,
	/// so the lock lifts on the eleventh call, about 10 s after the hit.
	/// </summary>
	void bandan()
	{
		if(khoadan)
		{
			if(time_xoabom>=0)
			{
				// Shows the countdown object and passes the remaining ticks to time_camlang_bom,
				// which redraws its sprite.
				Transform con = GameObject.Find("char_main (1)").transform.FindChild ("ttime_bom_XH").transform;
				con.gameObject.SetActive(true);
				time_xoabom--;
				time_camlang_bom.time_camlang=time_xoabom;
				con.gameObject.GetComponent<time_camlang_bom>().changeSprite ();
			}
			// Once the count falls below 0 it clears the lock, restarts every fire chain, and sets
			// the count back to 10 for the next lock.
			if(time_xoabom<0)
			{
				time_xoabom=0;
				khoadan =false;
				Invoke("dan_sinh",0);
				Invoke("roket565",0);
				Invoke ("Dan_laze365",1);
				Dan_canh365();
				time_xoabom=10;
				// Hides the countdown display one second after firing resumes.
				Invoke ("an_time_bom",1);
			}
		}
		// This method reschedules itself every second with no exit; a heat-seeker hit cancels the
		// running chain before it starts a new one.
		Invoke ("bandan",1);
	}
	/// <summary>
	/// Hides the countdown object again; bandan Invokes this one second after the lock ends.
	/// </summary>
	void an_time_bom()
	{
		Transform con = GameObject.Find("char_main (1)").transform.FindChild ("ttime_bom_XH").transform;
		con.gameObject.SetActive(false);
	}
	/// <summary>
	/// Per-frame timers. Every duration uses Time.deltaTime, so each one is measured in seconds.
	/// </summary>
	void Update () {

		// Runs the coin streak. After 2 s with no coin, the next coin starts the sound sequence
		// again from its beginning.
		if(nhac_next_coind)
		{
			if(time_an_coind<2)
			{
				time_an_coind+=Time.deltaTime;
			}
			if(time_an_coind>=2)
			{
				dem_an_coind=1;
			}
		}
		// Starts the low-health sound and sets canhbao_hp, so it does not start again on later
		// frames while that flag stays set.
		if(phantram_HP<=30&&canhbao_hp==false)
		{
			nhaccanh_bao();
		}
		// hienthi_thanhmau sets this flag, and its callers set the timer to 0. The bars then hide
		// 3 s after the last hit or pickup.
		if(anhien_GiapMau)
		{
			time_an_hien_mauGiap+=Time.deltaTime;
			if(time_an_hien_mauGiap>=3)
			{
				an_hienthi_thanhmau();
				anhien_GiapMau=false;
			}
		}
		// Game over happens when HP_char reaches 0, not on a percent that truncates to 0. This
		// block runs every frame while the condition holds.
		if(HP_char <= 0)
		{
			// Stops all fire chains and marks the run as lost.
			khoadan_main1=true;
			youaredie =true;
			if(!ahdhd)
			{
				ahdhd=true;
				GameObject nh2 = Instantiate (asasa,transform.position, transform.rotation)as GameObject;
				Transform con = GameObject.Find ("sound_medium enemies explosion").transform;
				if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					con.GetComponent<AudioSource>().volume=1;
					con.gameObject.GetComponent<AudioSource>().Play();
				}
			}
			// Scales the great-grandparent to zero and destroys the grandparent, which also
			// removes this object, then opens the game-over panel with win=false and saves.
			transform.parent.parent.parent.localScale = new Vector3(0,0,0);
			Destroy(transform.parent.parent.gameObject);
			Transform dk = GameObject.Find ("HP_run").transform;
			Destroy(dk.gameObject);
			Transform obj = GameObject.Find("game_over_main").transform.FindChild("game_over").transform;
			obj.gameObject.SetActive(true);
			obj.gameObject.GetComponent<script_game_over>().win=false;
			Transform objec = GameObject.Find("save_game_controll").transform;
			objec.gameObject.GetComponent<controll_loading_game>().save_game_char_die();
		}
		// The shield lasts 10 s after a box_giap pickup. When the time is up it empties the shield
		// and plays the shield-off sound and fade.
		if(giap_an)
		{
			time_giap_an+=Time.deltaTime;
			if(time_giap_an>=10)
			{
				giap_an=false;
				giap_nangluong=0;
				phantram_Giap=0;
				Transform objj5 = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform;
				objj5.gameObject.SetActive (false);
				vongtron_giap_out();
			}
		}
		// A bullet notice plays once, and its flag clears when the shared timer reaches 3 s. If
		// both notice flags are set together, neither block runs.
		if(check_tb_vacham_dan==true && check_tb_vacham_mb==false)
		{
			if (check_sound==false)
			{
				tb_trungdan();
				check_sound=true;
			}
			time_check_tb+=Time.deltaTime;
			if(time_check_tb>=3)
			{
				check_tb_vacham_dan=false;
				check_sound=false;
			}
		}
		// Same as the bullet notice, but for contact hits, using tb_vacham.
		if(check_tb_vacham_dan==false && check_tb_vacham_mb==true)
		{
			if (check_sound==false)
			{
				tb_vacham();
				check_sound=true;
			}
			time_check_tb+=Time.deltaTime;
			if(time_check_tb>=3)
			{
				check_tb_vacham_mb=false;
				check_sound=false;
			}
		}
		if(phantram_HP==100&&controll_game.check_mau100)
		{
			HP_char_save=true;
		}
	}
	/// <summary>
	/// Fades the particle system's start alpha in ten steps of times/10 seconds. Each step adds
	/// maxC/10*num, so maxC 0.5 with num -1 takes 0.05 off per step.
	/// </summary>
	IEnumerator changeColorPartical(GameObject p,float times,int num ,float maxC){
		Color32 startColor= p.GetComponent<ParticleSystem> ().startColor;
		
		// On a fade-out the alpha is set to exactly 0 at the end, whatever the steps left behind.
		if (num == -1) {
			for(int i =0;i<10;i++)
			{
				changeeColor(p,maxC/10*num);
				yield return new WaitForSeconds(times/10);
			}
			p.GetComponent<ParticleSystem> ().startColor = new Color32 (startColor.r, startColor.g, startColor.b,0);
		}
		else 
		{
			// On a fade-in it first drops the alpha to 0, so ten steps of +maxC/10 end at maxC.
			// With 0.5 that gives 0.05, 0.10, and so on up to 0.5.
			p.GetComponent<ParticleSystem> ().startColor = (Color)startColor - new Color(0,0,0, startColor.a/255f);
			for(int i =0;i<10;i++)
			{
				changeeColor(p,maxC/10*num);
				yield return new WaitForSeconds(times/10);
			}
		}
	}
	void changeeColor(GameObject p, float c1){

		p.GetComponent<ParticleSystem> ().startColor += new Color(0,0,0,c1);
	}
	/// <summary>
	/// Main gun chain. It fires one shot straight up, plays the gun sound if it is idle and sound
	/// is on, and reschedules itself only while not paused or locked.
	/// </summary>
	void dan_sinh()
	{
		if(click_main.check_stop==false && khoadan == false)
		{
			// While dead, nothing is fired, but the chain still reschedules as long as the pause
			// and lock flags are clear.
			if(khoadan_main1 == false)
			{
				Transform dan = GameObject.Find ("sound_quanta sung nho").transform;
				if(btnSound.sound_pau==false && dan.gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					dan.GetComponent<AudioSource>().volume=1;
					dan.gameObject.GetComponent<AudioSource>().Play();
				}
				GameObject battk=Instantiate(this.dan[bien_nangcap_danchinh], transform.position, Quaternion.identity) as GameObject;
				battk.GetComponent<script_dan>().huong_danbay = Vector3.up;
				battk.GetComponent<script_dan>().dame +=dame_dan;
			}
			// Upgrade levels 0 to 5 map to delays of 0.5 down to 0.25 s in steps of 0.05. Any
			// other level keeps the last value of the shared speed_Timedan.
			if(bien_nangcap_danchinh == 0)
			{
				speed_Timedan = 0.5f;
			}
			else if(bien_nangcap_danchinh == 1)
			{
				speed_Timedan = 0.45f;
			}
			else if(bien_nangcap_danchinh == 2)
			{
				speed_Timedan = 0.4f;
			}
			else if(bien_nangcap_danchinh == 3)
			{
				speed_Timedan = 0.35f;
			}
			else if(bien_nangcap_danchinh == 4)
			{
				speed_Timedan = 0.3f;
			}
			else if(bien_nangcap_danchinh == 5)
			{
				speed_Timedan = 0.25f;
			}
			Invoke("dan_sinh",speed_Timedan);
		}
	
	}
	/// <summary>
	/// Public method with the same body as dan_sinh. Calling it restarts the main gun chain after
	/// it has stopped.
	/// </summary>
	public void dansinh_return()
	{
		if(click_main.check_stop==false && khoadan == false )
		{
			if(khoadan_main1 == false)
			{
				Transform dan = GameObject.Find ("sound_quanta sung nho").transform;
				if(btnSound.sound_pau==false && dan.gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					dan.GetComponent<AudioSource>().volume=1;
					dan.gameObject.GetComponent<AudioSource>().Play();
				}
				GameObject battk=Instantiate(this.dan[bien_nangcap_danchinh], transform.position, Quaternion.identity) as GameObject;
				battk.GetComponent<script_dan>().huong_danbay = Vector3.up;
				battk.GetComponent<script_dan>().dame +=dame_dan;
			}
			if(bien_nangcap_danchinh == 0)
			{
				speed_Timedan = 0.5f;
			}
			else if(bien_nangcap_danchinh == 1)
			{
				speed_Timedan = 0.45f;
			}
			else if(bien_nangcap_danchinh == 2)
			{
				speed_Timedan = 0.4f;
			}
			else if(bien_nangcap_danchinh == 3)
			{
				speed_Timedan = 0.35f;
			}
			else if(bien_nangcap_danchinh == 4)
			{
				speed_Timedan = 0.3f;
			}
			else if(bien_nangcap_danchinh == 5)
			{
				speed_Timedan = 0.25f;
			}
			Invoke("dan_sinh",speed_Timedan);
		}
		
	}
	/// <summary>
	/// Rocket chain. It needs bien_nangcap_tenlua of 1 or more, fires one rocket at each
	/// vitri_tenlua point, and repeats every speed_TimeTL+3 seconds.
	/// </summary>
	void roket565()
	{
		if(click_main.check_stop==false && khoadan == false &&khoadan_main1 == false&&bien_nangcap_tenlua>=1)
		{
			Transform sound_tenlua = GameObject.Find ("sound_quanta ten lua").transform;
			if(btnSound.sound_pau==false && sound_tenlua.gameObject.GetComponent<AudioSource>().isPlaying==false)
			{
				sound_tenlua.gameObject.GetComponent<AudioSource>().volume=1;
				sound_tenlua.gameObject.GetComponent<AudioSource>().Play();;
			}
			GameObject roket23 = Instantiate(this.rocket[bien_nangcap_tenlua-1], vitri_tenlua[1].transform.position, Quaternion.identity) as GameObject;
			GameObject roket211 = Instantiate(this.rocket[bien_nangcap_tenlua-1], vitri_tenlua[0].transform.position, Quaternion.identity) as GameObject;
			Invoke("roket565",speed_TimeTL+3);
		}
	}
	/// <summary>
	/// Public restart for the rocket chain; it fires at once and then hands off to roket565.
	/// </summary>
	public void roket565_return()
	{
		if(click_main.check_stop==false && khoadan == false && khoadan_main1 == false &&bien_nangcap_tenlua>=1)
		{
			Transform sound_tenlua = GameObject.Find ("sound_quanta ten lua").transform;
			if(btnSound.sound_pau==false && sound_tenlua.gameObject.GetComponent<AudioSource>().isPlaying==false)
			{
				sound_tenlua.gameObject.GetComponent<AudioSource>().volume=1;
				sound_tenlua.gameObject.GetComponent<AudioSource>().Play();;
			}
			GameObject roket23 = Instantiate(this.rocket[bien_nangcap_tenlua-1], vitri_tenlua[1].transform.position, Quaternion.identity) as GameObject;
			GameObject roket211 = Instantiate(this.rocket[bien_nangcap_tenlua-1], vitri_tenlua[0].transform.position, Quaternion.identity) as GameObject;
			Invoke("roket565",speed_TimeTL+3);
		}
	}
	/// <summary>
	/// First half of the laser ping-pong. It fires two shots angled outward (x ±0.2, rotated ∓18°)
	/// at scale 1, then schedules Dan_laze365Cheo.
	/// </summary>
	void Dan_laze365()
	{
		if(click_main.check_stop==false && khoadan == false&&khoadan_main1 == false&&bien_nangcap_laze >=1)
		{
			GameObject battk2 = Instantiate (Dan_laze[bien_nangcap_laze-1],vitri_laze[1].transform.position, Quaternion.identity) as GameObject;
			GameObject battk3 = Instantiate (Dan_laze[bien_nangcap_laze-1],vitri_laze[0].transform.position, Quaternion.identity) as GameObject;
			battk2.transform.localScale =new Vector3(1,1,1);
			battk3.transform.localScale =new Vector3(1,1,1);
			battk2.GetComponent<script_dan>().huong_danbay = new Vector3(0.2f,1,0);
			battk2.transform.Rotate (new Vector3(0,0,-18));
			battk3.GetComponent<script_dan>().huong_danbay = new Vector3(-0.2f,1,0);
			battk3.transform.Rotate (new Vector3(0,0,18));
			battk3.GetComponent<script_dan>().dame +=dame_dan;
			battk2.GetComponent<script_dan>().dame +=dame_dan;
			// Because the guard needs level 1 or more, laser levels 1 to 5 give delays of 0.45
			// down to 0.25 s.
			if(bien_nangcap_laze == 0)
			{
				speed_Timedan = 0.5f;
			}
			else if(bien_nangcap_laze == 1)
			{
				speed_Timedan = 0.45f;
			}
			else if(bien_nangcap_laze == 2)
			{
				speed_Timedan = 0.4f;
			}
			else if(bien_nangcap_laze == 3)
			{
				speed_Timedan = 0.35f;
			}
			else if(bien_nangcap_laze == 4)
			{
				speed_Timedan = 0.3f;
			}
			else if(bien_nangcap_laze == 5)
			{
				speed_Timedan = 0.25f;
			}
			Invoke("Dan_laze365Cheo",speed_Timedan);
		}
		
	}
	/// <summary>
	/// Second half of the laser ping-pong. It fires two straight shots at scale 1.5, then schedules
	/// Dan_laze365, so the two halves alternate.
	/// </summary>
	void Dan_laze365Cheo()
	{
		if(click_main.check_stop==false && khoadan == false && khoadan_main1 == false &&bien_nangcap_laze >= 1)
		{
			GameObject battk2 = Instantiate (Dan_laze[bien_nangcap_laze-1],vitri_laze[1].transform.position, Quaternion.identity) as GameObject;
			GameObject battk3 = Instantiate (Dan_laze[bien_nangcap_laze-1],vitri_laze[0].transform.position, Quaternion.identity) as GameObject;
			battk2.transform.localScale =new Vector3(1.5f,1.5f,1);
			battk3.transform.localScale =new Vector3(1.5f,1.5f,1);
			battk2.GetComponent<script_dan>().huong_danbay = new Vector3(0,1,0);
			battk2.transform.Rotate (new Vector3(0,0,0));
			battk3.GetComponent<script_dan>().huong_danbay = new Vector3(0,1,0);
			battk3.transform.Rotate (new Vector3(0,0,0));
			battk3.GetComponent<script_dan>().dame +=dame_dan;
			battk2.GetComponent<script_dan>().dame +=dame_dan;
			if(bien_nangcap_laze == 0)
			{
				speed_Timedan = 0.5f;
			}
			else if(bien_nangcap_laze == 1)
			{
				speed_Timedan = 0.45f;
			}
			else if(bien_nangcap_laze == 2)
			{
				speed_Timedan = 0.4f;
			}
			else if(bien_nangcap_laze == 3)
			{
				speed_Timedan = 0.35f;
			}
			else if(bien_nangcap_laze == 4)
			{
				speed_Timedan = 0.3f;
			}
			else if(bien_nangcap_laze == 5)
			{
				speed_Timedan = 0.25f;
			}
			Invoke("Dan_laze365",speed_Timedan);
		}
	}
	/// <summary>
	/// Public restart that fires the straight laser pair, then goes back to the angled half.
	/// </summary>
	public void Dan_laze365Cheo_return()
	{
		if(click_main.check_stop==false && khoadan == false && khoadan_main1 == false &&bien_nangcap_laze >= 1)
		{
			GameObject battk2 = Instantiate (Dan_laze[bien_nangcap_laze-1],vitri_laze[1].transform.position, Quaternion.identity) as GameObject;
			GameObject battk3 = Instantiate (Dan_laze[bien_nangcap_laze-1],vitri_laze[0].transform.position, Quaternion.identity) as GameObject;
			battk2.transform.localScale =new Vector3(1.5f,1.5f,1);
			battk3.transform.localScale =new Vector3(1.5f,1.5f,1);
			battk2.GetComponent<script_dan>().huong_danbay = new Vector3(0,1,0);
			battk2.transform.Rotate (new Vector3(0,0,0));
			battk3.GetComponent<script_dan>().huong_danbay = new Vector3(0,1,0);
			battk3.transform.Rotate (new Vector3(0,0,0));
			battk3.GetComponent<script_dan>().dame +=dame_dan;
			battk2.GetComponent<script_dan>().dame +=dame_dan;
			if(bien_nangcap_laze == 0)
			{
				speed_Timedan = 0.5f;
			}
			else if(bien_nangcap_laze == 1)
			{
				speed_Timedan = 0.45f;
			}
			else if(bien_nangcap_laze == 2)
			{
				speed_Timedan = 0.4f;
			}
			else if(bien_nangcap_laze == 3)
			{
				speed_Timedan = 0.35f;
			}
			else if(bien_nangcap_laze == 4)
			{
				speed_Timedan = 0.3f;
			}
			else if(bien_nangcap_laze == 5)
			{
				speed_Timedan = 0.25f;
			}
			Invoke("Dan_laze365",speed_Timedan);
		}
		
	}
	/// <summary>
	/// Side gun chain. It fires one shot straight up from each vitri_Dancanh point and uses the
	/// same level-to-delay table as the laser.
	/// </summary>
	void Dan_canh365()
	{

		if(click_main.check_stop==false &&khoadan == false&&bien_nangcap_dancanh>=1&&khoadan_main1 == false)
		{
			GameObject battk2 = Instantiate (Dan_canh[bien_nangcap_dancanh-1],vitri_Dancanh[1].transform.position, Quaternion.identity) as GameObject;
			GameObject battk3 = Instantiate (Dan_canh[bien_nangcap_dancanh-1],vitri_Dancanh[0].transform.position, Quaternion.identity) as GameObject;
			battk2.GetComponent<script_dan>().huong_danbay = Vector3.up;
			battk3.GetComponent<script_dan>().huong_danbay = Vector3.up;
			battk3.GetComponent<script_dan>().dame +=dame_dan;
			battk2.GetComponent<script_dan>().dame +=dame_dan;
			if(bien_nangcap_dancanh == 0)
			{
				speed_Timedan = 0.5f;
			}
			else if(bien_nangcap_dancanh == 1)
			{
				speed_Timedan = 0.45f;
			}
			else if(bien_nangcap_dancanh == 2)
			{
				speed_Timedan = 0.4f;
			}
			else if(bien_nangcap_dancanh == 3)
			{
				speed_Timedan = 0.35f;
			}
			else if(bien_nangcap_dancanh == 4)
			{
				speed_Timedan = 0.3f;
			}
			else if(bien_nangcap_dancanh == 5)
			{
				speed_Timedan = 0.25f;
			}
			Invoke("Dan_canh365",speed_Timedan);
		}
		
	}
	/// <summary>
	/// Public restart for the side gun chain; it fires at once and then continues through
	/// Dan_canh365.
	/// </summary>
	public void DanCanh_new()
	{
		
		if(click_main.check_stop==false &&khoadan == false && khoadan_main1 == false &&bien_nangcap_dancanh>=1)
		{
			GameObject battk2 = Instantiate (Dan_canh[bien_nangcap_dancanh-1],vitri_Dancanh[1].transform.position, Quaternion.identity) as GameObject;
			GameObject battk3 = Instantiate (Dan_canh[bien_nangcap_dancanh-1],vitri_Dancanh[0].transform.position, Quaternion.identity) as GameObject;
			battk2.GetComponent<script_dan>().huong_danbay = Vector3.up;
			battk3.GetComponent<script_dan>().huong_danbay = Vector3.up;
			battk3.GetComponent<script_dan>().dame +=dame_dan;
			battk2.GetComponent<script_dan>().dame +=dame_dan;
			if(bien_nangcap_dancanh == 0)
			{
				speed_Timedan = 0.5f;
			}
			else if(bien_nangcap_dancanh == 1)
			{
				speed_Timedan = 0.45f;
			}
			else if(bien_nangcap_dancanh == 2)
			{
				speed_Timedan = 0.4f;
			}
			else if(bien_nangcap_dancanh == 3)
			{
				speed_Timedan = 0.35f;
			}
			else if(bien_nangcap_dancanh == 4)
			{
				speed_Timedan = 0.3f;
			}
			else if(bien_nangcap_dancanh == 5)
			{
				speed_Timedan = 0.25f;
			}
			Invoke("Dan_canh365",speed_Timedan);
		}
	}
	/// <summary>
	/// Each tag block below runs on its own test. Every damage path updates phantram_HP or
	/// phantram_Giap and calls changeSprite on the matching bar.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
			// Rescue zone. The first overlap plays the start sound; every overlap then plays the
			// loop sound if it is idle.
			if(other.tag == "box_sos")
			{
			check_soundSOS_SL++;
			if(check_soundSOS==false)
			{
				check_soundSOS=true;
				Transform sossos = GameObject.Find ("sound_sosbatdau").transform;
				if(btnSound.sound_pau==false && sossos.gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					sossos.gameObject.GetComponent<AudioSource>().volume=1;
					sossos.gameObject.GetComponent<AudioSource>().enabled=true;
					sossos.gameObject.GetComponent<AudioSource>().Play();
				}
			}
			if(check_soundSOS)
			{
				Transform sos2 = GameObject.Find ("sound_sosdangcuu").transform;
			if(btnSound.sound_pau==false && sos2.gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					sos2.gameObject.GetComponent<AudioSource>().volume=1;
					sos2.gameObject.GetComponent<AudioSource>().enabled=true;
					sos2.gameObject.GetComponent<AudioSource>().Play();
				}
			}
			// Only a zone that is not loading yet starts its 40-unit hack_time coroutine and shows
			// its indicators. Entering the zone again while it loads does nothing more.
			Transform loadsctiptobj = other.transform.FindChild ("cuu_loading").transform.FindChild ("time_loading").transform;	
				if(loadsctiptobj.gameObject.GetComponent<loading>().loading_this ==false)
				{
					loadsctiptobj.gameObject.GetComponent<loading>().loading_this = true;
					Transform chamthan = other.transform.FindChild ("cuu_loading").transform;
					chamthan.gameObject.SetActive(true);
					vacham_sos = true;
					Transform chamthansos = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_ok").transform;
					chamthansos.gameObject.SetActive(true);
					StartCoroutine(loadsctiptobj.gameObject.GetComponent<loading>().hack_time(40,other.gameObject));
					loadsctiptobj.gameObject.GetComponent<loading>().hien_camxuc =other.gameObject;
				}
			
		}
		// Coin pickup. Game type 0, 1 and 2 add 2, 3 and 5 to both tien_for_map and the score; any
		// other type adds only to an_tien.
		if(other.tag == "box_tien")
		{
			an_tien++;
			if(controll_game.the_loai == 0){
				tien_for_map+=2;
				Transform con = GameObject.Find ("score_main").transform;
				con.gameObject.GetComponent<socre_timdiem>().addScore (2);
				con.gameObject.GetComponent<socre_timdiem>().changeSprite ();
			}
			if(controll_game.the_loai == 1){
				tien_for_map+=3;
				Transform con = GameObject.Find ("score_main").transform;
				con.gameObject.GetComponent<socre_timdiem>().addScore (3);
				con.gameObject.GetComponent<socre_timdiem>().changeSprite ();
			}
			if(controll_game.the_loai == 2){
				tien_for_map+=5;
				Transform con = GameObject.Find ("score_main").transform;
				con.gameObject.GetComponent<socre_timdiem>().addScore (5);
				con.gameObject.GetComponent<socre_timdiem>().changeSprite ();
			}
			Destroy (other.gameObject);
			nhac_next_coind = true;
			time_an_coind = 0;
			if(dem_an_coind<=7)
			{
				dem_an_coind++;
			}
			if(dem_an_coind == 8)
			{
				dem_an_coind=1;
			}
			if(nhac_next_coind || time_an_coind<1)
			{
				Transform con = GameObject.Find ("sound_sao"+dem_an_coind).transform;
				if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					con.gameObject.GetComponent<AudioSource>().volume=1;
					con.gameObject.GetComponent<AudioSource>().Play();
				}
			}
		}
		// Heal pickup. It adds 15 and caps the result at hp_ould: 140 of 150 becomes 155, is cut
		// to 150, and shows as 100%. The pickup is destroyed only inside this branch.
		if(other.tag == "box_mau")
		{
			Transform dk = GameObject.Find ("sound_hoimau").transform;
			if(btnSound.sound_pau==false && dk.gameObject.GetComponent<AudioSource>().isPlaying==false)
			{
				dk.gameObject.GetComponent<AudioSource>().volume=1;
				dk.gameObject.GetComponent<AudioSource>().Play();
			}
			if(phantram_HP <= 100)
			{
				HP_char +=15;
				if(HP_char >hp_ould)
				{
					HP_char=hp_ould;
				}
				phantram_HP=HP_char*100/hp_ould;
				Transform obj = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
				HP_loading.HP_load=phantram_HP;
				obj.gameObject.GetComponent<HP_loading>().changeSprite ();
				Destroy(other.gameObject);
			}
			hienthi_thanhmau();
			time_an_hien_mauGiap=0;
		}
		if(other.tag == "box_nangcap")
		{
			Transform con = GameObject.Find ("sound_power up").transform;
			if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
			{
				con.gameObject.GetComponent<AudioSource>().volume=1;
				con.gameObject.GetComponent<AudioSource>().Play();
			}
			dame_dan+=2;
			Destroy(other.gameObject);
		}
		// Contact with box_bos. A shield of 10 or more takes exactly 10; otherwise HP takes 10
		// minus the reduction, so 5 points of khien_maybay give 8 damage.
		if(other.tag == "box_bos")
		{
			if(vacham_mb == false)
			{
				check_tb_vacham_mb=true;
				Handheld.Vibrate ();
				if(giap_nangluong >= 10)
				{
					if(giap_nangluong>0)
					{
						giap_nangluong -= 10;
						phantram_Giap=giap_nangluong*100/200;
						Transform obj = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
						obj.gameObject.GetComponent<Giap_loading_scrip>().changeSprite ();
					}
					// Once the shield reaches 0, it switches the UI back to the HP bar, hides the
					// ring, fades the particles and stops the shield timer.
					if(giap_nangluong <= 0)
					{
						giap_nangluong=0;
						phantram_Giap=0;
						Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
						objj2.gameObject.SetActive (false);
						Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
						objk1.gameObject.SetActive (true);
						Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
						objj3.gameObject.SetActive (true);
						Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
						objj4.gameObject.SetActive (false);
						Transform objj5 = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform;
						objj5.gameObject.SetActive (false);
						StartCoroutine (changeColorPartical(obs[0],3,-1,127.5f/255f));
						StartCoroutine (changeColorPartical(obs[1],3,-1,79f/255f));
						StartCoroutine (changeColorPartical(obs[2],3,-1,255f/255f));
						StartCoroutine (changeColorPartical(obs[3],3,-1,255f/255f));
						vongtron_giap_out();
						giap_an=false;
					}
				}
				else
				{
					Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
					objj2.gameObject.SetActive (false);
					Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					objk1.gameObject.SetActive (true);
					Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
					objj3.gameObject.SetActive (true);
					Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
					objj4.gameObject.SetActive (false);
					if(HP_char>0)
					{
						HP_mau_bi_mat = 10 - khien_maybay *40/100 ;
						HP_char-=HP_mau_bi_mat;
						phantram_HP=HP_char*100/hp_ould;
						Transform obj1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
						obj1.gameObject.GetComponent<HP_loading>().changeSprite ();
					}
					if(HP_char<=0)
				{
					Transform obj = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					obj.gameObject.GetComponent<HP_loading>().changeSprite ();
					HP_char=0;
					phantram_HP=0;
				}
				}
				hienthi_thanhmau();
				time_an_hien_mauGiap=0;
				vacham_mb =true;
			}

		}
		// Same contact rules as box_bos, except that HP is reduced only when the collider is named
		// mb_b1, mb_b2 or mb_c1. Other names only switch the UI.
		if(other.tag == "box_quandich")
		{
			if(vacham_mb == false)
			{
				check_tb_vacham_mb=true;
				Handheld.Vibrate ();
				if(giap_nangluong>=10)
				{
					if(giap_nangluong>0)
					{
						giap_nangluong -=10;
						phantram_Giap=giap_nangluong*100/200;
						Transform obj = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
						obj.gameObject.GetComponent<Giap_loading_scrip>().changeSprite ();
					}
					if(giap_nangluong<=0)
					{
						giap_nangluong=0;
						phantram_Giap=0;
						Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
						objj2.gameObject.SetActive (false);
						Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
						objk1.gameObject.SetActive (true);
						Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
						objj3.gameObject.SetActive (true);
						Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
						objj4.gameObject.SetActive (false);
						Transform objj5 = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform;
						objj5.gameObject.SetActive (false);
						StartCoroutine (changeColorPartical(obs[0],3,-1,127.5f/255f));
						StartCoroutine (changeColorPartical(obs[1],3,-1,79f/255f));
						StartCoroutine (changeColorPartical(obs[2],3,-1,255f/255f));
						StartCoroutine (changeColorPartical(obs[3],3,-1,255f/255f));
						vongtron_giap_out();
						giap_an=false;
					}
				}
				else
				{
					Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
					objj2.gameObject.SetActive (false);
					Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					objk1.gameObject.SetActive (true);
					Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
					objj3.gameObject.SetActive (true);
					Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
					objj4.gameObject.SetActive (false);
				if(other.name =="mb_b1"||other.name =="mb_b2"||other.name =="mb_c1")
				{
				if(HP_char>0)
				{
					 HP_mau_bi_mat = 10 - khien_maybay*40/100 ;
					HP_char-=HP_mau_bi_mat;
					phantram_HP=HP_char*100/hp_ould;
					Transform obj = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					obj.gameObject.GetComponent<HP_loading>().changeSprite ();
				}
				if(HP_char<=0)
				{
					Transform obj = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					obj.gameObject.GetComponent<HP_loading>().changeSprite ();
					HP_char=0;
					phantram_HP=0;
				}
				}
			}
				hienthi_thanhmau();
				time_an_hien_mauGiap=0;
				vacham_mb =true;
			}
		}
		// Bullet hit. With no shield, HP takes the bullet's dame minus the reduction. The dame
		// comes from the dan component for the three listed names and from danControll for all
		// others.
		if(other.tag == "box_dan")
		{
			Handheld.Vibrate ();
			if(giap_nangluong <= 0)
			{
				
				Transform con = GameObject.Find ("dialogue_tb bi trung dan").transform;
				if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					con.gameObject.GetComponent<AudioSource>().volume=1;
					con.gameObject.GetComponent<AudioSource>().Play();
				}
				check_tb_vacham_dan=true;
					Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
					objj2.gameObject.SetActive (false);
					Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					objk1.gameObject.SetActive (true);
					Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
					objj3.gameObject.SetActive (true);
					Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
					objj4.gameObject.SetActive (false);
				if(HP_char>0)
				{
					if(other.name !="dan_a(Clone)"&&other.name !="dan_laze1(Clone)"&&other.name !="dan_xoay_tru(Clone)")
					{
						
						HP_mau_bi_mat = (int)other.gameObject.GetComponent<danControll>().dame- khien_maybay*40/100 ;
						HP_char-=HP_mau_bi_mat;
						phantram_HP=HP_char*100/hp_ould;
					}else{
						
						HP_mau_bi_mat = (int)other.gameObject.GetComponent<dan>().dame- khien_maybay*40/100 ;
						HP_char-=HP_mau_bi_mat;
						phantram_HP=HP_char*100/hp_ould;
					}
					Transform obj = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					obj.gameObject.GetComponent<HP_loading>().changeSprite ();
				}
				if(HP_char<=0)
				{
					HP_char=0;
					phantram_HP=0;
				}
			}
			// A shield of 10 or more absorbs only dan_a and dan_dich bullets at their full dame. A
			// shield between 1 and 9 matches neither branch, so that hit only destroys the bullet
			// and shows the bars.
			if(giap_nangluong >= 10)
			{
				if(giap_nangluong >0)
				{
					// Random.Range with integers leaves out the upper bound, so this picks one of
					// sound_khienchan1 to sound_khienchan4.
					int a = Random.Range(1, 5);
					Transform con = GameObject.Find ("sound_khienchan"+a).transform;
					if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
					{
						con.gameObject.GetComponent<AudioSource>().volume=1;
						con.gameObject.GetComponent<AudioSource>().Play();
					}
					if(other.name=="dan_a(Clone)")
					{
						giap_nangluong -= (int)other.gameObject.GetComponent<dan>().dame;
					}
					if(other.name =="dan_dich(Clone)")
					{
						giap_nangluong -= (int)other.gameObject.GetComponent<danControll>().dame;
					}
					phantram_Giap=giap_nangluong*100/200;
					Transform obj = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
					obj.gameObject.GetComponent<Giap_loading_scrip>().changeSprite ();
				}
				if(giap_nangluong <= 0)
				{
					Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
					objj2.gameObject.SetActive (false);
					Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					objk1.gameObject.SetActive (true);
					Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
					objj3.gameObject.SetActive (true);
					Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
					objj4.gameObject.SetActive (false);
					Transform objj5 = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform;
					objj5.gameObject.SetActive (false);
					StartCoroutine (changeColorPartical(obs[0],3,-1,127.5f/255f));
					StartCoroutine (changeColorPartical(obs[1],3,-1,79f/255f));
					StartCoroutine (changeColorPartical(obs[2],3,-1,255f/255f));
					StartCoroutine (changeColorPartical(obs[3],3,-1,255f/255f));
					vongtron_giap_out();
					giap_an=false;
				}
			}
			Destroy(other.gameObject);
			hienthi_thanhmau();
			time_an_hien_mauGiap=0;
		}
		// Rocket hit. A heat-seeking rocket does no damage here; it locks all weapons and starts
		// bandan's countdown.
		if(other.tag == "box_rocket")
		{
			Handheld.Vibrate ();
			if(other.name =="TLtamnhiet_dich(Clone)")
			{
				// khoadan must be set before bandan runs, so that its first call counts down.
				// CancelInvoke stops any chain already running, so only one countdown is active.
				khoadan=true;
				CancelInvoke ("bandan");
				bandan ();
				Transform con = GameObject.Find ("game_controll").transform;
				con.gameObject.GetComponent<controll_game>().vacham_tenlua (transform.position);
				Transform conxx = GameObject.Find ("game_controll").transform;
				conxx.gameObject.GetComponent<controll_game>().THONGBAO_trungdancam ();
			}
			if(other.name =="tenlua_dich(Clone)")
			{
				Transform con = GameObject.Find ("game_controll").transform;
				con.gameObject.GetComponent<controll_game>().vacham_tenlua (transform.position);;
				// If the shield can absorb the whole rocket, only the shield is reduced. The
				// cleanup just after it runs when the shield is used up.
				if(giap_nangluong>= other.gameObject.GetComponent<rocket_dich>().dame_tenlua){
				if(giap_nangluong >0)
				{
					giap_nangluong -=other.gameObject.GetComponent<rocket_dich>().dame_tenlua;
					phantram_Giap=giap_nangluong*100/200;
						Transform objj5 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
						objj5.gameObject.GetComponent<Giap_loading_scrip>().changeSprite ();
				}
				if(giap_nangluong <=0){
					Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
					objj2.gameObject.SetActive (false);
						Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
						objk1.gameObject.SetActive (true);
						Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
						objj3.gameObject.SetActive (true);
						Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
						objj4.gameObject.SetActive (false);
						Transform objj51 = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform;
						objj51.gameObject.SetActive (false);
						StartCoroutine (changeColorPartical(obs[0],3,-1,127.5f/255f));
						StartCoroutine (changeColorPartical(obs[1],3,-1,79f/255f));
						StartCoroutine (changeColorPartical(obs[2],3,-1,255f/255f));
						StartCoroutine (changeColorPartical(obs[3],3,-1,255f/255f));
						vongtron_giap_out();
						giap_an=false;
				}
			}
				// Runs when some shield is left but less than the rocket's damage; with no shield,
				// only the giap_nangluong == 0 branch below applies.
				else if(giap_nangluong >0 && giap_nangluong <other.gameObject.GetComponent<rocket_dich>().dame_tenlua)
				{
					Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
					objj2.gameObject.SetActive (false);
					Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					objk1.gameObject.SetActive (true);
					Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
					objj3.gameObject.SetActive (true);
					Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
					objj4.gameObject.SetActive (false);
					// Example: a rocket worth 50 against 30 shield leaves 20. With 5 points of
					// khien_maybay, HP loses 20-2 = 18, and the shield drops to 0.
					int hp_chuophp = other.gameObject.GetComponent<rocket_dich>().dame_tenlua-giap_nangluong;
					HP_mau_bi_mat = hp_chuophp - khien_maybay*40/100;
					HP_char -=HP_mau_bi_mat;
					phantram_HP=HP_char*100/hp_ould;
					if(HP_char<0)
					{
						HP_char=0;
						phantram_HP=0;
					}
					Transform obj2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
					obj2.gameObject.GetComponent<HP_loading>().changeSprite ();
					giap_nangluong=0;
					phantram_Giap=0;
					Transform objj5 = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform;
					objj5.gameObject.SetActive (false);
					StartCoroutine (changeColorPartical(obs[0],3,-1,127.5f/255f));
					StartCoroutine (changeColorPartical(obs[1],3,-1,79f/255f));
					StartCoroutine (changeColorPartical(obs[2],3,-1,255f/255f));
					StartCoroutine (changeColorPartical(obs[3],3,-1,255f/255f));
					vongtron_giap_out();
					giap_an=false;
				}
				else if(giap_nangluong == 0)
				{
					if(HP_char>0)
					{
						Destroy (other.gameObject);
						Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
						objj2.gameObject.SetActive (false);
						Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
						objk1.gameObject.SetActive (true);
						HP_mau_bi_mat = other.gameObject.GetComponent<rocket_dich>().dame_tenlua- khien_maybay *40/100;
						HP_char-=HP_mau_bi_mat;
						phantram_HP=HP_char*100/hp_ould;
						Transform obj2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
						obj2.gameObject.GetComponent<HP_loading>().changeSprite ();
					}
					if(HP_char<0)
					{
						HP_char=0;
						phantram_HP=0;
					}
				}
				hienthi_thanhmau();
				time_an_hien_mauGiap=0;
			}
		}
		// Shield pickup. It fills the shield to 200, switches the bars and icons to shield, fades
		// the four particles in, and starts the 10 s expiry timer.
		if(other.tag == "box_giap")
		{
			Transform con = GameObject.Find ("sound_batkhien").transform;
			if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
			{
				con.gameObject.GetComponent<AudioSource>().volume=1;
				con.gameObject.GetComponent<AudioSource>().Play();
			}
			// Pauses the shield-off sound with its volume at 0; vongtron_giap_out sets the volume
			// back to 1 before it plays that sound.
			Transform conn = GameObject.Find ("sound_tat khien").transform;
			conn.gameObject.GetComponent<AudioSource>().volume=0;
			conn.gameObject.GetComponent<AudioSource>().Pause ();
			giap_nangluong=200;
			phantram_Giap=100;
			Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
			objj2.gameObject.GetComponent<Giap_loading_scrip>().changeSprite ();
			Destroy(other.gameObject);
			Transform objj6 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
			objj6.gameObject.SetActive (true);
			Transform objk1 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
			objk1.gameObject.SetActive (false);
			Transform objj3 = GameObject.Find ("congcu_hpChar").transform.FindChild ("mau22").transform;
			objj3.gameObject.SetActive (false);
			Transform objj4 = GameObject.Find ("congcu_hpChar").transform.FindChild ("giap223").transform;
			objj4.gameObject.SetActive (true);
			Transform objj5 = GameObject.Find ("char_main (1)").transform.FindChild ("vongtrongiap").transform;
			objj5.gameObject.SetActive (true);
			StartCoroutine (changeColorPartical(obs[0],3,+1,127.5f/255f));
			StartCoroutine (changeColorPartical(obs[1],3,+1,79f/255f));
			StartCoroutine (changeColorPartical(obs[2],3,+1,255f/255f));
			StartCoroutine (changeColorPartical(obs[3],3,+1,255f/255f));
			time_giap_an=0;
			giap_an=true;
			hienthi_thanhmau();
			time_an_hien_mauGiap=0;
		}
	}
	/// <summary>
	/// Leaving any enemy collider clears the contact guard, so the next contact deals damage again.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "box_quandich"||other.tag == "box_bos")
		{
			if(vacham_mb ==true)
			{
				vacham_mb=false;
			}
		}
		// When the last overlapping rescue zone is left, the loop sound is disabled and paused,
		// but only while sound is on.
		if(other.tag=="box_sos")
		{
			check_soundSOS_SL--;
			if(check_soundSOS && check_soundSOS_SL == 0)
			{
				check_soundSOS=false;
				Transform sos_dangcuu = GameObject.Find ("sound_sosdangcuu").transform;
				if(btnSound.sound_pau==false)
				{
					sos_dangcuu.gameObject.GetComponent<AudioSource>().enabled=false;
					sos_dangcuu.gameObject.GetComponent<AudioSource>().Pause();
				}
			}
			// A zone that was loading is fully reset: its flag and timer are cleared, its
			// indicators are hidden, its expression children go back to BIEUCAM only, and its line
			// is folded to the origin.
			Transform loadsctiptobj = other.transform.FindChild ("cuu_loading").transform.FindChild ("time_loading").transform;	
			if(loadsctiptobj.gameObject.GetComponent<loading>().loading_this==true)
			{
				loadsctiptobj.gameObject.GetComponent<loading>().loading_this = false;
				Transform conn = GameObject.Find ("sound_vao cuu dong doi").transform ;
				conn.gameObject.GetComponent<AudioSource>().enabled = false;
				Transform con2 = other.transform.Find ("cuu_loading").transform.FindChild ("time_loading").transform;
				con2.gameObject.GetComponent<loading>().hien_camxuc = null;
				loadsctiptobj.gameObject.GetComponent<loading>().time_life_loading=0;
				vacham_sos=false;
				Transform chamthan = other.transform.FindChild ("cuu_loading").transform;
				chamthan.gameObject.SetActive(false);
				Transform cham = other.transform.FindChild ("cuu_loading").transform.FindChild ("loading_liffe").transform;
				cham.gameObject.transform.localScale =new Vector3(0,1.65f,0);
				Transform cham2 = other.transform.FindChild ("mb_dccuuIM").transform.FindChild ("BIEUCAM_MAIN").transform;
				foreach(Transform t in cham2.transform)
				{
					if(t.name =="BIEUCAM")
					{
						t.gameObject.SetActive (true);
					}else{
						t.gameObject.SetActive (false);
					}
				}
				Transform chamthansos = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_ok").transform;
				chamthansos.gameObject.SetActive(false);
				Transform chamthanxx = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_loading1").transform;
				chamthanxx.gameObject.SetActive(false);
				LineRenderer line = loadsctiptobj.gameObject.GetComponent<LineRenderer>();
				line.SetPosition(0, Vector3.zero);
				line.SetPosition(1, Vector3.zero);
			}
		}
	}
	/// <summary>
	/// Clears the rescue flag and hides the two cuu_mb indicators.
	/// </summary>
	public void aaaa(GameObject other)
	{
		vacham_sos=false;
		Transform chamthanxx = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_loading1").transform;
		chamthanxx.gameObject.SetActive(false);
		Transform chamthansos = GameObject.Find ("cuu_mb").transform.FindChild ("cuu_ok").transform;
		chamthansos.gameObject.SetActive(false);
	}
	/// <summary>
	/// Sets the pickup radius to the upgrade level plus suchut_item, so level 2 with 5 extra gives
	/// 7. At level 0 the collider keeps its radius.
	/// </summary>
	void bankinh()
	{
		if(bien_nangcap_bankinh >= 1)
		{
			Transform obj = GameObject.Find ("bankinh_hutien").transform;
			obj.gameObject.GetComponent<CircleCollider2D>().radius= bien_nangcap_bankinh +suchut_item;
		}
	
	}
	/// <summary>
	/// Public method with the same body as bankinh, so the radius can be set again after either
	/// value changes.
	/// </summary>
	public void bankinh_new()
	{
		if(bien_nangcap_bankinh >= 1)
		{
			Transform obj = GameObject.Find ("bankinh_hutien").transform;
			obj.gameObject.GetComponent<CircleCollider2D>().radius= bien_nangcap_bankinh +suchut_item;
		}
		
	}
	/// <summary>
	/// Plays the danger sound once and sets canhbao_hp, so Update does not call this again.
	/// </summary>
	void nhaccanh_bao()
	{
		canhbao_hp=true;
		Transform con = GameObject.Find ("sound_canhbaonguyhiem").transform;
		if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
		{
			con.gameObject.GetComponent<AudioSource>().volume=1;
			con.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Shows the bars at scale 1.2 and turns on both line renderers. The flag it sets lets Update
	/// hide them again 3 s later.
	/// </summary>
	void hienthi_thanhmau()
	{
		anhien_GiapMau=true;
		 Transform objj = GameObject.Find ("HP_run").transform ;
		objj.transform.localScale = new Vector3(1.2f,1.2f,1);

		Transform objj2 = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
		objj2.gameObject.GetComponent<LineRenderer>().enabled=true;
		Transform objj3 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
		objj3.gameObject.GetComponent<LineRenderer>().enabled=true;

	}
	/// <summary>
	/// Hides the bars by scaling them to zero and turning off their line renderers.
	/// </summary>
	void an_hienthi_thanhmau()
	{
		anhien_GiapMau=false;
		Transform dk = GameObject.Find ("HP_run").transform ;
		dk.transform.localScale =new Vector3(0,0,0);
		Transform obj = GameObject.Find ("HP_run").transform.FindChild ("HP_loading").transform;
		obj.gameObject.GetComponent<LineRenderer>().enabled=false;
		Transform obj1 = GameObject.Find ("HP_run").transform.FindChild ("Giap_loading").transform;
		obj1.gameObject.GetComponent<LineRenderer>().enabled=false;
	}
	/// <summary>
	/// Plays the shield-off sound if it is idle and fades all four shield particle systems out over
	/// 3 s.
	/// </summary>
	void vongtron_giap_out()
	{
		Transform sound_tatkhien = GameObject.Find ("sound_tat khien").transform;
		if(btnSound.sound_pau==false && sound_tatkhien.gameObject.GetComponent<AudioSource>().isPlaying==false)
		{
			sound_tatkhien.gameObject.GetComponent<AudioSource>().volume=1;
			sound_tatkhien.gameObject.GetComponent<AudioSource>().Play();
		}
		StartCoroutine (changeColorPartical(obs[0],3,-1,127.5f/255f));
		StartCoroutine (changeColorPartical(obs[1],3,-1,79f/255f));
		StartCoroutine (changeColorPartical(obs[2],3,-1,255f/255f));
		StartCoroutine (changeColorPartical(obs[3],3,-1,255f/255f));
	}
	/// <summary>
	/// Plays the under-half-health notice sound if it is not already playing.
	/// </summary>
	void tb_mauduoi50()
	{
		Transform con = GameObject.Find ("dialogue_tb mau con duoi 50 phan tram").transform;
		if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
		{
			con.gameObject.GetComponent<AudioSource>().volume=1;
			con.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Plays the bullet-hit notice sound; Update calls it once for each notice.
	/// </summary>
	void tb_trungdan()
	{
		Transform con = GameObject.Find ("dialogue_tb bi trung dan").transform;
		if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
		{
			con.gameObject.GetComponent<AudioSource>().volume=1;
			con.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	/// <summary>
	/// Plays the contact notice sound; Update calls it once for each notice.
	/// </summary>
	void tb_vacham()
	{
		Transform con = GameObject.Find ("dialogue_tb phi thuyen bi va cham").transform;
		if(btnSound.sound_pau==false && con.gameObject.GetComponent<AudioSource>().isPlaying==false)
		{
			con.gameObject.GetComponent<AudioSource>().volume=1;
			con.gameObject.GetComponent<AudioSource>().Play();
		}
	}

}
