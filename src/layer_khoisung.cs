using UnityEngine;

public class layer_khoisung : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Sets sorting layer "maybay" at order 90, so the particles draw above lower orders in
		// that layer.
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "maybay";
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder =90;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
