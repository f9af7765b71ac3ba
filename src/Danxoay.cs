/*
 * Spins an object and, on a timer, fires rings of eight bullets outward from it. It also tracks HP
 * against a starting value to drive a health bar and wreck effects. Update adds up time and calls
 * Move, which rotates the object and triggers createCirle. reduceHP turns the remaining HP into a
 * whole percentage for the "load_phao" bar. At zero it shuts the object down, spawns smoke and an
 * explosion, and updates boss counters chosen by the grandparent's name.
 */
using UnityEngine;
using System.Collections.Generic;
public class Danxoay : MonoBehaviour {
	public GameObject danPref;
	public GameObject diembay_dan;
	public List<GameObject> listTarget;
	public bool shooting;
	public float timeShot;
	public static bool kt=false;
	public float speed;
	float timeRun;
	public Camera current_Camera;
	
	Vector2 _direction;
	public Vector2 _mousePosition;
	public Transform _transform;
	public float _angle;
	bool check_tru_mau=false;
	
	GameObject cha_dan;
	
	public static bool kt_ban=false;
	public float HP_Phao;
	public GameObject khoi;
	public GameObject no_bum;
    public float hp_bandau;
	
	void Start()
	{
        // hp_bandau is fixed here as the 100% reference for every later percentage, so HP_Phao
        // must already hold its starting value when Start runs.
        hp_bandau = HP_Phao;
        _transform = transform;
		if(!current_Camera)
		{
			current_Camera = Camera.main;
		}
		// The object named "dan_bantron (1)" gets no bullet holder, so its bullets are never
		// parented; every other instance keeps cha_dan as the parent for its rings.
		if (this.name != "dan_bantron (1)") {
			cha_dan = Instantiate (diembay_dan, transform.position, Quaternion.identity) as GameObject;
		}
		kt_ban = true;
	}
	
	void Update () 
	{
		timeRun += Time.deltaTime;
		Move ();
	}
	
	public void Move()
	{
		// Turns 5 degrees about z every frame; this spin is not scaled by Time.deltaTime.
		transform.Rotate( new Vector3(0, 0, 5));
		if(timeRun >= timeShot)
		{
			timeRun = 0;
			createCirle(6f);
		}
	}
	
	public void createCirle(float r)
	{
		float x;
		float y;
		x = 0;
		// alpha takes 0, 45, …, 315, which gives eight bullets per ring. For alpha 90 and r 6, the
		// point passed to setVel is 6 units above the current position, while each bullet spawns
		// at the centre.
		for (float alpha = 0f; alpha < 360; alpha += 45f)
		{
	
			x = r * Mathf.Cos( alpha * Mathf.Deg2Rad ) + transform.position.x;
			y = r * Mathf.Sin( alpha * Mathf.Deg2Rad ) + transform.position.y;
			GameObject obj_dan = Instantiate(danPref, transform.position, Quaternion.Euler(new Vector3(0, 0, alpha+90)))as GameObject;
			
			// One order above this sprite, on the same layer, so the bullets draw over the
			// spinner.
			obj_dan.GetComponent<SpriteRenderer>().sortingOrder =gameObject.GetComponent<SpriteRenderer>().sortingOrder+1;
			
			obj_dan.GetComponent<SpriteRenderer>().sortingLayerName =gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
			obj_dan.GetComponent<dan>().setVel( new Vector3(x, y, 0));
			if (this.name != "dan_bantron (1)") {
				obj_dan.transform.parent = cha_dan.transform;
			}

		}
	}
	
	public void reduceHP(float hp)
	{   
		// Damage applies only while HP is positive, and any drop below zero is clamped to 0.
		if(HP_Phao>0)
		{
			HP_Phao -= hp;
		}
		if(HP_Phao<0)
		{
			HP_Phao=0;
		}
        Transform truphao1 = transform.parent.parent.FindChild("load_truphao").transform;
        Transform load1 = transform.parent.parent.FindChild("load_phao").transform;
        // The percentage is truncated: 30 of 40 gives 75. A small positive remainder such as 0.3
        // of 40 truncates to 0, so the bar swap below can happen while HP_Phao is still above 0.
        if (((int)(HP_Phao / hp_bandau * 100) > 0))
        {
            load1.gameObject.GetComponent<loading_truphao>().time_hp_loading = (int)(HP_Phao / hp_bandau * 100);
            load1.gameObject.GetComponent<loading_truphao>().run_HPTruP();
        }
        if (((int)(HP_Phao / hp_bandau * 100) <= 0))
        {
            load1.gameObject.SetActive(false);
            truphao1.gameObject.SetActive(true);
        }

		if(HP_Phao<=0)
		{
			Transform soundenemies=GameObject.Find("sound_small enemies explosion").transform;
			if(!btnSound.sound_pau &&!soundenemies.gameObject.GetComponent<AudioSource>().isPlaying)
			{
				soundenemies.GetComponent<AudioSource>().volume=1f;
				soundenemies.gameObject.GetComponent<AudioSource>().Play();
			}
			gameObject.GetComponent<Collider2D> ().enabled = false;
			// Disabling this component stops Update, so no further rings are fired after the wreck
			// turns black.
			gameObject.GetComponent<Danxoay> ().enabled = false;
			gameObject.GetComponent<SpriteRenderer>().color=  Color.black;
			
			
			GameObject obj_khoi=Instantiate (khoi, transform.position, Quaternion.identity) as GameObject;
			obj_khoi.transform.parent = transform;
			GameObject obj_no = Instantiate (no_bum, transform.position, Quaternion.identity) as GameObject;
            foreach (Transform child in obj_no.transform)
            {
                if (child.name != "ExploLight")
                {
                    child.gameObject.GetComponent<layer_no>().namelayer = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
                    child.gameObject.GetComponent<layer_no>().Orderlaer = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                }
            }
			obj_no.transform.parent= transform;
			

			if(this.name!="dan_bantron (1)")
			{
				transform.parent.parent.gameObject.GetComponent<Collider2D>().enabled = true;
			}
			
			// Each destroyed gun under this boss lowers the shared static counter. When the
			// counter reaches exactly 0, the boss object found by name gets its collider enabled.
			if(transform.parent.parent.name=="Messerschmitt_Bf_109")
			{
				scipt_boss2.soluong_trusung-=1;
				transform.parent.gameObject.GetComponent<Animator>().enabled=false;
				if(scipt_boss2.soluong_trusung==0)
				{
					Transform boss2=GameObject.Find("aaa_boss2").transform;
					boss2.gameObject.GetComponent<Collider2D>().enabled=true;
				}
			}
			if(transform.parent.parent.name=="MiG_15")
			{
				scipt_boss3.soluong_trusung-=1;
				Debug.Log(scipt_boss3.soluong_trusung);
				transform.parent.gameObject.GetComponent<Animator>().enabled=false;
				if(scipt_boss3.soluong_trusung==0)
				{
					Transform boss3=GameObject.Find("aaa_boss3").transform;
					boss3.gameObject.GetComponent<Collider2D>().enabled=true;
				}
			}
		
		}
	}
	public void OnTriggerEnter2D(Collider2D other) 
	{
		// HP is not changed here. The hit only shows the bar, passes this position to vacham_no_mb
		// and destroys the bullet.
		if (other.tag == "dan") 
		{
			
			
			Transform nhacham = transform.parent.parent.FindChild ("load_phao").transform;
			nhacham.gameObject.SetActive (true);
			Transform controll= GameObject.Find("game_controll").transform;
			controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			Destroy (other.gameObject);
		}
	}
	

}
