using UnityEngine;

public class SortingLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Puts the particles on the "TEX" sorting layer. A ParticleRenderer is required on this
		// object.
		GetComponent <ParticleRenderer> ().sortingLayerName = "TEX";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
