using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Turret that spins 5 degrees every frame, fires a bullet pair every timeShot seconds and explodes
/// once reduceHP brings HP_Phao to 0.
/// </summary>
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
	public static bool kt_ban;
	public float HP_Phao;
	public GameObject khoi ;
	public GameObject  no_bum ;
	public float hp_bandau;
	public int numRocket;
	// Use this for initialization
	void Start () {
		// Keeps the starting HP so reduceHP can express the current HP as a percentage.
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
		// The turn is per frame, not per second, so the spin speed depends on the frame rate.
		transform.Rotate( new Vector3( 0, 0, 5));
		if(timeRun>=timeShot){
			timeRun =0;
			createCirle(5);
		}
	}
	 public void createCirle(float r){
		// No bullets are spawned while click_main.check_stop is true.
		if( click_main.check_stop == false ){
			// The radius is always 10 here, whatever the caller passes.
			r = 10f;
			// a takes only 0 and 180, giving two bullets on opposite sides. With r = 10 and the
			// turret at (2, 3), the points are (12, 3) and (-8, 3).
			for (float a = 0f; a < 360f; a += 180f){
				// The points use world angles, not the turret's rotation, so the pair always lies
				// on the horizontal line through the turret.
				float X = r * Mathf.Cos(a * Mathf.Deg2Rad) +transform.position.x;
				float Y = r * Mathf.Sin(a * Mathf.Deg2Rad)  +transform.position.y;
				GameObject g1= Instantiate(danPref, transform.position, Quaternion.Euler( new Vector3(0, 0, a+90))) as GameObject;
				// The bullet draws one order above the turret in the same sorting layer.
				g1.gameObject.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
				g1.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
				g1.GetComponent<dan>().setVel(  new Vector3( X , Y, 0 ));
			}
		}
	}
	 void  shot1(){
		GameObject g1= Instantiate(danPref, transform.position, Quaternion.identity) as GameObject;
		g1.gameObject.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
		g1.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
		g1.GetComponent<dan>().setVel(  transform.FindChild("po").position*10);
	 }
	 IEnumerator  shot(int num)
    {	
		yield return new WaitForSeconds(0 );
		for(int i=0;i<num;i++){
			// Each of the num bullets waits 0.1 s after the previous one.
			yield return new WaitForSeconds(0.1f  );
			GameObject g1= Instantiate(danPref, transform.position, Quaternion.identity) as GameObject;
			g1.gameObject.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
			g1.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
			g1.GetComponent<dan>().setVel(  transform.FindChild("po").position*10);
		}
    }
	public void reduceHP (float hp){
		// HP is subtracted only while positive, then clamped at 0.
		if(HP_Phao >0 ){
			HP_Phao -=hp;
		}
		if(HP_Phao <0 ){
			HP_Phao=0;
		}
		// The grandparent must have children named load_truphao and load_phao.
		Transform load_truP = transform.parent.parent.FindChild("load_truphao").transform;
		Transform load_p = transform.parent.parent.FindChild("load_phao").transform;
		// The percentage is truncated to an int. With 0.5 HP left of 100 it reads 0, so the bars
		// swap even though the turret survives.
		if((int)(HP_Phao/hp_bandau*100) >0){
			load_p.gameObject.GetComponent<loading_truphao>().time_hp_loading =(int) (HP_Phao/hp_bandau*100);
			load_p.gameObject.GetComponent<loading_truphao>().run_HPTruP();
		}
		if((int)(HP_Phao/hp_bandau*100) <=0){
			load_p.gameObject.SetActive(false);
			load_truP.gameObject.SetActive(true);
		}
		if(HP_Phao <= 0){
			//-- sound ----
			Transform g_s  =GameObject.Find("sound_small enemies explosion").transform;
			// Plays only when sound is not paused and the clip is not already playing, so deaths
			// close together don't restart it.
			if( btnSound.sound_pau ==false && g_s.gameObject.GetComponent<AudioSource>().isPlaying == false  ) {
				g_s.GetComponent<AudioSource>().volume =1;
				g_s.gameObject.GetComponent<AudioSource>().Play();
			}
			// Disabling the collider and this component stops further hits, spinning and firing.
			gameObject.GetComponent<Collider2D>().enabled=false;
			gameObject.GetComponent<dan_ngang>().enabled=false;
			gameObject.GetComponent<SpriteRenderer>().color= Color.black;
			GameObject k = Instantiate(khoi, transform.position, Quaternion.identity) as GameObject;
			k.transform.parent =  transform;
			GameObject g = Instantiate(no_bum, transform.position, Quaternion.identity) as GameObject;
			foreach(Transform l in g.transform){
				// Every explosion child except ExploLight needs a layer_no and takes the turret's
				// sorting layer and order.
				if(l.name !="ExploLight" ){
					l.gameObject.GetComponent<layer_no>().namelayer = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
					l.gameObject.GetComponent<layer_no>().Orderlaer = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				}
			}
			g.transform.parent = transform;
			// The grandparent's collider is switched on only after this turret dies.
			transform.parent.parent.gameObject.GetComponent<Collider2D>().enabled= true;
		}
	}
	public void OnTriggerEnter2D(Collider2D other) {
		// A hit only shows the bar, reports the position and destroys the bullet. HP is changed
		// through reduceHP, not here.
		if(other.tag=="dan"){
			Transform load_p = transform.parent.parent.FindChild("load_phao").transform;
			load_p.gameObject.SetActive(true);
			Transform game_controll = GameObject.Find("game_controll").transform;
			game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			Object.Destroy(other.gameObject);
		}
    }
}
