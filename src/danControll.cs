/*
 * Moves a projectile along huong_danbay each frame unless the shared flag click_main.check_stop is
 * set. It removes itself when it leaves the y range, leaves the camera view, or hits something. On
 * a trigger with dich_tag, box_chandan or box_rac it destroys itself, and for some hits it first
 * asks the scene's game_controll object to run vacham_no_mb at the projectile's position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class danControll : MonoBehaviour {
	
	
	//bien toc do vien dan
	public float speed;
	
	public  float speed_time;
	//bien dame
	public float dame;

	public Vector3 huong_danbay;

	//tag dich
	public string dich_tag;
	
	public Rigidbody2D rigid;

	// Use this for initialization
	public void Start () {
		rigid= GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	public  void Update () {
		if(!click_main.check_stop){
		// Speed counts units per 0.02 s step, so the velocity is the same at any frame rate;
		// direction is normalised so only speed sets magnitude.
		rigid.velocity=huong_danbay.normalized*speed*0.02f;
		if((transform.localPosition.y)<=-21f||(transform.localPosition.y)>21f){
			Destroy(gameObject);
		}
		
		}else{
		// Any direction times 0 is the zero vector, so the bullet stands still while the stop flag
		// is set.
		rigid.velocity=huong_danbay*0*Time.deltaTime;
		}
	}

    public void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
    public void OnTriggerEnter2D(Collider2D other) 
	{
        
        if (other.tag == dich_tag)
        {
            // Targets named as any of the five tru_phao variants still destroy the bullet but get
            // no vacham_no_mb call. Only the main_demo and main1 scenes make that call.
            if (other.name != "tru_phao" && other.name != "tru_phao01" && other.name != "tru_phao02" && other.name != "tru_phao2" && other.name != "tru_phao3")
            {
                if (SceneManager.GetActiveScene().name == "main_demo")
                {
                    Transform gamecontroll = GameObject.Find("game_controll").transform;
                    gamecontroll.gameObject.GetComponent<controll_game_demo>().vacham_no_mb(transform.position);
                }
                if (SceneManager.GetActiveScene().name == "main1")
                {
                    Transform gamecontroll = GameObject.Find("game_controll").transform;
                    gamecontroll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
                }
            }
            Destroy(gameObject);
        }
        if (other.tag == "box_chandan")
        {
            Destroy(gameObject);
        }
        if (other.tag == "box_rac")
        {
            
            // Only debris whose Hp_Rac exceeds dame triggers the call. With dame 10, Hp_Rac 30
            // calls vacham_no_mb and Hp_Rac 10 does not; the bullet is destroyed either way.
            if (other.gameObject.GetComponent<rac_controllroi>().Hp_Rac > dame)
            {
                Transform gamecontroll = GameObject.Find("game_controll").transform;
                if (SceneManager.GetActiveScene().name == "main_demo")
                {
                    gamecontroll.gameObject.GetComponent<controll_game_demo>().vacham_no_mb(transform.position);
                }
                else
                {
                    gamecontroll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
                }
            }
            Destroy(gameObject);
        }
	}
    private void tuhuy()
    {
        Destroy(gameObject);
    }
}
