/*
 * Drives a spinning turret that fires pairs of bullets on a timer and takes damage until it is
 * wrecked. Update adds frame time to timeRun and calls Move, which rotates the object and, once
 * timeRun reaches timeShot, resets the timer and spawns bullets through createCirle. reduceHP
 * lowers HP_Phao and updates the health bars found under the grandparent. When HP_Phao reaches
 * zero, it plays an explosion sound, disables this script and its collider, darkens the sprite and
 * attaches smoke and explosion effects. OnTriggerEnter2D reacts to objects tagged "dan" by showing
 * the health bar, reporting the hit to controll_game and destroying the bullet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class dan_ngang : MonoBehaviour {
	public GameObject danPref;
	public List<GameObject> listTarget;
	public bool shooting;
	public float timeShot;
	public static bool kt;
	public float speed ;
	float timeRun =0;
	public Camera current_Camera;
	Vector2 _direction;
	public Vector2 _mousePosition;
	public Transform _transform;
	public float _angle;
	bool check_tru_mau ;
	/// <summary>
	/// Static, so one value is shared by every instance; each Start sets it to true.
	/// </summary>
	public static bool kt_ban;
	public float HP_Phao;
	public GameObject khoi ;
	public GameObject  no_bum ;
	/// <summary>
	/// Start copies HP_Phao here so reduceHP can express the remaining health as a percentage of
	/// the starting value.
	/// </summary>
	public float hp_bandau;
	public int numRocket;
	// Use this for initialization
	void Start () {
		hp_bandau = HP_Phao;
		_transform = transform;
		if(!current_Camera){
			current_Camera =Camera.main;
		}
		kt_ban = true;
	}
	// Update is called once per frame
	void Update () {
		timeRun+=Time.deltaTime;
		Move();

	}
	public void Move(){
		// Spins 5 degrees about Z every frame, so the spin speed depends on frame rate; the bullet
		// angles in createCirle use world axes and ignore this rotation.
		transform.Rotate( new Vector3( 0, 0, 5));
		if(timeRun>=timeShot){
			timeRun =0;
			createCirle(5);
		}
	}
	 public void createCirle(float r){
		// Bullets spawn only while click_main.check_stop is false; Move has already reset the
		// timer, so a stopped shot is skipped, not delayed.
		if( click_main.check_stop == false ){
			// The radius argument is always replaced with 10 here.
			r = 10f;
			// alpha takes only 0 and 180, giving two bullets on opposite sides. With r = 10 and the
			// turret at (2, 3), the points are (12, 3) and (-8, 3).
			for (float alpha = 0f; alpha < 360f; alpha += 180f){
				float X = r * Mathf.Cos(alpha * Mathf.Deg2Rad) +transform.position.x;
				float Y = r * Mathf.Sin(alpha * Mathf.Deg2Rad)  +transform.position.y;
				// Each bullet starts at the turret's centre and is rotated alpha + 90 degrees: 90
				// for the first bullet, 270 for the second.
				GameObject obj_dan= Instantiate(danPref, transform.position, Quaternion.Euler( new Vector3(0, 0, alpha+90))) as GameObject;
				// Bullets use the turret's sorting layer, one order higher, so they draw on top of
				// it.
				obj_dan.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				obj_dan.GetComponent<SpriteRenderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				// setVel receives the circle point itself in world coordinates, not an offset from
				// the turret.
				obj_dan.GetComponent<dan>().setVel(  new Vector3( X , Y, 0 ));
			}
		}
	}
	 void  shot1(){
		GameObject obj_dan= Instantiate(danPref, transform.position, Quaternion.identity) as GameObject;
		obj_dan.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
		obj_dan.GetComponent<SpriteRenderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		// Passes the world position of the child "po" scaled by 10; without a "po" child,
		// FindChild returns null and this line throws.
		obj_dan.GetComponent<dan>().setVel(  transform.FindChild("po").position*10);
	 }
	 IEnumerator  shot(int soluong_dan)
    {	
		yield return new WaitForSeconds(0 );
		for(int i=0;i<soluong_dan;i++){
			// Each of the soluong_dan bullets waits 0.1 s after the previous one.
			yield return new WaitForSeconds(0.1f  );
			GameObject obj_dan= Instantiate(danPref, transform.position, Quaternion.identity) as GameObject;
			obj_dan.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
			obj_dan.GetComponent<SpriteRenderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
			obj_dan.GetComponent<dan>().setVel(  transform.FindChild("po").position*10);
		}
    }
	public void reduceHP (float hp){
		// Damage is subtracted only while health is positive, then a negative result is clamped to
		// zero; for example, 30 HP hit for 50 ends at 0.
		if(HP_Phao >0 ){
			HP_Phao -=hp;
		}
		if(HP_Phao <0 ){
			HP_Phao=0;
		}
		// Both bars are looked up by name under the grandparent; if either is missing, FindChild
		// returns null and the .transform access throws.
		Transform load_truP = transform.parent.parent.FindChild("load_truphao").transform;
		Transform load_p = transform.parent.parent.FindChild("load_phao").transform;
		// The percentage is truncated to an int: with hp_bandau 200 and HP_Phao 50 the bar gets
		// 25, but with HP_Phao 1 it becomes 0, and the next branch swaps the bars while health is
		// still above zero.
		if((int)(HP_Phao/hp_bandau*100) >0){
			load_p.gameObject.GetComponent<loading_truphao>().time_hp_loading =(int) (HP_Phao/hp_bandau*100);
			load_p.gameObject.GetComponent<loading_truphao>().run_HPTruP();
		}
		if((int)(HP_Phao/hp_bandau*100) <=0){
			load_p.gameObject.SetActive(false);
			load_truP.gameObject.SetActive(true);
		}
		// Disabling this script below stops Update, so after this point the turret neither spins
		// nor fires.
		if(HP_Phao <= 0){
			//-- sound ----
			Transform soundenemies  =GameObject.Find("sound_small enemies explosion").transform;
			// The sound plays only when sound is not paused and the shared source is not already
			// playing, so overlapping deaths do not restart it.
			if( btnSound.sound_pau ==false && soundenemies.gameObject.GetComponent<AudioSource>().isPlaying == false  ) {
				soundenemies.GetComponent<AudioSource>().volume =1;
				soundenemies.gameObject.GetComponent<AudioSource>().Play();
			}
			gameObject.GetComponent<Collider2D>().enabled=false;
			gameObject.GetComponent<dan_ngang>().enabled=false;
			gameObject.GetComponent<SpriteRenderer>().color= Color.black;
			GameObject obj_khoi = Instantiate(khoi, transform.position, Quaternion.identity) as GameObject;
			// The smoke is parented to the turret so it stays with it.
			obj_khoi.transform.parent =  transform;
			GameObject obj_no = Instantiate(no_bum, transform.position, Quaternion.identity) as GameObject;
			foreach(Transform child in obj_no.transform){
				// Every explosion child except ExploLight gets the turret's sorting layer and
				// order through layer_no, so each of those children must have that component.
				if(child.name !="ExploLight" ){
					child.gameObject.GetComponent<layer_no>().namelayer = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
					child.gameObject.GetComponent<layer_no>().Orderlaer = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				}
			}
			obj_no.transform.parent = transform;
			transform.parent.parent.gameObject.GetComponent<Collider2D>().enabled= true;
		}
	}
	public void OnTriggerEnter2D(Collider2D other) {
		if(other.tag=="dan"){
			Transform load_p = transform.parent.parent.FindChild("load_phao").transform;
			load_p.gameObject.SetActive(true);
			// Needs a scene object named game_controll with a controll_game component; otherwise
			// Find returns null and the access throws.
			Transform game_controll = GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			Object.Destroy(other.gameObject);
		}
    }
}
