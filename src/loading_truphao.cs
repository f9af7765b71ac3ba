using UnityEngine;

public class loading_truphao : MonoBehaviour {

	public int time_hp_loading;
	public float timeOnOff;
	public bool abc_anhien;
	private float lockPos;
	
	// Use this for initialization
	void Start () {
		time_hp_loading = 100;
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps the x rotation and forces y and z to lockPos, which is never assigned and so stays
		// 0.
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, lockPos, lockPos);
	}
	
	/// <summary>
	/// Shows the bar, sets its fill width from time_hp_loading and schedules the countdown that
	/// hides it after about three seconds.
	/// </summary>
	public void run_HPTruP()
	{
		timeOnOff = 0;
		// Restarts the countdown: a shown bar gets its one time_run_tab chain here, a hidden one
		// from hien_tab.
		CancelInvoke("time_run_tab");
		if(abc_anhien == true)
		{
			Invoke("time_run_tab",1.0f);
		}
		hien_tab();
		if(this.name == "load_phao")
		{
			Transform hp_tamPhap = transform.FindChild("loading_hpP").transform;
			hp_tamPhap.gameObject.transform.localScale = new Vector3(time_hp_loading ,1.65f,00);
		}
		if(this.name == "load_truphao")
		{
			Transform hp_tamPhap = transform.FindChild("loading_hptruphao").transform;
			hp_tamPhap.gameObject.transform.localScale = new Vector3(time_hp_loading ,1.65f,00);
		}
	}
	/// <summary>
	/// Same as run_HPTruP but does not restart a running countdown, so hiding relies only on the
	/// chain hien_tab starts.
	/// </summary>
	public void run_HPPhao_boss()
	{
		timeOnOff = 0;
		hien_tab();
		if(this.name == "load_phao")
		{
			Transform hp_tamPhap = transform.FindChild("loading_hpP").transform;
			hp_tamPhap.gameObject.transform.localScale = new Vector3(time_hp_loading ,1.65f,00);
		}
		if(this.name == "loading_hptruphao")
		{
			Transform hp_tamPhap = transform.FindChild("loading_hpP").transform;
			hp_tamPhap.gameObject.transform.localScale = new Vector3(time_hp_loading ,1.65f,00);
		}
	}
	/// <summary>
	/// Counts seconds while the bar is shown; at 3 or more it hides the bar, which resets the count
	/// and stops the repeat.
	/// </summary>
	void time_run_tab()
	{
		timeOnOff += 1;
		if(abc_anhien == true)
		{
			Invoke("time_run_tab",1.0f);
		}
		if(timeOnOff >= 3)
		{
			an_tab();
		}
	}
	/// <summary>
	/// The abc_anhien check keeps repeated hits from starting a second countdown or rescaling a bar
	/// that is already visible.
	/// </summary>
	void hien_tab()
	{
		if(abc_anhien == false)
		{
			abc_anhien = true;
			Invoke("time_run_tab",1.0f);
			if(this.name == "load_phao")
			{
				transform.localScale = new Vector3(1f,1f,1f);
			}
			if(this.name == "load_truphao")
			{
				transform.localScale = new Vector3(1.5f,1.5f,1f);
			}
		}
		
	}
	/// <summary>
	/// Hides by scaling to zero, so the object stays active and its Update keeps running.
	/// </summary>
	void an_tab()
	{
		timeOnOff = 0;
		abc_anhien = false;
		if(this.name == "load_phao")
		{
			transform.localScale = new Vector3(0f,0f,0f);
		}
		if(this.name == "load_truphao")
		{
			transform.localScale = new Vector3(0f,0f,0f);
		}
	}
}
