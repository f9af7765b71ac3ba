/*
 * Opens a fixed web page when this object's collider is clicked.
 */
using UnityEngine;

public class like : MonoBehaviour {

	void Update () {
	}
	void OnMouseDown(){

		Application.OpenURL("https://www.facebook.com/examplegamestudio/?fref=ts");
	}

}
