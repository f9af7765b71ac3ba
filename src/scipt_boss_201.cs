/*
 * Runs one destructible turret of the first boss. Start scales its HP by the player's upgrade
 * level and records that as the starting value. Damage arrives through reduceHP1 (direct hits) and
 * reduceHP_NT (a one-sixth cut gated by time_bom_boss). Both paths, on reaching 0 HP, run the same
 * death sequence: an explosion, a disabled collider, a blackened sprite, coin drops and timed
 * Invoke calls for three sounds. batdau_lammo then starts the fade in Update, and xoa_boss removes
 * the parent; the lolo methods spawn particle effects at the boss's gun points.
 */
using UnityEngine;
using UnityEngine.UI;

public class scipt_boss_201 : controll_dich
{
	public float HP_Boss = 0;
    

	/// <summary>
	/// Number of tien[0] coins spawned around the boss when this turret dies.
	/// </summary>
	public int soluongtien = 0;

    /// <summary>
    /// Static, so every scipt_boss_201 instance shares one value; each Start resets it to 5, and
    /// OnTriggerEnter2D reacts to bullets only once it is 0.
    /// </summary>
    public static int soluong_trusung = 0;

	/// <summary>
	/// Particle prefab that the lolo methods spawn at the gun points.
	/// </summary>
	public GameObject dfd ;

	/// <summary>
	/// Explosion prefab spawned and parented to this turret on death.
	/// </summary>
	public GameObject dfd11 ;

    public bool xxx_die = false;

    public bool check_mau = false;

    /// <summary>
    /// Fade alphas: t for the tru_phao01 sprite and a for the parent sprite, each lowered by 0.01
    /// per frame once check_mau is set.
    /// </summary>
    public float t = 1; public float a = 1.5f;

	// Use this for initialization
	void Start () {
        
        soluong_trusung = 5;
        // Adds a fifth of the base HP per upgrade level: base 100 at level 2 gives 100 + 2 * 100 /
        // 5 = 140.
        HP_Boss = HP_Boss + script_char.bien_nangcap_danchinh * HP_Boss /5f;
        // Kept as the 100% reference for the HP bar percent in reduceHP1.
        hp_bandau = HP_Boss;
    }
	
