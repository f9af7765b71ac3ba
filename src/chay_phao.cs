using UnityEngine;

/// <summary>
/// Falls straight down at speed_phao units per second and removes itself below local y -22.
/// </summary>
public class chay_phao : MonoBehaviour {
	public float speed_phao;
	public GameObject tien;



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(0,-speed_phao,0) * Time.deltaTime);
		if(transform.localPosition.y <= -22f){
			Destroy(gameObject);
		}
	}

	public void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "box_chandan"){
			Destroy(other.gameObject);
		}
	}
}
