using UnityEngine;

public class rate : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Needs a collider on this object; opens the store listing for rating.
	/// </summary>
	void OnMouseDown(){
	
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dortetix.Sky.Fight");
	}
}
