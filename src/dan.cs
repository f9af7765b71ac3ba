/*
 * Enemy bullet that flies in a straight line at a fixed speed using Rigidbody2D velocity. The
 * direction is set once by one of the setVel overloads, and every frame the velocity is reapplied,
 * or zeroed while click_main.check_stop is set. The bullet removes itself on hitting a
 * "box_maybay" or "box_chandan" collider, when it leaves every camera's view, or 12 seconds after
 * Start.
 */
using UnityEngine;

public class dan : MonoBehaviour {
	public GameObject target;
	public float speed;
	public float dame;
	Rigidbody2D rigid;
	Vector3 vel;

	// Use this for initialization
	void Start () {
		rigid = GetComponent<Rigidbody2D>();
		// Lifetime cap: tuhuy destroys the bullet 12 seconds after Start, whatever else happens.
		Invoke("tuhuy",12);
	}
	
	// Update is called once per frame
	void Update () {
		// While paused the velocity is held at zero each frame, and bullets beyond 22 units of
		// local y either way are removed. Unpausing restores vel * speed, because vel is kept.
		if(click_main.check_stop ){
			rigid.velocity = Vector2.zero;
			if(transform.localPosition.y <= -22f || transform.localPosition.y > 22f){
				Destroy(gameObject);
			}
		}else{
			rigid.velocity = vel * speed;
		}
	}

	/// <summary>
	/// Aims from the current position at a point: from (0,0,0) toward (3,4,0) the direction
	/// normalizes to (0.6,0.8,0), and with speed 5 the velocity is (3,4,0). rigid is fetched here
	/// because this can run before Start. A call made while paused is ignored, leaving vel zero.
	/// </summary>
	public void setVel (Vector3 target){
		if (!click_main.check_stop ) {
			vel = target - transform.position;
			rigid = GetComponent<Rigidbody2D> ();
			vel = vel.normalized;
			rigid.velocity = vel * speed;
		}
	}
	/// <summary>
	/// Fires along the object's own up axis instead of toward a target.
	/// </summary>
	public void setVel (){
		if (!click_main.check_stop ) {
			vel = transform.up;
			rigid = GetComponent<Rigidbody2D> ();
			vel = vel.normalized;
			rigid.velocity = vel * speed;
		}
	}

	/// <summary>
	/// On hitting the player plane, the explosion goes to the controller type that matches the
	/// loaded scene's name. In any other scene no effect plays, but the bullet is still destroyed.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "box_maybay"){
			if (Application.loadedLevelName == "main_demo"){
				Transform game_controll = GameObject.Find("game_controll").transform;
				game_controll.gameObject.GetComponent<controll_game_demo>().vacham_no_mb(transform.position);
			}
			if (Application.loadedLevelName == "main1"){
				Transform game_controll = GameObject.Find("game_controll").transform;
				game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb(transform.position);
			}
			Destroy(gameObject);
		}
		if(other.tag == "box_chandan"){
			Destroy(gameObject);
		}
	}

	void OnBecameInvisible(){
		Destroy(gameObject);
	}

	void tuhuy(){
		Destroy(gameObject);
	}
}
