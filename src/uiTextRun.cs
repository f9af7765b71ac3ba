/*
 * Retypes a UI Text letter by letter, flashing random uppercase letters before each character and
 * uppercasing the final text. Start plays this automatically in three named scenes. goilai_chaychu
 * replays it from the current text and keeps the enumerator, so stopCo can cancel it and restore
 * the saved text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class uiTextRun : MonoBehaviour {
	string []listchar = new string[]{"a","b", "c","d","e","f","g","h","i","j","k","l","m","n","o","r","p","q","s","t","u","v","y","w","x","y","z"};
	IEnumerator ko_chay;
	public string oldText ;
	// Use this for initialization
	void Start () {
		// Only these scene names trigger the automatic run, and that run is not stored in ko_chay,
		// so stopCo cannot stop it.
		if(Application.loadedLevelName == "main1" || Application.loadedLevelName == "main_demo" || Application.loadedLevelName == "MAIN_TEST" ){
			StartCoroutine(runText(GetComponent<Text>().text ) );
		}
	}
	public void  goilai_chaychu(){
		oldText = GetComponent<Text>().text;
		ko_chay = runText(GetComponent<Text>().text );
		StartCoroutine(ko_chay );
	}
	// Update is called once per frame
	void Update () {
	}
	public IEnumerator runText(string text) {
        GetComponent<Text>().text = null;
        char[] arr = text.ToCharArray();
        for (int i = 0; i < arr.Length; i++)
        {
            // Spaces skip the scramble and are added directly; every other character flashes three
            // times and is uppercased, so "go on" ends as "GO ON".
            if (arr[i].ToString() != null && arr[i].ToString() != " ")
            {
                // This local hides the oldText field; it holds the text typed so far, not the
                // value that stopCo restores.
                string oldText = GetComponent<Text>().text;
				for(int j =0 ; j<3 ;  j++){
					int rd = Random.Range(0, listchar.Length);
					char Uptext = char.ToUpper(char.Parse(listchar[rd]));
					GetComponent<Text>().text = oldText + Uptext;
					yield return new WaitForSeconds(0.0008f);
				}
                char temp = char.ToUpper(arr[i]);
               GetComponent<Text>().text = oldText + temp.ToString();
            }
            else
            {
                GetComponent<Text>().text = GetComponent<Text>().text + " ";
            }
            yield return new WaitForSeconds(0.000001f);
        }
   }
	public void stopCo(){
		if( ko_chay !=  null ){
			StopCoroutine(ko_chay );
			// Restores the text saved before the replay, replacing any partly typed output.
			GetComponent<Text>().text = oldText;
			ko_chay = null;
		}
	}

}
