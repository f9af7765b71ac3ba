/*
 * Drives a boss-mounted turret that tracks a target and fires on a timer while visible, with HP
 * that is scaled once by the player's upgrade level. Start scales HP_Phao, records the scaled
 * value as the 100% reference and picks "char_main" as the target. Update runs Move, which always
 * turns toward the target and starts the name-selected shot coroutine. reduceHP feeds the parent's
 * "load_phao" bar and plays an explosion sound at zero, without disabling the turret.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Guns_truboss : MonoBehaviour {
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
	
	
	public int numRocket;
    public float hp_bandau;
	void Start()
	{
		// HP grows by one fifth for each level in bien_nangcap_danchinh: 100 at level 2 becomes
		// 100 + 2*100/5 = 140. hp_bandau is taken after the scaling, so percentages are measured
		// against 140.
		HP_Phao+= script_char.bien_nangcap_danchinh*HP_Phao/5;
		hp_bandau=HP_Phao;
		
		if (!script_char.youaredie)
		{
			dich = GameObject.Find("char_main").gameObject;
			timeShot = 2;
			_transform = transform;
			if(!current_Camera)
			{
				current_Camera = Camera.main;
			}
			// kt_ban is static and shared by all Guns_truboss instances; any started instance lets
			// every one of them run Move.
			kt_ban = true;
		}
		
	}
	
	public void OnBecameVisible() 
	{
		// Bullets spawn only while check_manhinh is true, that is, while some camera renders this
		// object.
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
				// Aiming, firing and re-targeting all wait until the turret has a parent and
				// listTarget holds at least one entry.
				if(this.transform.parent!=null && listTarget.Count>0)
				{
					if (dich != null) 
					{
						if(_transform !=null)
						{
							_mousePosition = dich.transform.position;
							_direction = (_mousePosition - (Vector2)_transform.position).normalized;
							_angle = Mathf.Atan2(_direction.y, _direction.x)*Mathf.Rad2Deg;
							// The extra 270 degrees points the sprite's local up axis at the
							// target. A target straight below gives _angle -90, so the goal
							// rotation is 180 degrees. Slerp at Time.deltaTime*5 eases toward it
							// over several frames.
							Quaternion _rotation = Quaternion.AngleAxis(_angle + 270, Vector3.forward);
							_transform.rotation = Quaternion.Slerp (transform.rotation, _rotation, Time.deltaTime * 5f);
							
						}
						
						if(timeRun >= timeShot && _transform !=null)
						{
							timeRun = 0;
							// "trusung_6" fires five shots per burst and every other name fires
							// one.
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
			// After the first shot, the interval becomes 3 seconds, still longer than a 5-shot
			// burst of 0.2-second waits.
			timeShot = 3;
			yield return new WaitForSeconds (0f);
			if(transform.parent!=null && listTarget.Count>0)
			{
				for(int i=0;i<soluong_dan;i++)
				{
					// The 0.2-second wait comes before each shot. A target lost or turret hidden
					// during the wait skips that shot only; later shots in the burst are still
					// checked.
					yield return new WaitForSeconds (0.2f);
					if(check_manhinh && dich != null)
					{   
                        if (name == "u_laze")
                        {
                            GameObject obj = Instantiate(danPref, transform.GetChild(0).position, Quaternion.identity) as GameObject;
                            obj.GetComponent<dan>().speed = speed;

                            obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, gocdan));
                            obj.GetComponent<dan>().setVel();
							obj.transform.FindChild("GreenFlamethrower_Goc").transform.FindChild("MainFlame").transform.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder - 1;
							obj.transform.FindChild("GreenFlamethrower_Goc").transform.FindChild("MainFlame").transform.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
                        }
						if (name == "trusung_6" || name=="tru_phao") {
							GameObject obj = Instantiate(danPref, transform.GetChild(0).position, Quaternion.identity) as GameObject;
							// All named types except "trusung_2" take their bullet speed from this
							// component's speed field.
							obj.GetComponent<dan> ().speed = speed;
							
							obj.GetComponent<dan> ().setVel (dich.transform.position);
							
							// Two orders above this sprite, so these bullets draw in front of the
							// turret.
							obj.GetComponent<SpriteRenderer> ().sortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder+2;
							obj.GetComponent<SpriteRenderer> ().sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
						}
						
						if (name == "trusung_1" || name=="tru_phao1" || name=="tru_phao3" || name== "trusung_0" || name== "trusung_0 (1)" || name== "trusung_0 (2)" || name== "trusung_0 (3)" ||
						    name=="tru_phao2" || name== "tru_phao01" || name=="tru_phao02") {
							GameObject obj = Instantiate(danPref, transform.GetChild(0).position, Quaternion.identity) as GameObject;
							obj.GetComponent<dan> ().speed = speed;
							
							obj.GetComponent<dan> ().setVel (dich.transform.position);
							
							obj.GetComponent<SpriteRenderer> ().sortingOrder = gameObject.GetComponent<SpriteRenderer> ().sortingOrder+2;
							obj.GetComponent<SpriteRenderer> ().sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
						}
						if (name == "trusung_2") {
							GameObject obj = Instantiate(danPref, transform.Find("aaa").position, Quaternion.identity) as GameObject;
							obj.GetComponent<dan> ().setVel (dich.transform.position);
							
							GameObject obj1 = Instantiate(danPref, transform.Find("aaa1").position, Quaternion.identity) as GameObject;
							obj1.GetComponent<dan> ().setVel (dich.transform.position);
							
							// The twin "aaa" and "aaa1" bullets draw one order below the turret
							// and keep the prefab's speed.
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
		for(int i =listTarget.Count-1; i>=0;--i)
		{
			 // Removing from the end backward keeps the indices still to be checked valid after
			 // each RemoveAt.
			 if( listTarget[i] == null ){
				 listTarget.RemoveAt(i);
			 }
		}
		if(listTarget.Count>0)
		{
			// The first remaining entry becomes dich; an empty list leaves dich null.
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

        Transform load1 = transform.parent.FindChild("load_phao").transform;

        // The whole-number percentage feeds run_HPPhao_boss: 35 of 140 is 25. A remainder under 1%
        // truncates to 0 and hides the bar.
        if (((int)(HP_Phao / hp_bandau * 100) > 0))
        {
            load1.gameObject.GetComponent<loading_truphao>().time_hp_loading = (int)(HP_Phao / hp_bandau * 100);
            load1.gameObject.GetComponent<loading_truphao>().run_HPPhao_boss();

        }
        if (((int)(HP_Phao / hp_bandau * 100) <= 0))
        {
            load1.gameObject.SetActive(false);
        }

		// At zero the only effect here is the sound. The collider and this component stay enabled,
		// so the turret keeps aiming and firing, and each later call plays the sound again once it
		// has finished.
		if(HP_Phao<=0)
		{
			Transform soundenemies=GameObject.Find("sound_small enemies explosion").transform;
			if(!btnSound.sound_pau && !soundenemies.gameObject.GetComponent<AudioSource>().isPlaying)
			{
				soundenemies.GetComponent<AudioSource>().volume=1f;
				soundenemies.gameObject.GetComponent<AudioSource>().Play();
			}
		}
		
	}
	public void OnTriggerEnter2D(Collider2D other) 
	{
        // Only "dan"-tagged bullets are handled. They show the bar, report this position to
        // vacham_no_mb and are destroyed, without changing HP_Phao.
        if (other.tag == "dan") 
        {


            Transform nhacham = transform.parent.FindChild ("load_phao").transform;
            nhacham.gameObject.SetActive (true);
            Transform controll= GameObject.Find("game_controll").transform;
            controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
            Destroy (other.gameObject);
        }
    }
	
}
