/*
 * Runs the upgrade buttons of a shop screen. Each button object carries this script, and its
 * GameObject name chooses which upgrade it sells. Awake prices the next level from the static
 * level counters in script_char and dims the background particles. OnMouseDown spends
 * socre_timdiem.score when the button has levels left and enough score, then raises the matching
 * script_char counter and the price, refreshes the score displays, lights the next level marker
 * and flashes the background, with tra_mau_nen scheduled to dim it again. When a button's
 * remaining count reaches 1, its collider is turned off and a max sound is requested from
 * controll_nangcap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Awake and OnMouseDown compare the object name against exact strings. An object whose name
/// matches none of the eight strings keeps dk_update from its serialized value, and clicking it
/// does nothing.
/// </summary>
public class click_nangcap : MonoBehaviour {

	/// <summary>
	/// Price of the next level, in the same units as socre_timdiem.score. Awake overwrites it for
	/// the eight known names, and each purchase raises it by the same step that the Awake formula
	/// adds per level, so a reload gives the same price that was reached in play.
	/// </summary>
	public int dk_update;
	/// <summary>
	/// Remaining level count for this button. No code here gives it a starting value. A purchase
	/// needs it above 1 and lowers it by one, so a start of N allows N-1 purchases. The new value
	/// is also the name of the marker child that gets lit, and reaching 1 retires the button.
	/// </summary>
	public int solan;

	/// <summary>
	/// Shared by every instance, it counts purchases made through all the buttons. This class never
	/// resets it. It decides whether a button reaching its limit requests sound_maxOne or
	/// sound_MaxAll.
	/// </summary>
	public static int tong_solan;

	// Use this for initialization
	void Awake () {

		// Each branch computes base + purchases * step. The HP, shield and super bomb counters
		// advance by 50, 4 and 10 per purchase, so they are divided back into purchase counts
		// first. Integer division drops any remainder when a counter is not a multiple.
		if(name == "click_nangcap_HP_char"){

			// Example: with bien_nangcap_HP at 100 the price is 400 + 2*250 = 900. After one
			// purchase the counter is 150 and OnMouseDown has already added 250, giving 1150,
			// which this formula also yields for 150.
			dk_update = 400 + (script_char.bien_nangcap_HP/50)*250;

		}

		// The main gun counter advances by 1 per purchase, so it multiplies directly: a counter of
		// 2 gives 600 + 700 = 1300, and OnMouseDown's step of 350 matches the multiplier.
		if(name == "click_nangcap_dan")
		{
			dk_update = 600 + (script_char.bien_nangcap_danchinh)*350;
		}

		if(name == "click_nangcap_dancanh"){
			
			dk_update = 500 + (script_char.bien_nangcap_dancanh)*250;
		}

		if (name == "click_nangcap_khien_nangluong")
		{

			// Example: bien_nangcap_khien of 8 gives 500 + 2*300 = 1100. A purchase adds 4 to the
			// counter and 300 to the price, and 12 then gives 1400 here as well.
			dk_update = 500 + (script_char.bien_nangcap_khien/4)*300;

		}

		if(name == "click_nangcap_laze")
		{
			
			dk_update = 700 + (script_char.bien_nangcap_laze)*250;
		}

		if(name == "click_nangcap_tenlua")
		{
			
			dk_update = 1000 + (script_char.bien_nangcap_tenlua)*350;
		}

		if(name == "click_nangcap_suchut_item")
		{
			
			// The magnet price is derived from bien_nangcap_bankinh, the counter the suchut branch
			// of OnMouseDown raises, and not from suchut_item.
			dk_update = 300 + (script_char.bien_nangcap_bankinh)*150;
		}

		if(name == "click_nangcap_sieu_bom")
		{

			// A bien_nangcap_sieubom of 25 truncates to 2 purchases, giving 1500 + 1000 = 2500,
			// the same as a counter of 20.
			dk_update = 1500 + (script_char.bien_nangcap_sieubom/10)*500;
		}

		// These set the dim resting colours of the background. tra_mau_nen restores exactly these values
		// after a purchase flash, so the two sets must be kept identical.
		Transform zone_color_bacgr = GameObject.Find("BlueHexagonZone2").transform;
		// BlueHexagonZone2 must exist and be active, because GameObject.Find returns null
		// otherwise and the .transform on the previous line throws, ending Awake after the price
		// has already been set.
		zone_color_bacgr.GetComponent<ParticleSystem>().startColor = new Color32(150, 150, 150, 150);
		// Only direct children are visited, matched by exact name. Any other child keeps whatever
		// colour it had.
		foreach(Transform zone_color_bg in zone_color_bacgr.transform)
		{
			if(zone_color_bg.name == "Hexagon")
			{
				zone_color_bg.GetComponent<ParticleSystem>().startColor = new Color32(100, 100, 100, 12);
			}

			if(zone_color_bg.name == "Pole")
			{
				zone_color_bg.GetComponent<ParticleSystem>().startColor = new Color32(24, 33, 100, 40);
			}

			if(zone_color_bg.name == "Stars")
			{
				zone_color_bg.GetComponent<ParticleSystem>().startColor = new Color32(100, 100, 100, 100);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Unity calls this when the button's collider is clicked, which is why disabling the
	/// Collider2D stops further purchases. The name tests form an if/else-if chain, so at most one
	/// branch runs per click. Every branch has two separate parts: the guarded purchase, and the
	/// limit check that runs on every click, including clicks that buy nothing.
	/// </summary>
	void OnMouseDown(){

		if(name == "click_nangcap_HP_char")
		{
			// Both conditions must hold. Keeping solan above 1 reserves the last count as the
			// finished state, and the score test keeps the balance from going below zero. Example:
			// solan 3, score 1000 and price 900 buys; a later click with score 100 skips to the
			// limit check.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				// The click sound plays only when sound is not paused and the source is not
				// already playing, so quick repeated clicks do not restart it.
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						// The volume is forced back to full before every play, overriding any
						// earlier change to this AudioSource.
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				// The decrement must come before the marker lookup below, which searches for the
				// child named by the new solan value.
				solan--;
				// This is raised before the limit check further down reads it, so the purchase
				// that brings the shared count to 40 already takes the sound_MaxAll path.
				tong_solan++;
				
				// Each upgrade writes its own fixed slot of controll_game.da_nangcap: 1 for HP, 2 for the
				// main gun, 3 for the side guns, 4 for the shield, 5 for the laser, 6 for
				// missiles, 7 for the magnet and 8 for the super bomb.
				controll_game.da_nangcap[1] = 1;
				
				// Spending touches three places that must stay in step. The static balance drops
				// here. score_main222 gets the negative price through addScore and then has
				// changeSprite called. In scene main1 the score_main display gets the same two
				// calls.
				socre_timdiem.score -= dk_update;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				// Outside scene main1 the score_main display is left alone and the ship bonus
				// below is skipped.
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();

					// The ship object may be absent, so it is checked before use. Its hp_ould gets
					// the same 50 that HP_char receives further down.
					if(GameObject.Find("control") != null)
					{
						GameObject ship = GameObject.Find("control");
						ship.gameObject.GetComponent<script_char>().hp_ould += 50;

					}
				}

				// This step of 250 must equal the multiplier in Awake's HP formula, or the price
				// after a reload would differ from the price reached in play. The log shows the
				// new price.
				dk_update += 250;
				Debug.Log(dk_update);
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				// The label's score_hienthi is set to the price just paid, and the 250 difference
				// is then passed to addScore.
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 250;
				sc.gameObject.GetComponent<score_dknang>().addScore(250);

				// The HP counter moves in steps of 50 to match Awake's division by 50.
				script_char.bien_nangcap_HP += 50;
				script_char.HP_char +=50;

				// Markers sit under nangcap_main/HP in children named by number. Every child of
				// the one named after the new solan is activated and its Animator is told to play
				// state aaa, so each of them needs an Animator. Example: solan going from 4 to 3
				// lights child "3".
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("HP").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}

					// This flashes the background to bright colours. tra_mau_nen reverts it 0.2 s later.
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}

						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}

						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					// This call is looked up by its name string, so renaming tra_mau_nen breaks the flash
					// reset without any compile error.
					Invoke("tra_mau_nen",0.2f);
			}

			// This check is outside the purchase block, so it also runs when nothing was bought.
			// Example: with tong_solan at 39 before a purchase it becomes 40, and if this button
			// has just reached solan 1 it requests sound_MaxAll rather than sound_maxOne.
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					// Turning off the collider stops OnMouseDown for this button, so no later
					// click reaches either part of this branch, and this class never turns it back
					// on.
					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
		}

		else if(name == "click_nangcap_dan")
		{
			// Same flow as HP but with no ship change. The main gun writes its level counter
			// before updating the displays.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				solan--;
				tong_solan++;
				
				// Slot k receives the value k, so repeat purchases of the same upgrade write the
				// same value again.
				controll_game.da_nangcap[2] = 2;
				
				socre_timdiem.score -= dk_update;
				// Raised by 1 to match the plain multiplier in Awake's main gun formula.
				script_char.bien_nangcap_danchinh += 1;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();
				}
				
				// The step of 350 matches Awake's main gun multiplier: a price of 1300 becomes
				// 1650.
				dk_update += 350;
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 350;
				sc.gameObject.GetComponent<score_dknang>().addScore(350);

				// Markers for this upgrade are under nangcap_main/Dan and follow the same
				// numbering by solan.
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("Dan").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}
				
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}
						
						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}
						
						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					Invoke("tra_mau_nen",0.2f);
			}
			
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			}

		else if(name == "click_nangcap_tenlua")
		{
			// Missiles follow the main gun flow with slot 6, counter bien_nangcap_tenlua and step
			// 350. Starting from a counter of 0 the prices run 1000, 1350, 1700.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				solan--;
				tong_solan++;
				
				controll_game.da_nangcap[6] = 6;
				
				socre_timdiem.score -= dk_update;
				script_char.bien_nangcap_tenlua += 1;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();
				}
				
				dk_update += 350;
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 350;
				sc.gameObject.GetComponent<score_dknang>().addScore(350);

				// Markers for missiles are under nangcap_main/tenlua.
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("tenlua").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}
				
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}
						
						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}
						
						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					Invoke("tra_mau_nen",0.2f);
			}
			
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}

		}

		
		else if(name == "click_nangcap_dancanh")
		{
			// Side guns use slot 3, counter bien_nangcap_dancanh and step 250, so a counter of 1
			// costs 750 and the next level costs 1000.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				solan--;
				tong_solan++;
				
				controll_game.da_nangcap[3] = 3;
				
				socre_timdiem.score -= dk_update;
				script_char.bien_nangcap_dancanh += 1;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();
				}
				
				dk_update += 250;
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 250;
				sc.gameObject.GetComponent<score_dknang>().addScore(250);

				// Markers for side guns are under nangcap_main/dancanh.
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("dancanh").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}
				
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}
						
						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}
						
						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					Invoke("tra_mau_nen",0.2f);
			}
			
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			}

		else if(name == "click_nangcap_laze")
		{
			// Laser uses slot 5, counter bien_nangcap_laze and step 250: a counter of 1 costs 950,
			// then 1200.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				solan--;
				tong_solan++;
				
				controll_game.da_nangcap[5] = 5;
				
				socre_timdiem.score -= dk_update;
				script_char.bien_nangcap_laze += 1;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();
				}
				
				dk_update += 250;
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 250;
				sc.gameObject.GetComponent<score_dknang>().addScore(250);

				// Markers for the laser are under nangcap_main/laze.
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("laze").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}
				
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}
						
						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}
						
						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					Invoke("tra_mau_nen",0.2f);
			}
			
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}	}

		else if(name == "click_nangcap_suchut_item")
		{
			// Magnet uses slot 7 and the smallest step, 150: a counter of 2 costs 600, then 750.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				solan--;
				tong_solan++;
				
				controll_game.da_nangcap[7] = 7;
				
				socre_timdiem.score -= dk_update;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();
				}
				
				dk_update += 150;
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 150;
				sc.gameObject.GetComponent<score_dknang>().addScore(150);

				// suchut_item is set to the fixed value 5 on every purchase rather than increased.
				// Only bien_nangcap_bankinh accumulates, and that is the counter Awake prices
				// from.
				script_char.suchut_item = 5;
				script_char.bien_nangcap_bankinh += 1;

				// Markers for the magnet are under nangcap_main/suchut.
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("suchut").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}
				
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}
						
						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}
						
						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					Invoke("tra_mau_nen",0.2f);
			}
			
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}		}

		else if(name == "click_nangcap_khien_nangluong")
		{
			// Shield uses slot 4 and a price step of 300, while its level counter moves by 4 per
			// purchase.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				solan--;
				tong_solan++;
				
				controll_game.da_nangcap[4] = 4;
				
				socre_timdiem.score -= dk_update;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();
				}
				
				dk_update += 300;
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 300;
				sc.gameObject.GetComponent<score_dknang>().addScore(300);

				// Adding 4 keeps Awake's division by 4 in step with the 300 added to the price: a
				// counter of 8 and price 1100 become 12 and 1400.
				script_char.bien_nangcap_khien += 4;

				// Markers for the shield are under nangcap_main/khien.
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("khien").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}
				
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}
						
						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}
						
						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					Invoke("tra_mau_nen",0.2f);
			}
			
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
		}

		else if(name == "click_nangcap_sieu_bom")
		{
			// Super bomb uses slot 8 and the largest step, 500, with its counter moving by 10.
			if(solan>1 && socre_timdiem.score >= dk_update)
			{
				Transform sound_cm = GameObject.Find("sound_click_button").transform;
				if(btnSound.sound_pau == false)
				{
					if(!sound_cm.gameObject.GetComponent<AudioSource>().isPlaying)
					{
						sound_cm.GetComponent<AudioSource>().volume = 1f;
						sound_cm.gameObject.GetComponent<AudioSource>().Play();
					}
				}

				solan--;
				tong_solan++;
				
				controll_game.da_nangcap[8] = 8;
				
				socre_timdiem.score -= dk_update;
				Transform score_truthantai = GameObject.Find("score_main222").transform;
				score_truthantai.gameObject.GetComponent<score_mainNang>().addScore(-dk_update);
				
				score_truthantai.gameObject.GetComponent<score_mainNang>().changeSprite();
				
				Scene scene = SceneManager.GetActiveScene();
				if(scene.name == "main1")
				{
					Transform scoremain1 = GameObject.Find("score_main").transform;
					scoremain1.gameObject.GetComponent<socre_timdiem>().addScore(-dk_update);
					scoremain1.gameObject.GetComponent<socre_timdiem>().changeSprite();
				}
				
				dk_update += 500;
				
				Transform sc = transform.FindChild("gia_nc").transform.FindChild("score_nc").transform;
				sc.gameObject.GetComponent<score_dknang>().score_hienthi = dk_update - 500;
				sc.gameObject.GetComponent<score_dknang>().addScore(500);

				// Adding 10 matches Awake's division by 10: a counter of 20 with price 2500
				// becomes 30 with price 3000.
				script_char.bien_nangcap_sieubom += 10;

				// Markers for the super bomb are under nangcap_main/sieubom.
				Transform hpvs = GameObject.Find("nangcap_main").transform.FindChild("sieubom").transform;
				foreach(Transform hp in hpvs.transform)
				{
					if(hp.name == solan.ToString())
					{
						foreach(Transform h in hp.transform)
						{
							h.gameObject.SetActive(true);
							h.gameObject.GetComponent<Animator>().Play("aaa");
						}
					}
				}
				
					Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
					zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
					foreach(Transform zone_color_b in zone_color_bac.transform)
					{
						if(zone_color_b.name == "Hexagon")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 61);
						}
						
						if(zone_color_b.name == "Pole")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(122, 167, 255, 80);
						}
						
						if(zone_color_b.name == "Stars")
						{
							zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(255, 255, 255, 255);
						}
					}
					Invoke("tra_mau_nen",0.2f);
			}
			
			if(tong_solan < 40)
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_maxOne();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
			else
			{
				if(solan == 1)
				{
					Transform updateNc_max = GameObject.Find("controll_nc").transform;
					updateNc_max.gameObject.GetComponent<controll_nangcap>().sound_MaxAll();

					gameObject.GetComponent<Collider2D>().enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Within this class it is reached only through the delayed Invoke after a purchase.
	/// BlueHexagonZone2 must still be active when it fires, or Find returns null and the next line
	/// throws.
	/// </summary>
	void tra_mau_nen(){

				Transform zone_color_bac = GameObject.Find("BlueHexagonZone2").transform;
				// These are the same dim values Awake sets, so after the flash the background
				// returns to its starting look.
				zone_color_bac.GetComponent<ParticleSystem>().startColor = new Color32(150, 150, 150, 150);
				foreach(Transform zone_color_b in zone_color_bac.transform)
				{
					if(zone_color_b.name == "Hexagon")
					{
						zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(100, 100, 100, 12);
					}
					
					if(zone_color_b.name == "Pole")
					{
						zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(24, 33, 100, 40);
					}
					
					if(zone_color_b.name == "Stars")
					{
						zone_color_b.GetComponent<ParticleSystem>().startColor = new Color32(100, 100, 100, 100);
					}
	}
}
}
