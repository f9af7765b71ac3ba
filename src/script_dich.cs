/*
 * Moves a controll_dich object each frame along its own down axis, or along its up axis when
 * dog_left is set, at speed_bay units per second unless click_main.check_stop is true. Once an
 * object whose name is on the listed names falls below y -25, it is destroyed. Three other named
 * objects are destroyed as soon as they are below y 26.
 */
using UnityEngine;

public class script_dich : controll_dich {
    int da_bay;
    float rotateVal;
    bool runA;
    public bool dog_left;
    // Use this for initialization
    void Start () {
        base.Start();
    }

    // Update is called once per frame
    public override void Update() {
        // Translate works on local axes, so the direction follows the object's rotation; while
        // movement is stopped, the destroy checks below still run.
        if (!click_main.check_stop)
        {
            if (dog_left == false)
            {
                transform.Translate(Vector3.down * speed_bay * Time.deltaTime);
            }
            else 
            {
                transform.Translate(Vector3.up * speed_bay * Time.deltaTime);
            }
        }
        if (transform.position.y < -25)
        {
            // Names ending in "(Clone)" are the ones Unity gives to Instantiate copies, so both
            // spawned copies and scene objects with these names are matched.
            if (name == "mb_b1(Clone)" || name == "mb_b2" || name == "mb_c1(Clone)" || name == "mb_b1" || name == "mb_c1" || name == "nhamay_nguyentu(Clone)" || name == "phithuyen(Clone)" || name == "phithuyento(Clone)" || name == "trusung(Clone)" || name == "bay_3(Clone)" || name == "bay_4(Clone)" || name == "bay_5(Clone)" || name == "thung_hang(Clone)" || name == "USUNG_XEOHOANGANG(Clone)" || name == "USUNG_XEOHOADOC(Clone)")
            {
                Destroy(gameObject);
            }
            if (name == "mb_b2(Clone)")
            {
                Destroy(gameObject);
            }
        }
        if (name == "MiG_25(Clone)" || name == "Su_35_ngang(Clone)" || name == "su_300(Clone)")
        {
            // These three objects are removed on the first frame they are below y 26.
            if (transform.position.y < 26)
            {
                Destroy(gameObject);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Collision handling is left entirely to controll_dich.
        base.OnTriggerEnter2D(other);
    }
}