	// Update is called once per frame
	void Update () {
        // check_mau is set by batdau_lammo, 2 seconds after death, so the fade only runs on a destroyed
        // turret.
        if(check_mau)
        {
            // Lowered per frame rather than per second, so the fade speed follows the frame rate:
            // t goes from 1 to 0 in about 100 frames, and a goes from 1.5 in about 150.
            if (t > 0)
            {
                t = t - 0.01f;
            }
            if (a > 0)
            {
                a = a - 0.01f;
            }
            // Walks the parent's grandchildren and great-grandchildren by name. SetActive(false)
            // leaves hidden smoke in the hierarchy, so the inner branch keeps matching it and
            // re-tints the parent with the current a every frame.
            Transform go = this.transform.parent;
            foreach (Transform child in go.transform)
            {
                foreach (Transform child1 in child.transform)
                {
                    if(child1.name == "WhiteSmoke(Clone)")
                    {
                        child1.gameObject.SetActive(false);
                    }
                    if (child1.name == "tru_phao01")
                    {
                        child1.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, t);
                    }
                    foreach (Transform child2 in child1.transform)
                    {
                        
                        if (child2.name == "WhiteSmoke(Clone)")
                        {
                            child2.gameObject.SetActive(false);
                            go.gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, a);
                        }
                    }
                    
                }
            }
        }
       
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        
        // Tagged bullets pass through until soluong_trusung is 0; after that each one is destroyed
        // here, but this method never lowers HP.
        if (other.tag == "dan" && soluong_trusung == 0)
        {
            // Only when the bullet's dame would not finish the turret does it reveal the HP bar
            // and ask controll_game for the hit effect at this position.
            if (HP_Boss > other.gameObject.GetComponent<danControll>().dame)
            {
                Transform loading_hptruphao = this.transform.parent.FindChild("loading_hptruphao").transform;
                loading_hptruphao.gameObject.SetActive(true);
                Transform game_controll = GameObject.Find("game_controll").transform;
                game_controll.gameObject.GetComponent<controll_game>().vacham_no_mb(this.transform.position);
            }
            Destroy(other.gameObject);
        }
        
    }

    public void reduceHP_NT()
    {
        if (time_bom_boss)
        {
            // Clearing the flag first means each setting of time_bom_boss buys one cut.
            time_bom_boss = false;
            // Takes a sixth of the current HP: 120 becomes 100.
            HP_Boss = HP_Boss - (HP_Boss / 6);
            if (HP_Boss <= 0)
            {
                GameObject exp3 = Instantiate(dfd11, this.transform.position, Quaternion.identity) as GameObject;
                exp3.transform.parent = this.transform;
                this.gameObject.GetComponent<Collider2D>().enabled = false;
                this.gameObject.transform.parent.GetComponent<SpriteRenderer>().color = Color.black;
                Transform parent = this.transform.parent;
                foreach (Transform child in parent.transform)
                {

                    if (child.name == "dongco_f4")
                    {
                        child.gameObject.SetActive(false);

                    }
                }
               
                this.Invoke("batdau_lammo", 2f);
                this.Invoke("xoa_boss", 13f);

                this.Invoke("sound_1", 1f);
                this.Invoke("sound_2", 1.5f);
                this.Invoke("sound_3", 2f);
            }
            if (HP_Boss <= 0 && !xxx_die)
            {
                // Coins land within 3 units of the local position of the first object named boss,
                // whereas reduceHP1 uses the world position of boooosss_01/boss.
                for (int i = 0; i < soluongtien; i++)
                {
                    float x = Random.Range(-3f, 3f);
                    float y = Random.Range(-3f, 3f);
                    Transform boss = GameObject.Find("boss").transform;
                    GameObject tien1 = Instantiate(tien[0], new Vector3(boss.localPosition.x + x, boss.localPosition.y + y, 0), Quaternion.identity) as GameObject;

                }

            }
        }
        
    }

	public void reduceHP1(float hp)
	{
		// Damage is only taken while HP is above 0, and HP is clamped at 0 after; calls after the
		// killing one do nothing.
		if (HP_Boss <= 0) {
			return;
		}
		if (HP_Boss > 0) {
			HP_Boss -= hp;
		}
		if (HP_Boss < 0) {
			HP_Boss = 0;
		}
        Transform loading_hptruphao = this.transform.parent.FindChild("loading_hptruphao").transform;
        // The percent is truncated: with hp_bandau 140 and HP 7 it is 5, so the bar updates; at HP
        // 1 it is (int)0.71 = 0, so the next check hides the bar while the turret still lives.
        if ((int)((HP_Boss / hp_bandau) * 100) > 0)
        {
            loading_hptruphao.gameObject.GetComponent<loading_truphao>().time_hp_loading = (int)(((HP_Boss / hp_bandau) * 100));
            loading_hptruphao.gameObject.GetComponent<loading_truphao>().run_HPPhao_boss();
        }
        if ((int)(((HP_Boss / hp_bandau) * 100)) <= 0)
        {
            loading_hptruphao.gameObject.SetActive(false);
        }
        // Runs at most once, because the guard at the top stops later calls and disabling the
        // collider ends further trigger hits.
        if (HP_Boss <= 0)
        {
            GameObject exp3 = Instantiate(dfd11, this.transform.position, Quaternion.identity) as GameObject;
            exp3.transform.parent = this.transform;
            this.gameObject.GetComponent<Collider2D>().enabled = false;
            this.gameObject.transform.parent.GetComponent<SpriteRenderer>().color = Color.black;
            Transform parent = this.transform.parent;
            foreach (Transform child in parent.transform)
            {

                if (child.name == "dongco_f4")
                {
                    child.gameObject.SetActive(false);

                }
            }

            // Timeline from death: sound_1 at 1 s, sound_2 at 1.5 s, the fade and sound_3 at 2 s,
            // and destruction of the parent at 13 s.
            this.Invoke("batdau_lammo", 2f);
            this.Invoke("xoa_boss", 13f);

            this.Invoke("sound_1", 1f);
            this.Invoke("sound_2", 1.5f);
            this.Invoke("sound_3", 2f);
            for (int i = 0; i < soluongtien; i++)
            {
                float x = Random.Range(-3f, 3f);
                float y = Random.Range(-3f, 3f);
                Transform boss = GameObject.Find("boooosss_01").transform.FindChild("boss").transform;
                GameObject tien1 = Instantiate(tien[0], new Vector3(boss.position.x + x, boss.position.y + y, 0), Quaternion.identity) as GameObject;

            }

        }
    }
    void sound_1()
    {
        Transform play = GameObject.Find("sound_boss_no1").transform;

        // Skipped when the global sound pause is on or this shared sound object is already
        // playing, so a second turret dying close by won't restart it.
        if (!btnSound.sound_pau && !play.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            play.GetComponent<AudioSource>().volume = 1f;
            play.gameObject.GetComponent<AudioSource>().Play();
        }
    }
    void sound_2()
    {
        Transform play = GameObject.Find("sound_boss_no2").transform;

        if (!btnSound.sound_pau && !play.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            play.GetComponent<AudioSource>().volume = 1f;
            play.gameObject.GetComponent<AudioSource>().Play();
        }
    }

    void sound_3()
    {
        Transform play = GameObject.Find("sound_boss_no3").transform;

        if (!btnSound.sound_pau && !play.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            play.GetComponent<AudioSource>().volume = 1f;
            play.gameObject.GetComponent<AudioSource>().Play();
        }
    }

    void batdau_lammo()
    {
        // Starts the per-frame fade in Update.
        check_mau = true;
        // Raises boss_02.soluong_boss_chet by one per turret death, stopping at 2.
        if (boss_02.soluong_boss_chet < 2)
        {
            boss_02.soluong_boss_chet++;
        }
        
    }

    void xoa_boss()
    {
        // Destroys the whole turret object, taking this component and every effect parented to it
        // along.
        Destroy(this.transform.parent.gameObject);
        
    }

    public void lolo()
    {
        // Looks the gun point up by path on each call. The effect draws one sorting order above
        // the turret's parent sprite in the same layer, and is parented here so it vanishes with
        // the turret.
        Transform u_sung = GameObject.Find("boooosss_01").transform.FindChild("boss").FindChild("u_sung_1");
        GameObject exp3 = Instantiate(dfd, u_sung.position, Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo1()
    {
        Transform u_sung = GameObject.Find("boooosss_01").transform.FindChild("boss").FindChild("u_sung_2");
        // As lolo, but at u_sung_2, shifted 1 unit left and placed at z 1.
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x - 1, u_sung.position.y, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo2()
    {
        Transform u_sung = GameObject.Find("boooosss_01").transform.FindChild("boss").FindChild("u_sung_3");
        // As lolo1, but at u_sung_3, shifted 1 unit right.
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x + 1, u_sung.position.y, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo3()
    {
        Transform u_sung = GameObject.Find("boooosss_01").transform.FindChild("boss").FindChild("u_sung_4");
        // As lolo1, but at u_sung_4, shifted 1 unit left and 1 down.
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x - 1, u_sung.position.y - 1, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo4()
    {
        Transform u_sung = GameObject.Find("boooosss_01").transform.FindChild("boss").FindChild("u_sung_5");
        // As lolo1, but at u_sung_5, shifted 1 unit right and 1 up.
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x + 1, u_sung.position.y + 1, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
}
