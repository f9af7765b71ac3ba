/*
 * Runs a turret that turns toward a target object and fires bullets at it on a timer, only while
 * visible. It also keeps HP with a health bar and wreck effects. Start picks "char_main" as the
 * target when the player is alive, and Update drives Move while the game is not stopped. Move aims
 * the turret and starts the shot coroutine, whose bullet type, speed and spawn points are chosen
 * from this object's name. When the target is gone, checkEnemyExist refills dich from listTarget.
 * reduceHP and OnTriggerEnter2D handle damage and incoming bullets through the parent's
 * "load_phao" and "load_truphao" children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Guns : MonoBehaviour {
	public GameObject danPref;
	public List<GameObject> listTarget;
	public bool shooting;
	public float timeShot;
	public static bool kt=false;
	public float speed;
	public GameObject dich;
	float timeRun;
	public Camera current_Camera;
	
	Vector2 _direction;
	public Vector2 _mousePosition;
	public Transform _transform;
	public float _angle;
	public bool check_manhinh;
	
	public static bool kt_ban=false;
	public float gocdan;
	
	public float HP_Phao;
	public GameObject khoi;
	public GameObject no_bum;
	
	
	public int numRocket;
	
    public float hp_bandau;
	void Start()
	{
        hp_bandau = HP_Phao;
        // All setup except hp_bandau is skipped if the player is already dead, which leaves dich
        // null and kt_ban unchanged.
        if (!script_char.youaredie)
        {
            dich = GameObject.Find("char_main").gameObject;
            // The first shot comes after 2 seconds; shot later raises timeShot to 5.
            timeShot = 2;
            _transform = transform;
            if (!current_Camera)
            {
                current_Camera = Camera.main;
            }
			kt_ban = true;
        }
	}
	public void OnBecameVisible() 
	{
		// check_manhinh gates bullet spawning in shot, so a turret that no renderer can see keeps
		// aiming but fires nothing.
		check_manhinh = true;
		
	}
	public void OnBecameInvisible() 
	{
		check_manhinh = false;
	}
	
	void Update () 
	{
        if (!click_main.check_stop)
        {
            if (!script_char.youaredie)
            {
                timeRun += Time.deltaTime;
                if (dich == null)
                {
                }
                // kt_ban is static and shared by all Guns instances, so any instance's Start
                // enables Move for every one of them.
                if (kt_ban)
                {
                    Move();
                }
            }
        }
	}

	public void Move()
	{

		if (!click_main.check_stop ) {
			if (!script_char.youaredie)
			{
				// With no parent or an empty listTarget the turret neither aims, fires nor looks
				// for a new target.
				if(this.transform.parent!=null && listTarget.Count>0)
				{
					if (dich != null) 
					{
						if(transform.parent.name!="u_laze_1(Clone)" && _transform !=null)
						{
							_mousePosition = dich.transform.position;
							_direction = (_mousePosition - (Vector2)_transform.position).normalized;
							// Aims the sprite's local up axis at the target. With the target
							// straight to the right, _angle is 0, the goal rotation is 270
							// degrees, and local up then points along +x. Slerp with
							// Time.deltaTime*5 only moves part of the way each frame, so the turn
							// is gradual.
							_angle = Mathf.Atan2(_direction.y, _direction.x)*Mathf.Rad2Deg;
							Quaternion _rotation = Quaternion.AngleAxis(_angle + 270, Vector3.forward);
							_transform.rotation = Quaternion.Slerp (transform.rotation, _rotation, Time.deltaTime * 5f);
							
						}
						// Turrets under "u_laze_1(Clone)" do not track; they hold the fixed angle
						// gocdan.
						if(transform.parent.name=="u_laze_1(Clone)" && _transform !=null)
						{
							_transform.rotation = Quaternion.Euler(0, 0, gocdan);
						}
						
						if(timeRun >= timeShot && _transform !=null)
						{
							timeRun = 0;
							// "trusung_6" fires 5-shot bursts; every other name fires a single
							// shot per interval.
							if(name=="trusung_6")
							{
								StartCoroutine(shot(5));
							}
							if(name!="trusung_6")
							{
								StartCoroutine(shot(1));
							}
						}
					}
					else
					{
							checkEnemyExist ();
					}
						
				}
			}
		}
	}
	
	IEnumerator shot(int soluong_dan)
	{
		if (dich != null && !click_main.check_stop) 
		{
			// From the first shot on, the interval is 5 seconds, longer than the 1-second 5-shot
			// burst, so bursts from one turret do not overlap.
			timeShot = 5;
			// A zero-second wait still suspends the coroutine until the next frame, and the parent
			// and listTarget checks are repeated after it.
			yield return new WaitForSeconds (0f);

			if(transform.parent!=null && listTarget.Count>0)
			{
				for(int i=0;i<soluong_dan;i++)
				{
					// Each shot in a burst waits 0.2 seconds first, so a 5-shot burst lasts 1
					// second. If the target dies during the burst, the rest of it is not fired.
					yield return new WaitForSeconds (0.2f);
					if(check_manhinh && dich != null)
					{   
                        if (name == "u_laze")
                        {
                            GameObject obj = Instantiate(danPref, transform.GetChild(0).position, Quaternion.identity) as GameObject;
                            // These bullets take speed from this component, face gocdan, and call
                            // setVel with no target point.
                            obj.GetComponent<dan>().speed = speed;

                            obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, gocdan));
                            obj.GetComponent<dan>().setVel();
							// The flame particles draw one order below the turret on the same
							// layer.
							obj.transform.FindChild("GreenFlamethrower_Goc").transform.FindChild("MainFlame").transform.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder - 1;
							obj.transform.FindChild("GreenFlamethrower_Goc").transform.FindChild("MainFlame").transform.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
                        }
						if (name == "trusung_6" || name=="tru_phao") {
							GameObject obj = Instantiate(danPref, transform.GetChild(0).position, Quaternion.identity) as GameObject;
							// Each bullet gets a fixed speed of 9 and is aimed at the target's
							// position at the moment it spawns, not where the target later moves.
							obj.GetComponent<dan> ().speed = 9;
							
							obj.GetComponent<dan> ().setVel (dich.transform.position);
							
							obj.GetComponent<SpriteRenderer> ().sortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder-1;
							obj.GetComponent<SpriteRenderer> ().sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
						}
						
						// Names not listed in any branch spawn nothing, even though the burst and
						// its timing still run.
						if (name == "trusung_1" || name=="tru_phao1" || name=="tru_phao3" || name== "trusung_0" || name== "trusung_0 (1)" || name== "trusung_0 (2)" || name== "trusung_0 (3)") {
							GameObject obj = Instantiate(danPref, transform.GetChild(0).position, Quaternion.identity) as GameObject;
							obj.GetComponent<dan> ().speed = 15;
							
							obj.GetComponent<dan> ().setVel (dich.transform.position);
							
							obj.GetComponent<SpriteRenderer> ().sortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder-1;
							obj.GetComponent<SpriteRenderer> ().sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
						}
						// This name fires twin bullets from the "aaa" and "aaa1" children.
						if (name == "trusung_2") {
							// No speed is set on these two bullets, so they keep whatever speed
							// the prefab has.
							GameObject obj = Instantiate(danPref, transform.Find("aaa").position, Quaternion.identity) as GameObject;
							obj.GetComponent<dan> ().setVel (dich.transform.position);
							
							GameObject obj1 = Instantiate(danPref, transform.Find("aaa1").position, Quaternion.identity) as GameObject;
							obj1.GetComponent<dan> ().setVel (dich.transform.position);
							
							obj.GetComponent<SpriteRenderer> ().sortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder-1;
							obj.GetComponent<SpriteRenderer> ().sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
							obj1.GetComponent<SpriteRenderer> ().sortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder-1;
							obj1.GetComponent<SpriteRenderer> ().sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
						}


					}


				}
			}
		}
	}
	
	
	void checkEnemyExist ()
	{
		// Walking backward lets RemoveAt drop destroyed entries without skipping the element that
		// shifts into the freed index.
		for(int i =listTarget.Count-1; i>=0;--i)
		{
			 if( listTarget[i] == null ){
				 listTarget.RemoveAt(i);
			 }
		}
		if(listTarget.Count>0)
		{
			// The first surviving entry becomes the target. If every entry was null, the list is
			// now empty and Move stops calling this method.
			dich = listTarget[0];

		}
    }
	public void reduceHP(float hp)
	{   
		if(HP_Phao>0)
		{
			HP_Phao -= hp;
		}
		if(HP_Phao<0)
		{
			HP_Phao=0;
		}
        // The bars are looked up under the direct parent, where Danxoay looks one level higher.
        Transform truphao1 = transform.parent.FindChild("load_truphao").transform;
        Transform load1 = transform.parent.FindChild("load_phao").transform;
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
		
		// Disabling this component stops aiming and firing. The parent's collider is enabled
		// unconditionally once the turret is wrecked.
		if(HP_Phao<=0)
		{
			Transform soundenemies=GameObject.Find("sound_small enemies explosion").transform;
			if(!btnSound.sound_pau &&!soundenemies.gameObject.GetComponent<AudioSource>().isPlaying)
			{
				soundenemies.GetComponent<AudioSource>().volume=1f;
				soundenemies.gameObject.GetComponent<AudioSource>().Play();
			}
			gameObject.GetComponent<Collider2D> ().enabled = false;
			gameObject.GetComponent<Guns> ().enabled = false;
			gameObject.GetComponent<SpriteRenderer>().color=  Color.black;
			
			
			GameObject obj_khoi=Instantiate (khoi, transform.position, Quaternion.identity) as GameObject;
			obj_khoi.transform.parent = transform;
			
			GameObject obj_no = Instantiate (no_bum, transform.position, Quaternion.identity) as GameObject;
			foreach (Transform child in obj_no.transform) 
			{
				if(child.name != "ExploLight")
				{
					child.gameObject.GetComponent<layer_no>().namelayer=gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
					child.gameObject.GetComponent<layer_no>().Orderlaer=gameObject.GetComponent<SpriteRenderer>().sortingOrder;
				}
				
				
			}
			obj_no.transform.parent= transform;
			transform.parent.gameObject.GetComponent<Collider2D>().enabled = true;
		}
		
	}
	public void OnTriggerEnter2D(Collider2D other) 
	{
		if (other.tag == "dan") 
		{

			Transform nhacham = transform.parent.FindChild ("load_phao").transform;
			nhacham.gameObject.SetActive (true);
			Transform controll= GameObject.Find("game_controll").transform;
			controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			Destroy (other.gameObject);
		}
		// A "box_chandan" object is destroyed and the parent's collider enabled only when the
		// grandparent is "boss_phu1(Clone)".
		if(other.tag =="box_chandan" && transform.parent.parent.name== "boss_phu1(Clone)")
		{
			Destroy(other.gameObject);
			transform.parent.gameObject.GetComponent<Collider2D>().enabled = true;
		}
       
    }
	
}
