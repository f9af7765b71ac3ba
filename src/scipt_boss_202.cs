/*
 * Controls one destructible turret of the second boss, found under boooosss_02, whose fading
 * sprite is tru_phao02. Start boosts HP with the upgrade level and saves it as the bar's full
 * value. reduceHP1 applies direct damage and reduceHP_NT a one-sixth cut while time_bom_boss is
 * set; either one, on reaching 0 HP, triggers the death sequence. That sequence is an explosion,
 * coins and timed Invoke calls for sounds, the batdau_lammo fade and the xoa_boss removal. Update
 * carries out the fade, and the lolo methods place particle effects at five gun points.
 */
using UnityEngine;
using UnityEngine.UI;
public class scipt_boss_202 : controll_dich
{
	public float HP_Boss = 0;

	/// <summary>
	/// Coins dropped around the boss on death.
	/// </summary>
	public int soluongtien = 0;

    /// <summary>
    /// Shared by every instance of this class; Start sets it to 5, and bullets are handled in
    /// OnTriggerEnter2D only while it is 0.
    /// </summary>
    public static int soluong_trusung = 0;
    /// <summary>
    /// Effect spawned by the lolo methods.
    /// </summary>
    public GameObject dfd ;

	/// <summary>
	/// Death explosion, parented to this turret.
	/// </summary>
	public GameObject dfd11 ;

    public bool xxx_die = false;

    public bool check_mau = false;

    /// <summary>
    /// Alpha for tru_phao02 (t) and for the parent sprite (a); both drop 0.01 per frame during the
    /// fade.
    /// </summary>
    public float t = 1; public float a = 1.5f;

	// Use this for initialization
	void Start () {
        soluong_trusung = 5;
        // Base HP plus a fifth of it per upgrade level: base 50 at level 3 gives 50 + 3 * 50 / 5 =
        // 80.
        HP_Boss = HP_Boss + script_char.bien_nangcap_danchinh * HP_Boss /5f;
        // Divides the current HP in reduceHP1 to get the bar percent.
        hp_bandau = HP_Boss;
    }
	
	// Update is called once per frame
	void Update () {
        // Only true from 2 s after death, set by batdau_lammo.
        if (check_mau)
        {
            // Frame-based steps: about 100 frames bring t from 1 to 0, and about 150 bring a from
            // 1.5 to 0, whatever the frame rate.
            if (t > 0)
            {
                t = t - 0.01f;
            }
            if (a > 0)
            {
                a = a - 0.01f;
            }
            // Hidden smoke objects stay in the hierarchy, so each frame the nested loop finds them
            // again, hides them again and re-applies alpha a to the parent.
            Transform go = this.transform.parent;
            foreach (Transform child in go.transform)
            {
                foreach (Transform child1 in child.transform)
                {
                    if (child1.name == "WhiteSmoke(Clone)")
                    {
                        child1.gameObject.SetActive(false);
                    }
                    if (child1.name == "tru_phao02")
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
        
        // Until soluong_trusung reaches 0, bullets are left alone; from then on they are
        // destroyed, with no HP change in this method.
        if (other.tag == "dan" && soluong_trusung == 0)
        {
            // The bar and the controll_game hit effect appear only when the bullet's dame is less
            // than the remaining HP.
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
            // Resetting the flag limits each setting of time_bom_boss to one cut.
            time_bom_boss = false;
            // Removes a sixth of what is left: 60 becomes 50.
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
                // Offsets of up to 3 units are added to the local position of the first object
                // named boss, not the boooosss_02/boss world position used in reduceHP1.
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
		// Subtract only while alive, then clamp to 0 so the percent is never negative; calls after
		// the killing one do nothing.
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
        // Truncated percent: with hp_bandau 80 and HP 20 it is 25, which updates the bar; at HP
        // 0.5 it is (int)0.625 = 0, which hides the bar before death.
        if ((int)((HP_Boss / hp_bandau) * 100) > 0)
        {
            loading_hptruphao.gameObject.GetComponent<loading_truphao>().time_hp_loading = (int)(((HP_Boss / hp_bandau) * 100));
            loading_hptruphao.gameObject.GetComponent<loading_truphao>().run_HPPhao_boss();
        }
        if ((int)(((HP_Boss / hp_bandau) * 100)) <= 0)
        {
            loading_hptruphao.gameObject.SetActive(false);
        }
        // Entered once: later calls return at the top, and the collider is switched off just
        // below.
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

            // After death: sound_1 at 1 s, sound_2 at 1.5 s, the fade plus sound_3 at 2 s, and
            // removal of the parent at 13 s.
            this.Invoke("batdau_lammo", 2f);
            this.Invoke("xoa_boss", 13f);

            this.Invoke("sound_1", 1f);
            this.Invoke("sound_2", 1.5f);
            this.Invoke("sound_3", 2f);
            for (int i = 0; i < soluongtien; i++)
            {
                float x = Random.Range(-3f, 3f);
                float y = Random.Range(-3f, 3f);
                Transform boss = GameObject.Find("boooosss_02").transform.FindChild("boss").transform;
                GameObject tien1 = Instantiate(tien[0], new Vector3(boss.position.x + x, boss.position.y + y, 0), Quaternion.identity) as GameObject;

            }

        }
    }
    void sound_1()
    {
        Transform play = GameObject.Find("sound_boss_no1").transform;

        // Plays at full volume only if sound isn't paused and the named source isn't already
        // playing.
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
        // Lets Update begin fading the sprites.
        check_mau = true;
        // Counts turret deaths on boss_02.soluong_boss_chet, stopping at 2.
        if (boss_02.soluong_boss_chet < 2)
        {
            boss_02.soluong_boss_chet++;
        }

    }
    void xoa_boss()
    {
        // Removing the parent also removes this turret and the effects attached to it.
        Destroy(this.transform.parent.gameObject);
        
    }

    public void lolo()
    {
        // Each lolo finds its gun point by path, draws the effect one order above the parent
        // sprite in its layer, and parents it here.
        Transform u_sung = GameObject.Find("boooosss_02").transform.FindChild("boss").FindChild("u_sung_1");
        GameObject exp3 = Instantiate(dfd, u_sung.position, Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo1()
    {
        // u_sung_2, 1 unit left, z 1.
        Transform u_sung = GameObject.Find("boooosss_02").transform.FindChild("boss").FindChild("u_sung_2");
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x - 1, u_sung.position.y, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo2()
    {
        // u_sung_3, 1 unit right, z 1.
        Transform u_sung = GameObject.Find("boooosss_02").transform.FindChild("boss").FindChild("u_sung_3");
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x + 1, u_sung.position.y, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo3()
    {
        // u_sung_4, 1 unit left and down, z 1.
        Transform u_sung = GameObject.Find("boooosss_02").transform.FindChild("boss").FindChild("u_sung_4");
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x - 1, u_sung.position.y - 1, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
    public void lolo4()
    {
        // u_sung_5, 1 unit right and up, z 1.
        Transform u_sung = GameObject.Find("boooosss_02").transform.FindChild("boss").FindChild("u_sung_5");
        GameObject exp3 = Instantiate(dfd, new Vector3(u_sung.position.x + 1, u_sung.position.y + 1, 1), Quaternion.identity) as GameObject;

        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
        exp3.gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.transform.parent.gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
        exp3.transform.parent = this.transform;
    }
}
