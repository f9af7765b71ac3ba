/*
 * A MonoBehaviour whose private quanly method compares the static controll_game.lever_game with
 * each value from 1 to 8. Neither those branches nor Start and Update change any state.
 */
using UnityEngine;

public class controll_quanly_Quoai : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void quanly(){
        if (controll_game.lever_game == 1)
        {
        }
        if (controll_game.lever_game == 2)
        {
        }
        if (controll_game.lever_game == 3)
        {
        }
        if (controll_game.lever_game == 4)
        {
        }
        if (controll_game.lever_game == 5)
        {
        }
        if (controll_game.lever_game == 6)
        {
        }

        if (controll_game.lever_game == 7)
        {
            
        }
        if (controll_game.lever_game == 8)
        {

        }
    }
}
