/*
 * Enemy bullet: in the main_demo scene, touching a box_maybay object asks controll_game_demo for
 * an explosion at the bullet's position, then danControll handles the hit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class script_dandich : danControll
{
    public Vector3 muc_tieu;
    public bool co_muc_tieu = false;


    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
         base.Update();

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(SceneManager.GetActiveScene().name == "main_demo" && other.tag == "box_maybay") { 
        Transform oj = GameObject.Find("game_controll").transform;
            oj.gameObject.GetComponent<controll_game_demo>().vacham_no_mb(this.transform.position);

		}
        base.OnTriggerEnter2D(other);
    }
}
