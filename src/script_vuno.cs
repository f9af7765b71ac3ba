/*
 * Destroys a spawned effect, path or plane after a delay chosen in Start by its exact object name,
 * holding the removal off while the game is paused.
 */
using UnityEngine;

public class script_vuno : MonoBehaviour {

     void Start () {
	if (this.name == "chay_nho(Clone)"||this.name == "boom_new2(Clone)")
		   {Invoke ("tuhuy", 3);}
		if (this.name == "duongbay" )
	{Invoke ("tuhuy", 20);}
		if (this.name == "maybay(Clone)"||this.name == "maybay1(Clone)"||this.name == "maybay2(Clone)"||this.name == "maybay_demo(Clone)"||this.name == "maybay_demo_2(Clone)" )
	{Invoke ("tuhuy", 20);}
		// Names in both lists schedule two timers, so the 15-second one removes the object first.
		if (this.name == "maybay_demo(Clone)"||this.name == "maybay_demo_2(Clone)"||this.name == "maybay_demo_mbRac(Clone)" )
		{Invoke ("tuhuy", 15); }
		if (this.name == "DUONGBAY_TEST9(Clone)")
		{Invoke ("tuhuy", 15);}
		if (this.name == "text1(Clone)" ||this.name == "text2(Clone)" ||this.name == "text3(Clone)")
		{Invoke ("tuhuy", 2);}
	}
 	
      void Update () {
	
	}
	void tuhuy()
	{
		// If paused when the timer fires, the call is queued again, so the object goes once play
		// resumes.
		if(!click_main.check_stop)
		{Destroy(this.gameObject);}
		else
		{Invoke ("tuhuy", 0.1f);}
	}
}
