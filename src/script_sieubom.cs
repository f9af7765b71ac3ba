/*
 * Applies damage when this projectile enters a trigger collider. Unlike script_dan, it has no
 * scene checks and never calls the base class's Start, Update or trigger handler.
 */
using UnityEngine;

public class script_sieubom : danControll {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Each enemy component is tested on its own, so an object carrying several of them takes
		// dame once per component.
		if (other.tag == dich_tag) 
		{if(other.gameObject.GetComponent<script_dich>()!=null)
			{other.gameObject.GetComponent<script_dich>().reduceHP(dame); }
			if(other.gameObject.GetComponent<scrip_dich_dep>()!=null)
			{other.gameObject.GetComponent<scrip_dich_dep>().reduceHP(dame); }
			if(other.gameObject.GetComponent<controll_phao>()!=null)
			{other.gameObject.GetComponent<controll_phao>().reduceHP(dame); }
			if(other.gameObject.GetComponent<Guns>()!=null)
			{other.gameObject.GetComponent<Guns>().reduceHP(dame); }
			if(other.gameObject.GetComponent<scrip_dich_demo>()!=null)
			{other.gameObject.GetComponent<scrip_dich_demo>().reduceHP(dame); }
		} 
		// Bosses are matched by the collider's own name. They take a hit only while that class's
		// static soluong_trusung is zero, and the call is reduceHP_NT, which takes no damage
		// amount.
		if(other.tag=="box_bos")
		{
			if(other.name == "aaa_boss"&&other.gameObject.GetComponent<scipt_boss>()!=null&&scipt_boss.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss>().reduceHP_NT();}
			if(other.name == "aaa_boss22"&&other.gameObject.GetComponent<scipt_boss_202>()!=null&&scipt_boss_202.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss_202>().reduceHP_NT();}
			if(other.name == "aaa_boss21"&&other.gameObject.GetComponent<scipt_boss_201>()!=null&&scipt_boss_201.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss_201>().reduceHP_NT();}
			if(other.name == "aaa_boss2"&&other.gameObject.GetComponent<scipt_boss2>()!=null&&scipt_boss2.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss2>().reduceHP_NT();}
			if(other.name == "aaa_boss3"&&other.gameObject.GetComponent<scipt_boss3>()!=null&&scipt_boss3.soluong_trusung==0)
			{other.gameObject.GetComponent<scipt_boss3>().reduceHP_NT();}
		}

		// Objects tagged box_rac take dame through their rac_controllroi component.
		if(other.tag=="box_rac")
		{other.gameObject.GetComponent<rac_controllroi>().reduceHP(dame);}

	}
}
