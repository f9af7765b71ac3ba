/*
 * Drives one enemy object in a vertical shooter: each frame it moves down, it fires on a timer
 * while on screen, and it counts damage until it explodes and drops coin objects. Start picks the
 * first-shot delay and, for game levels 1 to 3, overrides HP by object name, so name checks decide
 * most behaviour throughout. Damage arrives through reduceHP, dich_nguyentu or a trigger contact;
 * on death the object is shrunk to zero scale, an explosion is spawned, and xuathien_tien runs
 * half a second later to drop coins and destroy it. Kill and leave counts are written into shared
 * controll_game arrays indexed by ma_dich, which decide the round message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controll_dich : MonoBehaviour
{
    /// <summary>
    /// Units per second along the object's own down axis; Update multiplies it by Time.deltaTime.
    /// </summary>
    public float speed_bay;//toc do bay cua dich
    /// <summary>
    /// Only element 0 is ever instantiated by dan_sinh; if the array is empty, nothing is fired.
    /// </summary>
    public GameObject[] loai_dan;//loai dan dich
    public float HP_dich;//hp dich
    /// <summary>
    /// Each non-null entry gets one bullet per dan_sinh call, placed at that entry's position.
    /// </summary>
    public GameObject[] vitri_dan;//vi tri tao dan
    /// <summary>
    /// Repeat interval in seconds passed to InvokeRepeating in Start; mb2(Clone) ignores it and
    /// fires only once.
    /// </summary>
    public float tocdo_dan;//toc do tao dan
    /// <summary>
    /// When true, bullets fly straight down; when false, dan_sinh aims them at char_main.
    /// </summary>
    public bool co_muc_tieu;//co bam muc tieu chua
    /// <summary>
    /// Set by OnBecameVisible and OnBecameInvisible; dan_sinh fires nothing while it is false.
    /// </summary>
    public bool canShoot; //check visible object.
    public int numRocket; //check rocket
    //////////////////no bum
    public GameObject no_bum;
    public GameObject[] tien;
    public int duongbay_name;//chon duong bay cho map nao
    public float RD_Dan_sinh;// random thoi gian tao ra dan
    ////duoi nay cua com map game MB
    public int ma_dich; //check duongbay
    /// <summary>
    /// Target for ma_autodie[ma_dich] + ma_duongbay[ma_dich]; the round message is chosen only when
    /// the sum hits this value exactly.
    /// </summary>
    public int dieukien_die;//de biet so luong dich su duoc that bai cho vong map
    /// <summary>
    /// Number of tien[0] coins scattered by xuathien_tien for thung_hang and the two USUNG_XEO
    /// objects.
    /// </summary>
    public int soluongtien_new;//so luong tien duoc roi ra
    /// <summary>
    /// Health at spawn, recorded by Start for health-bar objects and used by reduceHP as the 100
    /// percent reference.
    /// </summary>
    public float hp_bandau;

    ///ham ket noi voi bom boss

    public static bool time_bom_boss = false;
    /// <summary>
    /// Previous coin index for scene-placed mb_b1, mb_b2 and mb_c1, used to shift a repeated roll
    /// to the next index.
    /// </summary>
    private int fix_random = 0;
    /// <summary>
    /// Guards every death path so the kill count, explosion and coin drop happen once even when
    /// more hits land after HP reaches zero.
    /// </summary>
    private bool da_chet = false;
    // Use this for initialization
    protected void Start()
    {
        // Instantiate adds "(Clone)" to a copy's name, so these checks tell spawned copies from
        // objects placed in the scene; everything not named here gets the default timer.
        if (gameObject.name != "tructhang_DUONGBAY(Clone)" && gameObject.name != "mb2(Clone)" && gameObject.name != "tructhang_DUONGBAY")
        {
             // Integer Random.Range excludes its maximum, so the first shot comes after 3 or 4
             // seconds.
             int time_ban_dau=Random.Range(3,5);
            if (RD_Dan_sinh == 0)
            {

              
                // Both branches start the same repeating timer: first call after time_ban_dau
                // seconds, then every tocdo_dan seconds.
                InvokeRepeating("dan_sinh", time_ban_dau, tocdo_dan);
                
            }
            else
            {
                InvokeRepeating("dan_sinh", time_ban_dau, tocdo_dan);
            }
        }
        if (gameObject.name == "tructhang_DUONGBAY(Clone)")
        {
            // Integer range gives a first delay of 1 or 2 seconds.
            InvokeRepeating("dan_sinh", Random.Range(1, 3), tocdo_dan);
        }
        if (gameObject.name == "tructhang_DUONGBAY")
        {
            // Random.Range(2, 3) can only return 2, so this delay is fixed.
            InvokeRepeating("dan_sinh", Random.Range(2, 3), tocdo_dan);
        }
        if (gameObject.name == "mb2(Clone)")
        {
            // Invoke runs once, so this object fires a single volley two seconds after spawning.
            Invoke("dan_sinh", 2);
        }
        //BẮT ĐẦU SETTING CHO 2 DÒNG MÁY BAY MB_B1, MB_B2
        /////
        if (controll_game.lever_game == 1)
        {
            // On levels 1 to 3 these values replace whatever HP the inspector set; on any other
            // level the inspector value is kept.
            if (gameObject.name == "mb_b1(Clone)" || gameObject.name == "mb_b1")
            {
                HP_dich = 30;
            }
            if (gameObject.name == "mb_b2(Clone)" || gameObject.name == "mb_b2")
            {
                HP_dich = 40;
            }
            if (gameObject.name == "MiG_25(Clone)")
            {
                HP_dich = 80;
            }
            if (gameObject.name == "phithuyen(Clone)")
            {
                HP_dich = 100;
            }
            if (gameObject.name == "phithuyento(Clone)")
            {
                HP_dich = 120;
            }
            if (gameObject.name == "tructhang(Clone)")
            {
                HP_dich = 200;
            }
            if (gameObject.name == "trusung(Clone)")
            {
                HP_dich = 170;
            }
        }
        if (controll_game.lever_game == 2)
        {
            // Level 2 raises most values; objects not named in the block keep their current HP.
            if (gameObject.name == "mb_b1(Clone)" || gameObject.name == "mb_b1")
            {
                HP_dich = 40;
            }
            if (gameObject.name == "mb_b2(Clone)")
            {
                HP_dich = 50;
            }
            if (gameObject.name == "mb_c1(Clone)")
            {
                HP_dich = 60;
            }
            if (gameObject.name == "MiG_25(Clone)")
            {
                HP_dich = 90;
            }
            if (gameObject.name == "phithuyen(Clone)")
            {
                HP_dich = 120;
            }
            if (gameObject.name == "phithuyento(Clone)")
            {
                HP_dich = 140;
            }
            if (gameObject.name == "tructhang(Clone)")
            {
                HP_dich = 250;
            }
            if (gameObject.name == "trusung(Clone)")
            {
                HP_dich = 200;
            }
        }
        if (controll_game.lever_game == 3)
        {
            // Level 3 repeats the same names with higher HP; tructhang and trusung stay the same
            // as on level 2.
            if (gameObject.name == "mb_b1(Clone)" || gameObject.name == "mb_b1")
            {
                HP_dich = 50;
            }
            if (gameObject.name == "mb_b2(Clone)")
            {
                HP_dich = 60;
            }
            if (gameObject.name == "mb_c1(Clone)")
            {
                HP_dich = 70;
            }
            if (gameObject.name == "MiG_25(Clone)")
            {
                HP_dich = 100;
            }
            if (gameObject.name == "phithuyen(Clone)")
            {
                HP_dich = 130;
            }
            if (gameObject.name == "phithuyento(Clone)")
            {
                HP_dich = 150;
            }
            if (gameObject.name == "tructhang(Clone)")
            {
                HP_dich = 250;
            }
            if (gameObject.name == "trusung(Clone)")
            {
                HP_dich = 200;
            }
        }
        // Runs after the level overrides, so hp_bandau holds the adjusted HP; these are the
        // objects that reduceHP shows with a percentage bar.
        if (gameObject.name == "trusung(Clone)" || gameObject.name == "nhamay_nguyentu(Clone)" || gameObject.name == "phithuyento2" || gameObject.name == "phithuyen(Clone)" ||
            gameObject.name == "trusung_2sung(Clone)" || gameObject.name == "USUNG_6NONG(Clone)" || gameObject.name == "USUNG_XEOHOADOC(Clone)" ||
            gameObject.name == "USUNG_XEOHOANGANG(Clone)" || gameObject.name == "XETANG_phai(Clone)" || gameObject.name == "XETANG_thang(Clone)" || gameObject.name == "XETANG_trai(Clone)")
            {
            hp_bandau = HP_dich;
        }
        
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // While click_main.check_stop is set the object stays still, but the bounds checks below
        // still run.
        if (!click_main.check_stop)
            transform.Translate(Vector3.down * speed_bay * Time.deltaTime);
        // Objects named in the list below are destroyed once they pass y = -34; objects not named
        // are left in the scene.
        if (transform.position.y < -34)
        {
            if (gameObject.name == "mb_b1(Clone)" || gameObject.name == "mb_b2" || gameObject.name == "mb_c1(Clone)" || gameObject.name == "mb_b1" || gameObject.name == "mb_c1" || gameObject.name == "nhamay_nguyentu(Clone)" ||
                gameObject.name == "phithuyen(Clone)" || gameObject.name == "phithuyento(Clone)" || gameObject.name == "trusung(Clone)" ||
                gameObject.name == "XETANG_phai(Clone)" || gameObject.name == "XETANG_thang(Clone)" || gameObject.name == "XETANG_trai(Clone)" || gameObject.name == "USUNG_XEOHOANGANG(Clone)")
            {
                Destroy(gameObject);
            }
            if (gameObject.name == "mb_b2(Clone)")
            {
                Destroy(gameObject);
            }
        }
        // These four names are destroyed as soon as their y drops under 44, whatever the -34 check
        // above does.
        if (gameObject.name == "MiG_25(Clone)" || gameObject.name == "Su_35_ngang(Clone)"||gameObject.name== "su_300(Clone)" || gameObject.name == "tructhang(Clone)")
        {
            if (transform.position.y < 44)
            {
                Destroy(gameObject);
            }
        }
    }

    // This function is called when this object becomes visible.
    void OnBecameVisible()
    {
        // Unity calls this when any renderer on the object becomes visible to a camera, which lets
        // dan_sinh start firing.
        canShoot = true;
    }
    // This function is called when this object becomes invisible.
    void OnBecameInvisible()
    {
        canShoot = false;
    }
    /// <summary>
    /// Contact handling runs only in the scene named main1; in other scenes touches have no effect
    /// here.
    /// </summary>
    protected void OnTriggerEnter2D(Collider2D other)
    {
        
        if (Application.loadedLevelName == "main1")
        {
            // Contact with a maybay-tagged object destroys that object and costs this enemy 50 HP
            // through reduceHP, so the normal death path applies.
            if (other.tag == "maybay")
            {
                Destroy(other.gameObject);
                reduceHP(50f);
            }
            // The enemy is destroyed on touching box_chandan whatever ma_dich is, but it is
            // counted only when ma_dich is not 0.
            if (other.tag == "box_chandan")
            {
                if (ma_dich != 0)
                {
                    Transform layer = GameObject.Find("game_controll").transform;
                    // Counts this enemy in ma_autodie, the partner counter to ma_duongbay that
                    // reduceHP raises on a kill.
                    layer.gameObject.GetComponent<controll_game>().ma_autodie[ma_dich]++;
                    // Example with dieukien_die = 10: ma_autodie 2 plus ma_duongbay 8 equals 10,
                    // and 8 >= 10 * 7 / 10 = 7, so check_hientext becomes 2.
                    if (layer.gameObject.GetComponent<controll_game>().ma_autodie[ma_dich] + layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] == dieukien_die)
                    {
                        // All enemies of this group were killed, which gives the highest message
                        // value, 3.
                        if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] == dieukien_die)
                        {
                            controll_game.check_hientext = 3;
                            Transform layer1 = GameObject.Find("game_controll").transform;
                            layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();
                            layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] = 0;
                        }
                        else
                        if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] >= dieukien_die * 7 / 10)
                        {
                            controll_game.check_hientext = 2;
                            Transform layer1 = GameObject.Find("game_controll").transform;
                            layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();
                            layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] = 0;
                        }
                        else
                        if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] >= dieukien_die * 3 / 10)
                        {
                            controll_game.check_hientext = 1;
                            Transform layer1 = GameObject.Find("game_controll").transform;
                            layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();
                            layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] = 0;
                        }
                    }
                }

                Destroy(gameObject);
            }

        }
        
    }

    /// <summary>
    /// Called by the timers set in Start; each call fires one bullet from every spawn point, or
    /// nothing if the game is stopped or the object is off screen.
    /// </summary>
    public void dan_sinh()
    {
        
        if (!click_main.check_stop && canShoot)
        {
            foreach (var item in vitri_dan)
            {

                // Null spawn points are skipped; an empty loai_dan means no bullet from any point.
                if (loai_dan.Length > 0 && item != null)
                {
                    var midan = (GameObject)Instantiate(loai_dan[0],
                                    item.transform.position,
                                    Quaternion.identity);
                    // One below this enemy's sorting order, so the new bullet is drawn behind it.
                    midan.gameObject.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder - 1;
                    //set gia tri cho dan doi phong0
                    if (gameObject.name == "mb_b1" || gameObject.name == "mb_b2" || gameObject.name == "mb_c1" )
                    {
                        // Upgrade levels 0 to 5 add 2, 4, 6, 7, 8 or 10 damage; any other value
                        // adds nothing.
                        if (script_char.bien_nangcap_danchinh == 0)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 2;
                        }
                        else if (script_char.bien_nangcap_danchinh == 1)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 4;
                        }
                        else if (script_char.bien_nangcap_danchinh == 2)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 6;
                        }
                        else if (script_char.bien_nangcap_danchinh == 3)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 7;
                        }
                        else if (script_char.bien_nangcap_danchinh == 4)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 8;
                        }
                        else if (script_char.bien_nangcap_danchinh == 5)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 10;
                        }
                        // Game level 1 to 5 adds 2 to 6 more. Example: upgrade 2 and level 3 give
                        // 6 + 4 = 10 on top of the prefab damage.
                        if (controll_game.lever_game == 1)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame+2;
                        }
                        else if (controll_game.lever_game == 2)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 3;
                        }
                        else if (controll_game.lever_game == 3)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 4;
                        }
                        else if (controll_game.lever_game == 4)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 5;
                        }
                        else if (controll_game.lever_game == 5)
                        {
                            midan.gameObject.GetComponent<danControll>().dame = midan.gameObject.GetComponent<danControll>().dame + 6;
                        }
                    }
                    // The three names excluded here leave the bullet's direction at whatever its
                    // prefab holds.
                    if (gameObject.name != "tructhang(Clone)" && gameObject.name != "tructhang_DUONGBAY" && gameObject.name != "mb2(Clone)")
                    {
                        if (co_muc_tieu)
                        {
                            midan.GetComponent<script_dandich>().huong_danbay = Vector3.down;
                        }
                        else
                        {
                            // Aims from the spawn point at char_main's current position; the
                            // normalized vector gives only the direction. If char_main is absent,
                            // the bullet is left unchanged.
                            GameObject mucTieu = GameObject.Find("char_main");
                            if (mucTieu != null)
                            {
                                midan.GetComponent<script_dandich>().co_muc_tieu = true;
                                midan.GetComponent<script_dandich>().huong_danbay = (mucTieu.transform.position - item.transform.position).normalized;
                            }

                        }
                    }
                }
            }

        }
    }

    //ham nay de tru mau cua dich
    public void reduceHP(float hp)
    {
        // Needs an object with this exact name and an AudioSource; the sound is not restarted
        // while it is already playing, so rapid hits don't cut it off.
        Transform sound_vu_no = GameObject.Find("sound_small enemies explosion").transform;
        if (!btnSound.sound_pau && !sound_vu_no.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            sound_vu_no.GetComponent<AudioSource>().volume = 1;
            sound_vu_no.gameObject.GetComponent<AudioSource>().Play();
        }
        // Ordinary enemies: every name not in the health-bar list, and only in scene main1.
        // phithuyento2 is excluded here but handled by the health-bar branch below.
        if (gameObject.name != "trusung(Clone)" && gameObject.name != "nhamay_nguyentu(Clone)" && gameObject.name != "phithuyen(Clone)" && gameObject.name != "phithuyento2" &&
            gameObject.name != "trusung_2sung(Clone)" && gameObject.name != "USUNG_6NONG(Clone)" && gameObject.name != "USUNG_XEOHOADOC(Clone)" &&
            gameObject.name != "USUNG_XEOHOANGANG(Clone)" && gameObject.name != "XETANG_phai(Clone)" && gameObject.name != "XETANG_thang(Clone)" && gameObject.name != "XETANG_trai(Clone)" &&
            Application.loadedLevelName == "main1")
        {
            HP_dich -= hp;
            // The death path runs once; later hits find da_chet set. Scale 0 hides the enemy
            // while it still exists until xuathien_tien destroys it.
            if (HP_dich <= 0 && !da_chet)
            {
                da_chet = true;
                // Besides the global kill count, the kill is added to this enemy group's
                // ma_duongbay, which is checked against dieukien_die just as in OnTriggerEnter2D.
                controll_game.maybay_die++;
                //dua id len layer tong
                Transform layer = GameObject.Find("game_controll").transform;
                //kiem tra de dich bttb nao
                layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich]++;
                if (layer.gameObject.GetComponent<controll_game>().ma_autodie[ma_dich] + layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] == dieukien_die)
                {
                    if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] == dieukien_die)
                    {
                        controll_game.check_hientext = 3;
                        Transform layer1 = GameObject.Find("game_controll").transform;
                        layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();
                        layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] = 0;
                    }
                    else
                    if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] >= dieukien_die * 7 / 10)
                    {
                        controll_game.check_hientext = 2;
                        Transform layer1 = GameObject.Find("game_controll").transform;
                        layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();
                        layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] = 0;
                    }
                    else
                    if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] >= dieukien_die * 3 / 10)
                    {
                        controll_game.check_hientext = 1;
                        Transform layer1 = GameObject.Find("game_controll").transform;
                        layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();
                        layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] = 0;
                    }
                }
                // The object shrinks to zero scale but stays alive so that the delayed
                // xuathien_tien can still run on it.
                transform.localScale = new Vector3(0, 0, 0);
                GameObject no = (GameObject)Instantiate(no_bum, transform.position, transform.rotation);
                // Copies this enemy's sorting order and layer to each explosion child that has
                // layer_no, so the blast draws at the enemy's depth.
                foreach (Transform child in no.transform)
                {
                    if (child.gameObject.GetComponent<layer_no>() != null)
                    {
                        child.gameObject.GetComponent<layer_no>().Orderlaer = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                        child.gameObject.GetComponent<layer_no>().namelayer = gameObject.GetComponent<SpriteRenderer>().sortingLayerName;
                    }
                }
                // xuathien_tien drops the coins and destroys the object after half a second.
                Invoke("xuathien_tien", 0.5f);
            }


        }
        // Health-bar objects take damage in any scene and never touch ma_duongbay, so they do not
        // count toward dieukien_die.
        if (gameObject.name == "trusung(Clone)" || gameObject.name == "nhamay_nguyentu(Clone)" || gameObject.name == "phithuyen(Clone)" ||
            gameObject.name == "trusung_2sung(Clone)" || gameObject.name == "USUNG_6NONG(Clone)" || gameObject.name == "USUNG_XEOHOADOC(Clone)" ||
            gameObject.name == "USUNG_XEOHOANGANG(Clone)" || gameObject.name == "XETANG_phai(Clone)" || gameObject.name == "XETANG_thang(Clone)" || gameObject.name == "XETANG_trai(Clone)" || gameObject.name == "phithuyento2")
        {
            // Damage applies only while HP is above zero, but one large hit can still push it
            // below zero before the clamp at death.
            if (HP_dich > 0)
            {
                HP_dich -= hp;
            }
            //cho load truPhao thanh phan tram mau
            Transform load_truphao = transform.FindChild("load_truphao").transform;
            // Requires a child named load_truphao; FindChild returns null when it is absent, and
            // reading .transform then throws.
            load_truphao.gameObject.SetActive(true);
            // Percent is truncated to an int. Example: hp_bandau 200 and HP_dich 170 give 85; HP 1
            // gives 0.5, which truncates to 0 and hides the bar.
            if ((int)((HP_dich / hp_bandau) * 100) > 0)
            {
                load_truphao.gameObject.GetComponent<loading_truphao>().time_hp_loading = (int)((HP_dich / hp_bandau) * 100);
            //cap nhat lai hinh anh load truphao
                load_truphao.gameObject.GetComponent<loading_truphao>().run_HPTruP();
            }
            // At 0 percent or below, the bar is hidden instead of updated.
            if ((int)((HP_dich / hp_bandau) * 100) <= 0)
            {
                load_truphao.gameObject.SetActive(false);
            }
            if (HP_dich <= 0 && !da_chet)
            {
                da_chet = true;
                // Clamped to 0 so that any percentage read later never shows a negative value.
                HP_dich = 0;
                controll_game.maybay_die++;
                Debug.Log(controll_game.maybay_die);
                transform.localScale = new Vector3(0, 0, 0);
                GameObject no = (GameObject)Instantiate(no_bum, transform.position, transform.rotation);
                Invoke("xuathien_tien", 0.5f);
            }
        }

    }
    //ham nay chi co dich nguyen tu of map 1
    public void dich_nguyentu(float hp)
    {
        // Subtracts with no scene or name check, unlike reduceHP; the explosion sound plays only
        // on the killing hit.
        HP_dich -= hp;
        if (HP_dich <= 0 && !da_chet)
        {
            da_chet = true;
            Transform sound_vu_no = GameObject.Find("sound_small enemies explosion").transform;
            if (!btnSound.sound_pau && !sound_vu_no.gameObject.GetComponent<AudioSource>().isPlaying)
            {
                sound_vu_no.GetComponent<AudioSource>().volume = 1;
                sound_vu_no.gameObject.GetComponent<AudioSource>().Play();
            }
            controll_game.maybay_die++;
            Debug.Log(controll_game.maybay_die);
            //dua id len layer tong
            Transform layer = GameObject.Find("game_controll").transform;
            //kiem tra de dich bttb nao
            layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich]++;
            // Same threshold check as reduceHP, but ma_duongbay is not set back to 0 after the
            // message here.
            if (layer.gameObject.GetComponent<controll_game>().ma_autodie[ma_dich] + layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] == dieukien_die)
            {
                if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] == dieukien_die)
                {
                    controll_game.check_hientext = 3;
                    Transform layer1 = GameObject.Find("game_controll").transform;
                    layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();

                }
                else
                if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] >= dieukien_die * 7 / 10)
                {
                    controll_game.check_hientext = 2;
                    Transform layer1 = GameObject.Find("game_controll").transform;
                    layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();

                }
                else
                if (layer.gameObject.GetComponent<controll_game>().ma_duongbay[ma_dich] >= dieukien_die * 3 / 10)
                {
                    controll_game.check_hientext = 1;
                    Transform layer1 = GameObject.Find("game_controll").transform;
                    layer1.gameObject.GetComponent<controll_game>().thongbao_clgt();

                }
            }
            
            // Same shrink, explosion and delayed coin drop as the reduceHP death path, without
            // copying the sorting layer to the explosion children.
            transform.localScale = new Vector3(0, 0, 0);
            GameObject no = (GameObject)Instantiate(no_bum, transform.position, transform.rotation);
            Invoke("xuathien_tien", 0.5f);
        }
    }
    /// <summary>
    /// Picks the coin drop and score by object name, then destroys the object; a name that matches
    /// no branch drops nothing but is still destroyed.
    /// </summary>
    void xuathien_tien()
    {
        // Spawned copies of these enemies drop one tien[0] and raise the global spawned-coin
        // count.
        if (gameObject.name == "mb_b1(Clone)" || gameObject.name == "mb_b2(Clone)" || gameObject.name == "mb_c1(Clone)" || gameObject.name == "duongbay(Clone)" || gameObject.name == "trusung(Clone)")
        {
            controll_game.tien_sinh_ra++;
            GameObject n = (GameObject)Instantiate(tien[0], transform.position, Quaternion.identity);
        }
        if (gameObject.name == "mb_b1" || gameObject.name == "mb_b2" || gameObject.name == "mb_c1")
        {
            controll_game.tien_sinh_ra++;
            // Scene-placed planes roll any index. If it equals fix_random it moves up one, and it
            // wraps past the end. Example: length 3, roll 0 with fix_random 0 gives 1; a shift to
            // 3 would become 0.
            int random = Random.Range(0, tien.Length);
            if (random == fix_random)
            {
                random++;
            }
            if (random == tien.Length)
            {
                random = 0;
            }
            fix_random = random;
            GameObject n = (GameObject)Instantiate(tien[random], transform.position, Quaternion.identity);
        }
        if (gameObject.name == "phithuyen(Clone)" || gameObject.name == "XETANG_phai(Clone)" || gameObject.name == "XETANG_thang(Clone)" || gameObject.name == "XETANG_trai(Clone)")
        {
            // Adds 10 to both score counters, then drops one of tien[0] to tien[3], so tien needs
            // at least four entries.
            socre_timdiem.score = socre_timdiem.score + 10;
            
            score_coin_formap.score = score_coin_formap.score + 10;
            int random = Random.Range(0, 4);
            GameObject n = (GameObject)Instantiate(tien[random], transform.position, Quaternion.identity);
        }
        if (gameObject.name == "thung_hang(Clone)")
        {
            // Scatters soluongtien_new copies of tien[0] within ±3 units of localPosition, at z =
            // 0, each counted in tien_sinh_ra.
            for (int i = 0; i < soluongtien_new; i++)
            {
                float x = Random.Range(-3f, 3f);
                float y = Random.Range(-3f, 3f);
                GameObject n = (GameObject)Instantiate(tien[0], new Vector3(transform.localPosition.x + x, transform.localPosition.y + y, 0), Quaternion.identity);
                controll_game.tien_sinh_ra = controll_game.tien_sinh_ra + 1;
            }
        }
        if (gameObject.name == "USUNG_XEOHOADOC(Clone)" || gameObject.name == "USUNG_XEOHOANGANG(Clone)")
        {
            // Same scatter as thung_hang, with 15 points added to both score counters.
            socre_timdiem.score = socre_timdiem.score + 15;
            
            score_coin_formap.score = score_coin_formap.score + 15;
            for (int i = 0; i < soluongtien_new; i++)
            {
                float x = Random.Range(-3f, 3f);
                float y = Random.Range(-3f, 3f);
                GameObject n = (GameObject)Instantiate(tien[0], new Vector3(transform.localPosition.x + x, transform.localPosition.y + y, 0), Quaternion.identity);
                controll_game.tien_sinh_ra = controll_game.tien_sinh_ra + 1;
            }
        }
        if (gameObject.name == "phithuyento(Clone)")
        {
            socre_timdiem.score = socre_timdiem.score + 20;
            
            score_coin_formap.score = score_coin_formap.score + 20;
            // Index runs 0 to 6, so tien must hold at least seven entries for this object.
            int random = Random.Range(0, 7);
            GameObject n = (GameObject)Instantiate(tien[random], transform.position, Quaternion.identity);
        }
        if (gameObject.name == "trusung_2sung(Clone)" || gameObject.name == "USUNG_6NONG(Clone)")
        {
            // Any entry of tien may be chosen; this branch changes neither the score nor
            // tien_sinh_ra.
            int random = Random.Range(0, tien.Length);
            GameObject n = (GameObject)Instantiate(tien[random], transform.position, Quaternion.identity);
        }
        // In scene main_demo, scene-placed phithuyen and phithuyento drop one tien[0] each.
        if (SceneManager.GetActiveScene().name == "main_demo")
        {
            if (gameObject.name == "phithuyen")
            {
                GameObject n = (GameObject)Instantiate(tien[0], transform.position, Quaternion.identity);
            }
            if (gameObject.name == "phithuyento")
            {
                GameObject n = (GameObject)Instantiate(tien[0], transform.position, Quaternion.identity);
            }
        }
        // Runs for every object after any drop above, ending the zero-scale phase started by the
        // death path.
        Destroy(gameObject);
    }
}
