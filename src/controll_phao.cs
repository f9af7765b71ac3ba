/*
 * Tracks the hit points of one boss gun or turret and, when they run out, turns it into a smoking,
 * inert wreck while telling its owning boss which mount was lost. Start scales HP once from a
 * static upgrade level. Incoming "dan" projectiles only trigger an explosion effect here; HP
 * itself falls only through calls to reduceHP. On death, reduceHP checks the object's own name and
 * its parent's or grandparent's name to pick the boss script and lolo-style method to call. It
 * also lowers that boss's static remaining-turret count, and when that count reaches zero it turns
 * the boss's own collider on.
 */
using UnityEngine;

public class controll_phao : MonoBehaviour {
	/// <summary>
	/// Starts at the Inspector value, is scaled once in Start, and only decreases afterwards
	/// through reduceHP.
	/// </summary>
	public float HP_Phao;
	/// <summary>
	/// khoi is the smoke prefab spawned at the turret when it dies.
	/// </summary>
	public GameObject khoi ,no_bum;
	public int numRocket;

	// Use this for initialization
	void Start () {
		// Each upgrade level adds a fifth of the base HP, for example a base of 100 at level 2
		// gives 100 + 2*100/5 = 140, and level 0 leaves it unchanged. This runs once, so later
		// upgrade changes do not affect turrets already spawned.
		HP_Phao = HP_Phao +  script_char.bien_nangcap_danchinh*HP_Phao/5; 
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// A hit from a "dan" object plays the explosion through the scene's controll_game at this
	/// turret's position and removes the projectile. No damage is subtracted here.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "dan"){
			Transform game_controll = GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			Destroy(other.gameObject);
		}
	}
	/// <summary>
	/// Subtracts damage, and only when HP reaches zero or below does the teardown run. The name
	/// checks below are separate ifs rather than else-ifs, so every block whose names match will
	/// run.
	/// </summary>
	public void reduceHP(float hp){
		HP_Phao -= hp;
		if(HP_Phao <= 0 ){
			// Turret of the first boss. The parent mount u_sung_1 to u_sung_5 picks lolo through
			// lolo4 on aaa_boss. A mount with any other name skips the notification but still
			// lowers the count.
			if(transform.name == "tru_phao") {
				if(transform.parent.name == "u_sung_1")	{
					Transform boss = GameObject.Find("aaa_boss").transform;
					boss.gameObject.GetComponent<scipt_boss>().lolo();
				}
				if(transform.parent.name == "u_sung_2")	{
					Transform boss = GameObject.Find("aaa_boss").transform;
					boss.gameObject.GetComponent<scipt_boss>().lolo1();
				}
				if(transform.parent.name == "u_sung_3")	{
					Transform boss = GameObject.Find("aaa_boss").transform;
					boss.gameObject.GetComponent<scipt_boss>().lolo2();
				}
				if(transform.parent.name == "u_sung_4")	{
					Transform boss = GameObject.Find("aaa_boss").transform;
					boss.gameObject.GetComponent<scipt_boss>().lolo3();
				}
				if(transform.parent.name == "u_sung_5")	{
					Transform boss = GameObject.Find("aaa_boss").transform;
					boss.gameObject.GetComponent<scipt_boss>().lolo4();
				}
				// The count is static and shared by every turret of this boss. Reaching exactly
				// zero turns on aaa_boss's collider.
				scipt_boss.soluong_trusung --;
				if(scipt_boss.soluong_trusung == 0){
					Transform aaa_boss = GameObject.Find("aaa_boss").transform;
					aaa_boss.gameObject.GetComponent<Collider2D>().enabled = true;
				}
				// Turning off the collider stops further trigger contacts, and turning off
				// Guns_truboss stops its firing behaviour. The black tint marks the wreck.
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Guns_truboss>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				// The smoke is drawn one sorting order above the grandparent's sprite on the same
				// layer, so it shows over the boss body. It is parented to the turret so it moves
				// with it. This needs a SpriteRenderer on the grandparent.
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				// Turns this script off once the teardown is done.
				gameObject.GetComponent<controll_phao>().enabled = false;
			}
			// Same teardown for the boss found as aaa_boss21 with scipt_boss_201. Here the
			// zero-count check comes after the visual teardown, which gives the same result as the
			// first block's order.
			if(transform.name == "tru_phao01") {
				if(transform.parent.name == "u_sung_1")	{
					Transform boss = GameObject.Find("aaa_boss21").transform;
					boss.gameObject.GetComponent<scipt_boss_201>().lolo();
				}
				if(transform.parent.name == "u_sung_2")	{
					Transform boss = GameObject.Find("aaa_boss21").transform;
					boss.gameObject.GetComponent<scipt_boss_201>().lolo1();
				}
				if(transform.parent.name == "u_sung_3")	{
					Transform boss = GameObject.Find("aaa_boss21").transform;
					boss.gameObject.GetComponent<scipt_boss_201>().lolo2();
				}
				if(transform.parent.name == "u_sung_4")	{
					Transform boss = GameObject.Find("aaa_boss21").transform;
					boss.gameObject.GetComponent<scipt_boss_201>().lolo3();
				}
				if(transform.parent.name == "u_sung_5")	{
					Transform boss = GameObject.Find("aaa_boss21").transform;
					boss.gameObject.GetComponent<scipt_boss_201>().lolo4();
				}
				scipt_boss_201.soluong_trusung --;

				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Guns_truboss>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				gameObject.GetComponent<controll_phao>().enabled = false;
				if(scipt_boss_201.soluong_trusung == 0){
					Transform aaa_boss = GameObject.Find("aaa_boss21").transform;
					aaa_boss.gameObject.GetComponent<Collider2D>().enabled = true;
				}
			}
			// Same pattern for aaa_boss22 with scipt_boss_202, over mounts u_sung_1 to u_sung_5.
			if(transform.name == "tru_phao02") {
				if(transform.parent.name == "u_sung_1")	{
					Transform boss = GameObject.Find("aaa_boss22").transform;
					boss.gameObject.GetComponent<scipt_boss_202>().lolo();
				}
				if(transform.parent.name == "u_sung_2")	{
					Transform boss = GameObject.Find("aaa_boss22").transform;
					boss.gameObject.GetComponent<scipt_boss_202>().lolo1();
				}
				if(transform.parent.name == "u_sung_3")	{
					Transform boss = GameObject.Find("aaa_boss22").transform;
					boss.gameObject.GetComponent<scipt_boss_202>().lolo2();
				}
				if(transform.parent.name == "u_sung_4")	{
					Transform boss = GameObject.Find("aaa_boss22").transform;
					boss.gameObject.GetComponent<scipt_boss_202>().lolo3();
				}
				if(transform.parent.name == "u_sung_5")	{
					Transform boss = GameObject.Find("aaa_boss22").transform;
					boss.gameObject.GetComponent<scipt_boss_202>().lolo4();
				}
				scipt_boss_202.soluong_trusung --;
				
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Guns_truboss>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				gameObject.GetComponent<controll_phao>().enabled = false;
				if(scipt_boss_202.soluong_trusung == 0){
					Transform aaa_boss = GameObject.Find("aaa_boss22").transform;
					aaa_boss.gameObject.GetComponent<Collider2D>().enabled = true;
				}
			}

			// Turret of aaa_boss2. The mount order is reversed here: u_sung_4 calls lolo and
			// u_sung_1 calls lolo3. lolo4 belongs to the dan_bantron (1) block below.
			if(transform.name == "tru_phao2") {
				if(transform.parent.name == "u_sung_4")	{
					Transform boss = GameObject.Find("aaa_boss2").transform;
					boss.gameObject.GetComponent<scipt_boss2>().lolo();
				}
				if(transform.parent.name == "u_sung_3")	{
					Transform boss = GameObject.Find("aaa_boss2").transform;
					boss.gameObject.GetComponent<scipt_boss2>().lolo1();
				}
				if(transform.parent.name == "u_sung_2")	{
					Transform boss = GameObject.Find("aaa_boss2").transform;
					boss.gameObject.GetComponent<scipt_boss2>().lolo2();
				}
				if(transform.parent.name == "u_sung_1")	{
					Transform boss = GameObject.Find("aaa_boss2").transform;
					boss.gameObject.GetComponent<scipt_boss2>().lolo3();
				}
				scipt_boss2.soluong_trusung --;

				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Guns_truboss>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				// Smoke goes three sorting orders above the grandparent here instead of one.
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+3;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				gameObject.GetComponent<controll_phao>().enabled = false;
				// When exactly three turrets remain, a second wave is activated: the tru_phao2
				// children of u_sung_1 and u_sung_2, and sung_xoay_boss02 under
				// Messerschmitt_Bf_109. GameObject.Find only returns active objects, so those
				// parents must be active even while the children start inactive.
				if(scipt_boss2.soluong_trusung == 3){
					Transform trusung1 = GameObject.Find("u_sung_1").transform.FindChild("tru_phao2");
					trusung1.gameObject.SetActive(true);
					Transform trusung2 = GameObject.Find("u_sung_2").transform.FindChild("tru_phao2");
					trusung2.gameObject.SetActive(true);
					Transform sung_xoay = GameObject.Find("Messerschmitt_Bf_109").transform.FindChild("sung_xoay_boss02");
					sung_xoay.gameObject.SetActive(true);
				}
				if(scipt_boss2.soluong_trusung == 0){
					Transform aaa_boss = GameObject.Find("aaa_boss2").transform;
					aaa_boss.gameObject.GetComponent<Collider2D>().enabled = true;
				}
			}
			// Rotating gun of aaa_boss2. It calls lolo4 and stops Danxoay instead of Guns_truboss.
			// It hides its first child, so it needs at least one, and freezes the parent's
			// Animator. It does not lower soluong_trusung and only checks whether the count is
			// already zero.
			if(transform.name == "dan_bantron (1)"){
				Transform aaa_boss = GameObject.Find("aaa_boss2").transform;
				aaa_boss.gameObject.GetComponent<scipt_boss2>().lolo4();
				gameObject.GetComponent<Danxoay>().enabled = false;
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				gameObject.GetComponent<controll_phao>().enabled = false;
				Transform child = gameObject.transform.GetChild(0);
				child.gameObject.SetActive(false);
				transform.parent.gameObject.GetComponent<Animator>().enabled = false;

				if(scipt_boss2.soluong_trusung == 0){
					Transform aaa_boss_2 = GameObject.Find("aaa_boss2").transform;
					aaa_boss_2.gameObject.GetComponent<Collider2D>().enabled = true;
				}
			}
			// Turret of aaa_boss3, which has six mounts: u_sung_1 to u_sung_6 map to lolo through
			// lolo5.
			if(transform.name == "tru_phao3") {
				if(transform.parent.name == "u_sung_1")	{
					Transform boss = GameObject.Find("aaa_boss3").transform;
					boss.gameObject.GetComponent<scipt_boss3>().lolo();
				}
				if(transform.parent.name == "u_sung_2")	{
					Transform boss = GameObject.Find("aaa_boss3").transform;
					boss.gameObject.GetComponent<scipt_boss3>().lolo1();
				}
				if(transform.parent.name == "u_sung_3")	{
					Transform boss = GameObject.Find("aaa_boss3").transform;
					boss.gameObject.GetComponent<scipt_boss3>().lolo2();
				}
				if(transform.parent.name == "u_sung_4")	{
					Transform boss = GameObject.Find("aaa_boss3").transform;
					boss.gameObject.GetComponent<scipt_boss3>().lolo3();
				}
				if(transform.parent.name == "u_sung_5")	{
					Transform boss = GameObject.Find("aaa_boss3").transform;
					boss.gameObject.GetComponent<scipt_boss3>().lolo4();
				}
				if(transform.parent.name == "u_sung_6")	{
					Transform boss = GameObject.Find("aaa_boss3").transform;
					boss.gameObject.GetComponent<scipt_boss3>().lolo5();
				}
				scipt_boss3.soluong_trusung --;
				
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Guns_truboss>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+3;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				gameObject.GetComponent<controll_phao>().enabled = false;
				// When exactly five remain, tru_phao3 on mounts u_sung_3 to u_sung_6 and the
				// rotating gun under MiG_15 are activated. Each of these lookups must find its
				// object, or the next line dereferences null.
				if(scipt_boss3.soluong_trusung == 5){
					Transform trusung3 = GameObject.Find("u_sung_3").transform.FindChild("tru_phao3");
					trusung3.gameObject.SetActive(true);
					Transform trusung4 = GameObject.Find("u_sung_4").transform.FindChild("tru_phao3");
					trusung4.gameObject.SetActive(true);
					Transform trusung5 = GameObject.Find("u_sung_5").transform.FindChild("tru_phao3");
					trusung5.gameObject.SetActive(true);
					Transform trusung6 = GameObject.Find("u_sung_6").transform.FindChild("tru_phao3");
					trusung6.gameObject.SetActive(true);
					Transform sung_xoay = GameObject.Find("MiG_15").transform.FindChild("sung_xoay_boss3");
					sung_xoay.gameObject.SetActive(true);
				}
				if(scipt_boss3.soluong_trusung == 0){
					Transform aaa_boss = GameObject.Find("aaa_boss3").transform;
					aaa_boss.gameObject.GetComponent<Collider2D>().enabled = true;
				}
			}

			// Rotating gun of aaa_boss3. It is handled like dan_bantron (1), calling lolo6 and not
			// changing the turret count.
			if(transform.name == "sung_xoay_boss3"){
				Transform aaa_boss = GameObject.Find("aaa_boss3").transform;
				aaa_boss.gameObject.GetComponent<scipt_boss3>().lolo6();
				gameObject.GetComponent<Danxoay>().enabled = false;
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				gameObject.GetComponent<controll_phao>().enabled = false;
				Transform child = gameObject.transform.GetChild(0);
				child.gameObject.SetActive(false);
				transform.parent.gameObject.GetComponent<Animator>().enabled = false;
				
				if(scipt_boss3.soluong_trusung == 0){
					Transform aaa_boss_3 = GameObject.Find("aaa_boss3").transform;
					aaa_boss_3.gameObject.GetComponent<Collider2D>().enabled = true;
				}
			}



			// Turrets of the secondary bosses MB_phu1 and MB_phu2. The bos_phu_LV2 script is
			// reached directly through the grandparent rather than by a global Find, so both
			// copies are notified correctly. No count is kept for them. This check reads
			// transform.parent.parent for every object that dies, so each one needs a grandparent.
			if(transform.parent.parent.name == "MB_phu1" ||transform.parent.parent.name == "MB_phu2" ){
				if(transform.name == "trusung_0 (1)"){
					Transform boss_phu = transform.parent.parent;
					boss_phu.gameObject.GetComponent<bos_phu_LV2>().lolo();
				}
				if(transform.name == "trusung_0 (2)"){
					Transform boss_phu = transform.parent.parent;
					boss_phu.gameObject.GetComponent<bos_phu_LV2>().lolo1();
				}
				if(transform.name == "trusung_0 (3)"){
					Transform boss_phu = transform.parent.parent;
					boss_phu.gameObject.GetComponent<bos_phu_LV2>().lolo2();
				}
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Guns_truboss>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.black;
				GameObject khoi2 = Instantiate(khoi,transform.position,Quaternion.identity) as GameObject;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				khoi2.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = transform.parent.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				khoi2.transform.parent = transform;
				gameObject.GetComponent<controll_phao>().enabled = false;
			}
		}
	}
}
