using UnityEngine;

public class rac_controllroi : MonoBehaviour {
	
	public float speed;
	public float speed_ould;
	public float Hp_Rac;
	public GameObject tien_rac;
	public int soluongtien;
	public GameObject no_rac;
	//biến đánh dấu số đạn nhanh , đạn cánh
	public int numRocket;
	private bool da_chet = false;
	
	// Use this for initialization
	void Start () {
		// Keeps the starting speed so a later speed change can be undone.
		speed_ould = speed;
		// cài đặt máu :
		if(controll_game.lever_game == 1)
		{
			Hp_Rac = 150;
		}
		if(controll_game.lever_game == 2)
		{
			Hp_Rac = 200;
		}
		if(controll_game.lever_game == 3)
		{
			Hp_Rac = 230;
		}
		if(controll_game.lever_game == 4)
		{
			Hp_Rac = 250;
		}
		if(controll_game.lever_game == 5)
		{
			Hp_Rac = 280;
		}
		if(controll_game.lever_game == 6)
		{
			Hp_Rac = 300;
		}
		if(controll_game.lever_game == 7)
		{
			Hp_Rac = 320;
		}
		if(controll_game.lever_game == 8)
		{
			Hp_Rac = 350;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( click_main.check_stop == false )
		{
			// cho con rac di chuyen :
			transform.Translate( new Vector3(0,-speed,0) * Time.deltaTime);
			//xoá rác sau khi ra khỏi màn hình :
			if(transform.localPosition.y <= -22f)
			{
				Destroy(gameObject);
			}
			
		}
		
	}
	
	/// <summary>
	/// The hit that leaves health at 0 or below spawns soluongtien coins scattered within plus or
	/// minus 3 units, plays the sound and destroys the object.
	/// </summary>
	public void reduceHP(float hp)
	{
		Hp_Rac -= hp;
		if(Hp_Rac <= 0 && !da_chet)
		{
			da_chet = true;
			//hien ra tien  :
			   for(int i = 0; i < soluongtien;i++)
			   {
					float rX = Random.Range(-3f,3f);
					float rY = Random.Range(-3f,3f);
				//tien 
				GameObject cloner_tien = Instantiate(tien_rac, new Vector3(transform.localPosition.x + rX,transform.localPosition.y + rY,0f),Quaternion.identity) as GameObject;
				controll_game.tien_sinh_ra += 1;
			   }
			//hiện ra sao :
			Transform so_small_board = GameObject.Find("sound_small enemies explosion").transform;
			if(btnSound.sound_pau == false)
			{
				// Skips the sound if it is already playing, so several debris pieces dying
				// together give one explosion sound.
				if(so_small_board.gameObject.GetComponent<AudioSource>().isPlaying == false)
				{
				so_small_board.GetComponent<AudioSource>().volume = 1f;
				so_small_board.gameObject.GetComponent<AudioSource>().Play();
				}

			}
			GameObject clonn_no_rac = Instantiate(no_rac, transform.position, Quaternion.identity) as GameObject;
			// Destroy runs at the end of the frame; da_chet keeps another hit in the same frame
			// from dropping coins a second time.
			Destroy(gameObject);
		}
	}
}
