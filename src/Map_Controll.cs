/*
 * Scrolls a map tile downward each frame unless the shared Map_stop flag is set. When the tile
 * reaches y 0 it spawns the next tile 76.8 units above itself, and below y -66 it destroys itself.
 * Each new tile starts with taoMap false, so the chain continues.
 */
using UnityEngine;

public class Map_controll : MonoBehaviour {
	public float speed;
	public GameObject MapPrefab;
	private Sprite mapViet;
	private SpriteRenderer sprenderr;
	private bool taoMap;
	private GameObject mapControll;


	public int pos;
	public controll_game controllClass;
	/// <summary>
	/// Static, so one assignment pauses every tile at once.
	/// </summary>
	public static bool Map_stop;
	// Use this for initialization
	void Start () {
		sprenderr = this.gameObject.GetComponent <SpriteRenderer>();
		mapViet = sprenderr.sprite;

	}
	
	// Update is called once per frame
	void Update () {
		if (!Map_stop) {
			transform.Translate (new Vector3 (0, -speed, 0) * Time.deltaTime);
			if (transform.position.y < -66) {
				Destroy (this.gameObject);
			}
			
			if (transform.position.y <= 0 && taoMap == false) {
				// Set before spawning so each tile adds exactly one successor.
				taoMap = true;
				add_Map ();
			}
		}
	}
	
	void add_Map()
	{
		// A tile at y 0 places the next at 76.8.
		GameObject newMap = Instantiate (MapPrefab, new Vector3 (0, transform.position.y + 76.8f, 0), Quaternion.identity) as GameObject;
		newMap.name ="1212da";
	}
}
