/*
 * Applies this projectile's inherited dame value to whatever trigger collider it enters. The
 * component that takes the damage is picked by tag, by scene name, and for bosses by the
 * collider's own name or its grandparent's name. As its last step, OnTriggerEnter2D hands the
 * collider to the base class's own handler.
 */
using UnityEngine;

public class script_dan : danControll {


	// Use this for initialization
	void Start () {
		// Start and Update only defer to danControll, so setup and per-frame behaviour come from
		// the base class.
		base.Start ();
	
	}
	
	void Update () {
		base.Update ();
	
	}
	/// <summary>
	/// Holds the last regular enemy hit in either scene and is overwritten on each such hit.
	/// </summary>
	GameObject dich_trungdan;
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == dich_tag) 
		{
			if(Application.loadedLevelName=="main_demo")
			{
				if(other.gameObject.GetComponent<scrip_dich_demo>()!=null)
				{other.gameObject.GetComponent<scrip_dich_demo>().reduceHP(dame); }
				dich_trungdan=other.gameObject;
			} 
			// In main1 only the first matching component in this else-if chain takes damage, so an
			// object carrying two of them loses HP once.
			if(Application.loadedLevelName=="main1")
			{
				if(other.gameObject.GetComponent<script_dich>()!=null)
				{other.gameObject.GetComponent<script_dich>().reduceHP(dame); }
				else if(other.gameObject.GetComponent<controll_phao>()!=null)
				{other.gameObject.GetComponent<controll_phao>().reduceHP(dame); }
				
				else if(other.gameObject.GetComponent<scrip_dich_dep>()!=null)
				{other.gameObject.GetComponent<scrip_dich_dep>().reduceHP(dame); }
				else if(other.gameObject.GetComponent<Guns>()!=null)
				{other.gameObject.GetComponent<Guns>().reduceHP(dame); }
				else if(other.gameObject.GetComponent<Danxoay>()!=null)
				{other.gameObject.GetComponent<Danxoay>().reduceHP(dame); }
				else if(other.gameObject.GetComponent<dan_ngang>()!=null)
				{other.gameObject.GetComponent<dan_ngang>().reduceHP(dame); }
				// Guns_truboss is tested outside the chain, so it also takes damage when a
				// component above already did.
				if(other.gameObject.GetComponent<Guns_truboss>()!=null)
				{other.gameObject.GetComponent<Guns_truboss>().reduceHP(dame); }
				dich_trungdan=other.gameObject;
			} 

		}
//boss phụ///////////
		if(other.tag=="box_bos_phu")
		{
			if(other.name=="MB_phu1")
			{other.gameObject.GetComponent<bos_phu_LV2>().reduceHP1(dame);}
			if(other.name=="MB_phu2")
			{other.gameObject.GetComponent<bos_phu_LV2>().reduceHP1(dame);}
		}
//boss phụ///////////
//boss chính không tính tru song
		if(other.tag=="box_bos")
		{
			// A main boss takes damage only while its class's static soluong_trusung is zero and
			// the collider's grandparent has the expected name.
			if(other.transform.transform.parent.parent.name=="boooosss(Clone)"&&other.gameObject.GetComponent<scipt_boss>()!=null&&scipt_boss.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss>().reduceHP1(dame);}
			if(other.transform.transform.parent.parent.name=="boooosss_01"&&other.gameObject.GetComponent<scipt_boss_201>()!=null&&scipt_boss_201.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss_201>().reduceHP1(dame);}
			if(other.transform.transform.parent.parent.name=="boooosss_02"&&other.gameObject.GetComponent<scipt_boss_202>()!=null&&scipt_boss_202.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss_202>().reduceHP1(dame);}
			if(other.transform.parent.parent.name=="boooosss2(Clone)"&&other.gameObject.GetComponent<scipt_boss2>()!=null&&scipt_boss2.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss2>().reduceHP1(dame);}
			if(other.transform.parent.parent.name=="boooosss3(Clone)"&&other.gameObject.GetComponent<scipt_boss3>()!=null&&scipt_boss3.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss3>().reduceHP1(dame);}
		}
//boss chính không tính tru song
		if(other.tag=="box_rac")
		{other.gameObject.GetComponent<rac_controllroi>().reduceHP(dame);}
		base.OnTriggerEnter2D (other);
	}
}
