/*
 * Player missile that, on spawn, looks for one enemy inside a 30-unit circle and claims it by
 * raising the enemy's numRocket counter, but only if the enemy's HP still exceeds the damage
 * already promised by rockets in flight. FixedUpdate then re-aims at the claimed enemy on each
 * physics step. Without a claim it flies straight up and repeats the search every 0.2 s. The claim
 * is handed back when the rocket leaves the screen or hits a box_quandich collider, and the enemy
 * it hits takes dame_tenlua damage.
 */
using UnityEngine;
using UnityEngine.UI;

public class rocket : MonoBehaviour
{
	//new target position
	public Vector3 target;
	public Vector3 velocity;
	/// <summary>
	/// Base speed. getVelo applies speed + 10, so the default 5 gives 15 units per second.
	/// </summary>
	public float speed = 5f;
	public bool fired;
	public float Speed = 15f;
	public Vector3 Noise = new Vector3(20, 20, 0);
	public LayerMask enemylayer;
	public GameObject enemy;
	public int dame_tenlua;

	void Start()
	{
		autoFindTarget();
	}
	void FixedUpdate()
	{
		if (fired)
		{
			getVelo();
		}
	}

	public void OnBecameInvisible()
	{

		if (enemy != null)
		{
			if (enemy.gameObject.GetComponent<script_dich>() != null)
			{
				enemy.GetComponent<script_dich>().numRocket--;
			}
			else if (enemy.gameObject.GetComponent<scipt_boss>() != null)
			{
				enemy.GetComponent<scipt_boss>().numRocket--;
			}

		}

		Destroy(this.gameObject);
	}
	public void OnTriggerEnter2D(Collider2D other)
	{
		// Releases the claim on the enemy this rocket was steering at, which can differ from the
		// collider actually hit. It then damages whatever was hit.
		if (other.tag == "box_quandich") // nhung cai nao can check thi bo vao tag
		{
			if (enemy != null)
			{
				if (enemy.gameObject.GetComponent<script_dich>() != null)
				{
					enemy.GetComponent<script_dich>().numRocket--;
				}
				else if (enemy.gameObject.GetComponent<scipt_boss>() != null)
				{
					enemy.GetComponent<scipt_boss>().numRocket--;
				}

			}
			if (other.gameObject.GetComponent<script_dich>() != null)
			{

				other.GetComponent<script_dich>().reduceHP(dame_tenlua);
			}
			else if (other.gameObject.GetComponent<scipt_boss>() != null)
			{
				other.GetComponent<scipt_boss>().reduceHP(dame_tenlua);
			}


			Destroy(this.gameObject);
		}
		if (other.tag == "box_chandan")
		{
			Destroy(this.gameObject);
		}

	}
	void autoFindTarget()
	{

		Collider2D col1 = null;
		col1 = Physics2D.OverlapCircle(transform.position, 30f, enemylayer);


		if (col1 != null)
		{
			if (col1.gameObject.GetComponent<script_dich>() != null)
			{
				// Claim rule: with HP_dich 30 and dame_tenlua 10, a third rocket is accepted (30 >
				// 2*10), but a fourth is refused (30 > 30 fails) and keeps retrying.
				if (col1.gameObject.GetComponent<script_dich>().HP_dich > (col1.gameObject.GetComponent<script_dich>().numRocket * dame_tenlua))
				{
					col1.gameObject.GetComponent<script_dich>().numRocket++;
					target = col1.transform.position;
					enemy = col1.gameObject;
					getVelo();
				}
				else
				{
					velocity = Vector3.up;
					// Retries the search after 0.2 s while the rocket keeps flying straight up.
					Invoke("autoFindTarget", 0.2f);
					getVelo();
				}
			}
			else if (col1.gameObject.GetComponent<scipt_boss>() != null)
			{
				if (col1.gameObject.GetComponent<scipt_boss>().HP_dich > (col1.gameObject.GetComponent<scipt_boss>().numRocket * dame_tenlua))
				{
					col1.gameObject.GetComponent<scipt_boss>().numRocket++;
					target = col1.transform.position;
					enemy = col1.gameObject;
					getVelo();
				}
				else
				{
					velocity = Vector3.up;
					Invoke("autoFindTarget", 0.2f);
					getVelo();
				}
			}
			else
			{
				velocity = Vector3.up;
				Invoke("autoFindTarget", 0.2f);
				getVelo();
			}
		}
		else
		{
			velocity = Vector3.up;
			Invoke("autoFindTarget", 0.2f);
			getVelo();
		}
		// Set even when nothing was claimed. While enemy is null, getVelo clears it again on the
		// next physics step, so steering continues only while an enemy is claimed.
		fired = true;
	}


	public void getTarget()
	{
		autoFindTarget();
	}

	void getVelo()
	{
		if (enemy != null)
		{
			target = enemy.transform.position;
			// The angle minus 90 turns the sprite's up axis toward the enemy's current position.
			// The direction is normalized below, so speed alone sets the magnitude.
			transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * Mathf.Rad2Deg - 90);

			velocity = target - transform.position;

			transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * Mathf.Rad2Deg - 90);
		}
		else
		{
			fired = false;
		}


		velocity = velocity.normalized;
		GetComponent<Rigidbody2D>().velocity = velocity * (speed + 10f);
	}

}
