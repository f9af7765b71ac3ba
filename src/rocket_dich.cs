/*
 * Enemy missile that launches straight down and homes on the player object named control. After
 * 1.5 s, Explode1 drops that target and the missile keeps its last heading. Steering and searching
 * are skipped while click_main.check_stop is set. The missile is removed when it leaves the
 * screen, when the 10 s timer fires, or when it touches a box_maybay collider carrying the current
 * scene's player script. The timer and the hit both report the blast position to the scene's game
 * controller. In main_demo each missile also adds to the player's numRocket and later subtracts
 * from it.
 */
using UnityEngine;

public class rocket_dich : MonoBehaviour
{

    //new target position
    public Transform target;

    public float MissileSpeed;
    private float lastTurn;

    private Rigidbody2D rocketRigidbody;

    /// <summary>
    /// Once set it stays true, so a target cleared by Explode1 is never reacquired.
    /// </summary>
    private bool hadTarget;
    public Vector3 velo;
    public int dame_tenlua;
    private float turn = 2.5f; // do manh cua rocket

    public string[] TargetTag = { "box_maybay" };


    void Awake()
    {
        rocketRigidbody = GetComponent<Rigidbody2D>();
    }

    void Start()
    {

        velo = Vector3.down * MissileSpeed;
        rocketRigidbody.velocity = velo;
        Invoke("Explode", 10f);
        Invoke("Explode1", 1.5f);

    }

    public void OnBecameInvisible()
    {
        if (target != null && Application.loadedLevelName == "main_demo")
        {
            if (target.gameObject.GetComponent<script_char_demo>() != null)
            {
                target.GetComponent<script_char_demo>().numRocket--;
            }
        }

        Destroy(this.gameObject);
    }

    void FixedUpdate()
    {
        if (!click_main.check_stop)
        {

            if (hadTarget && (target))

            {

                // Only the z rotation is kept. The missile moves along its negative up axis, so
                // steering turns its underside toward the target.
                Quaternion rotation = Quaternion.LookRotation(-transform.position + target.position, Vector3.forward);
                rotation.x = 0.0f;
                rotation.y = 0.0f;

                transform.rotation = Quaternion.Slerp(transform.rotation, (rotation), Time.deltaTime * turn * 0.5f);

                velo = transform.up * -1 * MissileSpeed;
                rocketRigidbody.velocity = velo;
                if (turn < 45f)
                {
                    // The turn rate accelerates. At a 0.02 s step, lastTurn rises by 0.016 per
                    // step, so turn goes 2.5, 2.516, 2.548, 2.596 and keeps climbing until it
                    // reaches 45.
                    lastTurn += Time.deltaTime * Time.deltaTime * 40;
                    turn += lastTurn;
                }
            }

            if (!target && !hadTarget)
            {


                for (int j = 0; j < TargetTag.Length; j++)
                {
                    // Targeting starts once any box_maybay object exists, but the target itself is
                    // looked up by the name control in the matching scene.
                    if (GameObject.FindGameObjectsWithTag(TargetTag[j]).Length > 0)
                    {
                        if (Application.loadedLevelName == "main1")
                        {
                            Transform trans = GameObject.Find("control").transform;
                            if (trans != null)
                            {
                                target = trans.transform;
                                hadTarget = true;
                                trans.gameObject.GetComponent<script_char>().numRocket++;
                                return;
                            }
                        }
                        if (Application.loadedLevelName == "main_demo")
                        {
                            Transform trans = GameObject.Find("control").transform;
                            if (trans != null)
                            {
                                target = trans.transform;
                                hadTarget = true;
                                trans.gameObject.GetComponent<script_char_demo>().numRocket++;
                                return;
                            }
                        }
                    }
                }

            }

        }

    }

    void Explode()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "main_demo")
        {
            Transform gameobj = GameObject.Find("game_controll").transform;
            gameobj.gameObject.GetComponent<controll_game_demo>().vacham_tenlua(transform.position);
        }

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "main1")
        {
            Transform gameobj = GameObject.Find("game_controll").transform;
            gameobj.gameObject.GetComponent<controll_game>().vacham_tenlua(transform.position);
        }

        // Cancels the pending 10 s call when a hit triggers Explode first.
        CancelInvoke("Explode");
        Destroy(this.gameObject);
    }

    void Explode1()
    {
        //back to straight rot
        if (target != null && Application.loadedLevelName == "main_demo" && target.gameObject.GetComponent<script_char_demo>() != null)
        {
            target.GetComponent<script_char_demo>().numRocket--;
        }
        // Ends homing 1.5 s after launch. hadTarget stays true, so FixedUpdate neither steers nor
        // searches again, and the rigidbody keeps its last velocity.
        target = null;
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (Application.loadedLevelName == "main1"
             && other.CompareTag("box_maybay") && other.gameObject.GetComponent<script_char>() != null)
        {
            Explode();
        }

        if (Application.loadedLevelName == "main_demo"
             && other.CompareTag("box_maybay") && other.gameObject.GetComponent<script_char_demo>() != null)
        {
            Explode();
        }
    }


}
