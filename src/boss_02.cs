using UnityEngine;

public class boss_02 : MonoBehaviour {

	/// <summary>
	/// The routine runs when this reaches 2; it is reset to 0 at once so it fires only once per
	/// trigger.
	/// </summary>
	public static int soluong_boss_chet = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(soluong_boss_chet==2){
			soluong_boss_chet = 0;
			controll_game.check_mau100=true; //Làm xuất hiện thanh status --> Trả về trang thái cũ (Không bị destroy --> bug)
			time_game.stoptime=false; //Trả lại thời gian cho thoi gian chay game
			// The 2-second delay lets the boss's final moments play out before the stage ends.
			Invoke("hien_game_over",2);
			
			}
	}

	void hien_game_over(){
		Destroy(transform.parent.gameObject);
		Transform control=GameObject.Find("control").transform;
		control.gameObject.GetComponent<script_char>().enabled=false;

		Transform t_gover=GameObject.Find("game_over_main").transform.FindChild("game_over");
		t_gover.gameObject.SetActive(true);

		Transform save=GameObject.Find("save_game_controll").transform;
		// Progress is saved before the result is decided, so it is saved whether the stage is won
		// or lost.
		save.gameObject.GetComponent<controll_loading_game>().save_game_boss_die();

		Debug.Log(controll_game.levClass.dk[0]);
		Debug.Log(controll_game.levClass.dk[1]);
		Debug.Log(controll_game.levClass.dk[2]);
		Debug.Log(controll_game.levClass.dk[3]);
		// The stage is won if any of the four goals dk[0..3] equals 1, and lost only if all four
		// are 0. For any other mix of values, win is left unchanged.
		if(controll_game.levClass.dk[0]==1 || controll_game.levClass.dk[1]==1 || controll_game.levClass.dk[2]==1 || controll_game.levClass.dk[3]==1){
			t_gover.gameObject.GetComponent<script_game_over>().win=true;
		}
		if(controll_game.levClass.dk[0]==0 && controll_game.levClass.dk[1]==0 && controll_game.levClass.dk[2]==0 && controll_game.levClass.dk[3]==0){
			t_gover.gameObject.GetComponent<script_game_over>().win=false;
		}
		
		// Stops the character from being clicked behind the end screen.
		Transform t_char_main=GameObject.Find("aaaa").transform.FindChild("char_main (1)");
		t_char_main.GetComponent<Collider2D>().enabled=false;
	}
}
