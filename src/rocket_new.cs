/*
 * Player homing missile that launches straight up and picks its own target among objects tagged
 * with an entry of TargetTag. On each physics step without a target, it scans those objects and
 * skips any whose Collider2D is missing or disabled. It claims the first object whose HP still
 * exceeds numRocket times dame_tenlua and raises that counter. It then turns toward the claimed
 * object with a turn rate that ramps up over time. The pursuit ends when the target's collider is
 * disabled, the 5 s timer fires, the missile leaves the screen, or it hits a tagged enemy box.
 */
using UnityEngine;

public class rocket_new : MonoBehaviour
{

    //new target position
    public Transform target;
    /// <summary>
    /// Cruise speed. While homing, velo is rebuilt with this length along the missile's up axis.
    /// </summary>
    public float MissileSpeed;
    private float lastTurn;

    private Rigidbody2D rocketRigidbody;

    /// <summary>
    /// Set on the first claim and never cleared, so each missile claims at most one target in its
    /// life.
    /// </summary>
    private bool hadTarget;
    public Vector3 velo;
    public int dame_tenlua;
    /// <summary>
    /// Starting turn rate. It grows on each homing step until it reaches 35.
    /// </summary>
    private float turn = 2.5f; // do manh cua rocket

    /// <summary>
    /// Tags scanned in array order when looking for a target. The first tag that yields a claimable
    /// object wins.
    /// </summary>
    public string[] TargetTag = { "box_quandich" };


    void Awake()
    {
        rocketRigidbody = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        // Initial straight flight. The current velo is reapplied whenever the target is lost, so
        // the missile holds its last heading.
        velo = Vector3.up * MissileSpeed;
        rocketRigidbody.velocity = velo;

        // Lifetime cap: the missile is destroyed after 5 s unless a hit destroys it first.
        Invoke("Explode", 5f);


    }

    public void OnBecameInvisible()
    {
        // Gives back the claim taken in FixedUpdate. The chain checks script_dich, controll_dich,
        // rac_controllroi, controll_phao, Guns and dan_ngang in that order, and decrements only
        // the first one found.
        if (target != null)
        {
            if (target.gameObject.GetComponent<script_dich>() != null)
            {
                target.GetComponent<script_dich>().numRocket--;
            }
            else if (target.gameObject.GetComponent<controll_dich>() != null)
            {
                target.GetComponent<controll_dich>().numRocket--;
            }
            else if (target.gameObject.GetComponent<rac_controllroi>() != null)
            {
                target.GetComponent<rac_controllroi>().numRocket--;
            }
            else if (target.gameObject.GetComponent<controll_phao>() != null)
            {
                target.GetComponent<controll_phao>().numRocket--;
            }
            else if (target.gameObject.GetComponent<Guns>() != null)
            {
                target.GetComponent<Guns>().numRocket--;
            }
            else if (target.gameObject.GetComponent<dan_ngang>() != null)
            {
                target.GetComponent<dan_ngang>().numRocket--;
            }

        }

        Destroy(this.gameObject);
    }

