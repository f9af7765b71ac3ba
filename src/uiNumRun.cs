/*
 * Reveals a number in a UI Text with a slot-machine effect. Start picks the value from the
 * object's name and starts runText. runText types the digits one at a time, flashing random digits
 * in each position before settling on the real one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class uiNumRun : MonoBehaviour {
	string []listchar = new string[]{"0","1", "2","3","4","5","6","7","8","9"};
	public int aaa;
	// Use this for initialization
	void Start () {
		// Names other than these four leave aaa at its Inspector value; score_main_1 reads
		// socre_timdiem.score and the other three use 50.
		if(this.name == "score_main_1"){
			aaa = socre_timdiem.score;
		}
		if(this.name == "score_main_2"){
			aaa = 50 ;
		}
		if(this.name == "score_rescued"){
			aaa = 50;
		}
		if(this.name == "score_main_destroyed"){
			aaa = 50;
		}
		StartCoroutine(runText( aaa.ToString()));
	}
	public IEnumerator runText(string text) {
        GetComponent<Text>().text = null;
        char[] arr = text.ToCharArray();
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i].ToString() != null && arr[i].ToString() != string.Empty)
            {
				Debug.Log(arr[i].ToString() );
                string oldText = GetComponent<Text>().text;
				// Five random digits flash in each position before the real one; for "42", five
				// flashes are followed by "4", then five more by "42".
				for(int j =0 ; j<5 ;  j++){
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
            yield return new WaitForSeconds(0.001f);
        }
   }
   // Update is called once per frame
	void Update () {
	}
}