    void FixedUpdate()
    {
        // All steering and searching stop while click_main.check_stop is set, and the rigidbody's
        // velocity is left untouched here.
        if (!click_main.check_stop)
        {

            // hadTarget means a claim was made at some point. The target may since have been
            // destroyed or dropped.
            if (hadTarget)
            {

                // If the claimed object still exists but its collider is off, the missile drops it
                // and keeps flying on velo. Because hadTarget stays true, it never searches again.
                // Otherwise it steers toward the object.
                if (target)
                {
                    //check khien
                    if (target.gameObject.GetComponent<Collider2D>() != null && (!target.gameObject.GetComponent<Collider2D>().enabled))
                    {
                        rocketRigidbody.velocity = velo;
                        target = null;
                        return;

                    }
                    // Points from the target back to the missile, the reverse of rocket_dich,
                    // because this missile moves along its positive up axis. Only the z rotation
                    // is kept.
                    Quaternion rotation = Quaternion.LookRotation(transform.position - target.position, Vector3.forward);
                    rotation.x = 0.0f;
                    rotation.y = 0.0f;

                    // The Slerp fraction is deltaTime*turn*0.5. At a 0.02 s step and turn 2.5, the
                    // missile closes 2.5% of the remaining angle per step.
                    transform.rotation = Quaternion.Slerp(transform.rotation, (rotation), Time.deltaTime * turn * 0.5f);

                    velo = transform.up * MissileSpeed;
                    rocketRigidbody.velocity = velo;
                    if (turn < 35f)
                    {
                        // Ramp: at a 0.02 s step, lastTurn grows by 0.012 per step, so turn goes
                        // 2.5, 2.512, 2.536, 2.572 and stops growing once it is 35 or more.
                        lastTurn += Time.deltaTime * Time.deltaTime * 30;
                        turn += lastTurn;
                    }
                }
                else
                {
                    // The target was destroyed, so the missile flies on its last heading.
                    // hadTarget blocks a new search.
                    rocketRigidbody.velocity = velo;

                }
            }

            // The search repeats on every physics step until something is claimed, so a missile
            // launched with nothing claimable keeps retrying as it flies up.
            if (!target && !hadTarget)
            {


                for (int j = 0; j < TargetTag.Length; j++)
                {
                    if (GameObject.FindGameObjectsWithTag(TargetTag[j]).Length > 0)
                    {
                        // Objects are tried in the order FindGameObjectsWithTag returns them. The
                        // first acceptable one ends FixedUpdate through return.
                        GameObject[] enemy = GameObject.FindGameObjectsWithTag(TargetTag[j]);
                        for (int i = 0; i < enemy.Length; i++)
                        {

                            if (enemy[i])
                            {
                                // An object without an enabled Collider2D cannot raise the trigger
                                // that damages it, so it is skipped.
                                if (enemy[i].gameObject.GetComponent<Collider2D>() != null && (!enemy[i].gameObject.GetComponent<Collider2D>().enabled))
                                {
                                    continue;

                                }
                                if (enemy[i].gameObject.GetComponent<Collider2D>() == null)
                                {
                                    continue;
                                }

                                // Each block below tests one enemy script against the same claim
                                // rule. Example: Hp_Rac 25, dame_tenlua 10 and numRocket 2 give 25
                                // > 20, so this missile claims the object and numRocket becomes 3.
                                // A fourth missile sees 25 > 30 fail and moves on.
                                if (enemy[i].gameObject.GetComponent<rac_controllroi>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<rac_controllroi>().Hp_Rac > (enemy[i].gameObject.GetComponent<rac_controllroi>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<rac_controllroi>().numRocket++;
                                        return;
                                    }
                                }
                                // If an object carries several of these scripts, the first one
                                // that passes takes the claim. A script that fails falls through
                                // to the next test on the same object.
                                if (enemy[i].gameObject.GetComponent<scipt_boss>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<scipt_boss>().HP_Boss > (enemy[i].gameObject.GetComponent<scipt_boss>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<scipt_boss>().numRocket++;
                                        return;
                                    }
                                }
                                if (enemy[i].gameObject.GetComponent<scipt_boss_201>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<scipt_boss_201>().HP_Boss > (enemy[i].gameObject.GetComponent<scipt_boss_201>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<scipt_boss_201>().numRocket++;
                                        return;
                                    }
                                }
                                if (enemy[i].gameObject.GetComponent<scipt_boss_202>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<scipt_boss_202>().HP_Boss > (enemy[i].gameObject.GetComponent<scipt_boss_202>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<scipt_boss_202>().numRocket++;
                                        return;
                                    }
                                }
                                if (enemy[i].gameObject.GetComponent<scipt_boss2>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<scipt_boss2>().HP_Boss > (enemy[i].gameObject.GetComponent<scipt_boss2>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<scipt_boss2>().numRocket++;
                                        return;
                                    }
                                }
                                if (enemy[i].gameObject.GetComponent<scipt_boss3>() != null
                                && enemy[i].GetComponent<scipt_boss3>() != null
                                )
                                {
                                    if (enemy[i].gameObject.GetComponent<scipt_boss3>().HP_Boss > (enemy[i].gameObject.GetComponent<scipt_boss3>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<scipt_boss3>().numRocket++;
                                        return;
                                    }

                                }
                                if (enemy[i].gameObject.GetComponent<controll_phao>() != null
                                && enemy[i].GetComponent<controll_phao>() != null
                                )
                                {
                                    // Cannons and guns keep their health in HP_Phao.
                                    if (enemy[i].gameObject.GetComponent<controll_phao>().HP_Phao > (enemy[i].gameObject.GetComponent<controll_phao>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<controll_phao>().numRocket++;
                                        return;
                                    }
                                }
                                if (enemy[i].gameObject.GetComponent<Guns>() != null
                                && enemy[i].GetComponent<Guns>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<Guns>().HP_Phao > (enemy[i].gameObject.GetComponent<Guns>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<Guns>().numRocket++;
                                        return;
                                    }
                                }
                                if (enemy[i].gameObject.GetComponent<dan_ngang>() != null)
                                {
                                    // Logs the candidate's health, claim count and name before the
                                    // claim test.
                                    Debug.Log("ten lua");
                                    Debug.Log(enemy[i].gameObject.GetComponent<dan_ngang>().HP_Phao);
                                    Debug.Log(enemy[i].gameObject.GetComponent<dan_ngang>().numRocket);
                                    Debug.Log(enemy[i].gameObject.name);
                                    if (enemy[i].gameObject.GetComponent<dan_ngang>().HP_Phao > (enemy[i].gameObject.GetComponent<dan_ngang>().numRocket * dame_tenlua))
                                    {
                                        Debug.Log("ten lua 22222");
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<dan_ngang>().numRocket++;
                                        return;
                                    }
                                }
                                if (enemy[i].gameObject.GetComponent<scrip_dich_dep>() != null
                                && enemy[i].GetComponent<scrip_dich_dep>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<scrip_dich_dep>().HP_dich > (enemy[i].gameObject.GetComponent<scrip_dich_dep>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<scrip_dich_dep>().numRocket++;
                                        return;
                                    }
                                }
                                // script_dich is the last type tried. If no script on this object
                                // passes, the loop moves on to the next object.
                                if (enemy[i].gameObject.GetComponent<script_dich>() != null
                                && enemy[i].GetComponent<script_dich>() != null)
                                {
                                    if (enemy[i].gameObject.GetComponent<script_dich>().HP_dich > (enemy[i].gameObject.GetComponent<script_dich>().numRocket * dame_tenlua))
                                    {
                                        target = enemy[i].transform;
                                        hadTarget = true;
                                        enemy[i].gameObject.GetComponent<script_dich>().numRocket++;
                                        return;
                                    }
                                }
                            }
                        }

                    }
                }

            }

        }

    }

    void Explode()
    {

        // Stops the 5 s timer when a hit calls this first.
        CancelInvoke("Explode");
        Destroy(this.gameObject);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Explode runs first, but Destroy takes effect only at the end of the frame, so the damage
        // calls below still run for this hit.
        if ((other.CompareTag("box_quandich") || other.CompareTag("box_rac") || other.CompareTag("box_bos")))
        {
            Explode();
            // At most one script is damaged: the first match in this chain. Boss scripts take
            // damage through reduceHP1 and the others through reduceHP, each with dame_tenlua.
            if (other.gameObject.GetComponent<script_dich>() != null)
            {

                other.GetComponent<script_dich>().reduceHP(dame_tenlua);

            }
            else if (other.gameObject.GetComponent<scrip_dich_dep>() != null)
            {
                other.GetComponent<scrip_dich_dep>().reduceHP(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<rac_controllroi>() != null)
            {
                other.GetComponent<rac_controllroi>().reduceHP(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<scipt_boss>() != null)
            {
                other.GetComponent<scipt_boss>().reduceHP1(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<scipt_boss_201>() != null)
            {
                other.GetComponent<scipt_boss_201>().reduceHP1(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<scipt_boss_202>() != null)
            {
                other.GetComponent<scipt_boss_202>().reduceHP1(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<scipt_boss2>() != null)
            {
                other.GetComponent<scipt_boss2>().reduceHP1(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<scipt_boss3>() != null)
            {
                other.GetComponent<scipt_boss3>().reduceHP1(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<controll_phao>() != null)
            {
                other.GetComponent<controll_phao>().reduceHP(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<Guns>() != null)
            {
                other.GetComponent<Guns>().reduceHP(dame_tenlua);
            }
            else if (other.gameObject.GetComponent<dan_ngang>() != null)
            {
                other.GetComponent<dan_ngang>().reduceHP(dame_tenlua);
            }
            else if (other.transform.parent != null && other.transform.parent.parent != null && other.transform.parent.parent.name == "boooosss(Clone)")
            {
                Debug.Log(12333333333333333333);
                if (other.gameObject.GetComponent<scipt_boss>() != null)
                {
                    if (scipt_boss.soluong_trusung == 0)
                    {
                        other.gameObject.GetComponent<scipt_boss>().reduceHP1(dame_tenlua);
                    }
                }
            }
        }
    }
}
