/*
 * Spawns a chain of copies of one chosen transform and moves them along a Curvy spline every
 * frame, then destroys this object or its parent after a delay. Start picks the index by game
 * level and waits for the spline. It places the chosen object at distance 0 and clones it for the
 * rest. Update advances each entry's TF and direction while click_main.check_stop is false.
 * Cleanup runs through Invoke, and each cleanup method rechecks that flag, so a call made during a
 * stop does nothing.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class Distances : MonoBehaviour
{
	public CurvySpline Spline;
	public Transform[] Cube;
	public int Amount;
	public float Speed;
    public int tong_sinhra_1duong;

	private Transform[] cubes;
	private float[] tf;
	private int[] dir;
    private int RD_MB;

    public int maduongbay;

    public static bool check_time_duongbay_die;

    IEnumerator Start()
    {

        // Random.Range with ints excludes the maximum, so levels 2–3 give index 0 or 1, and levels
        // 4–5 give any index of Cube. Any other level leaves RD_MB at 0.
        if (controll_game.lever_game == 1) { RD_MB = 0; }
        if (controll_game.lever_game == 2 || controll_game.lever_game == 3) { RD_MB = Random.Range(0, 2); }
        if (controll_game.lever_game == 4 || controll_game.lever_game == 5) { RD_MB = Random.Range(0, Cube.Length); }

        if (Spline && Cube[RD_MB])
        {
            // Distance and TF conversions are only used after the spline reports it is
            // initialized, so this waits one frame at a time.
            while (!Spline.IsInitialized)
                yield return null;


            cubes = new Transform[Amount];
            tf = new float[Amount];
            dir = new int[Amount];

            // Entry 0 is the existing object itself, not a clone. The scale and target fields are
            // set on it before the loop, so every Instantiate copy carries them too.
            cubes[0] = Cube[RD_MB];
            tf[0] = 0;
            dir[0] = Speed >= 0 ? 1 : -1;

            float sc = 1;

            Cube[RD_MB].localScale = new Vector3(sc * .8f, sc * .8f, sc * .8f);

            if (Application.loadedLevelName == "main1")
            {
                Cube[RD_MB].gameObject.transform.GetChild(0).GetComponent<scrip_dich_dep>().ma_dich = maduongbay;
                Cube[RD_MB].gameObject.transform.GetChild(0).GetComponent<scrip_dich_dep>().dieukien_die = tong_sinhra_1duong;
            }

            if (Application.loadedLevelName == "main_demo")
            {
                Cube[RD_MB].gameObject.transform.GetChild(0).GetComponent<scrip_dich_demo>().ma_dich = maduongbay;
                Cube[RD_MB].gameObject.transform.GetChild(0).GetComponent<scrip_dich_demo>().dieukien_die = tong_sinhra_1duong;
            }
					
            Cube[RD_MB].position = Spline.InterpolateByDistance(0);

            for (int i = 1; i < Amount; i++)
            {
				
                // With sc = 1, clone i gets the TF for distance 4·i, so clone 2 sits at distance
                // 8.
                tf[i] = Spline.DistanceToTF(i * sc * 4);
                cubes[i] = getCube();
                // Clones are first placed at tf[0]. The first Update then moves each one to its
                // own TF.
                cubes[i].position = Spline.Interpolate(tf[0]);
                cubes[i].rotation = Spline.GetOrientationFast(tf[0]);
                dir[i] = Speed >= 0 ? 1 : -1;
            }
            // Direction is already stored per entry in dir, so Speed keeps only the magnitude that
            // MoveBy uses.
            Speed = Mathf.Abs(Speed);
        }

        // Instance names decide which cleanup method runs 15 seconds later.
        if (name == "DUONGBAY_TEST1(Clone)" || name == "DUONGBAY_TEST2(Clone)" || name == "DUONGBAY_TEST3(Clone)" || name == "DUONGBAY_TEST4(Clone)" || name == "DUONGBAY_TEST5(Clone)" || name == "DUONGBAY_TEST10(Clone)" || name == "DUONGBAY_TEST11(Clone)" || name == "DUONGBAY_TEST12(Clone)" || name == "DUONGBAY_TEST14(Clone)" || name == "DUONGBAY_TEST14_2(Clone)" || name == "DUONGBAY_TEST15(Clone)" || name == "DUONGBAY_TEST16(Clone)" || name == "DUONGBAY_TEST17(Clone)" || name == "DUONGBAY_TEST18(Clone)" || name == "DUONGBAY_TEST19(Clone)" || name == "DUONGBAY_TEST20_phai(Clone)")
        {
            Invoke("xoa", 15);
        }
        else if (name == "DUONGBAY_TEST4_demo(Clone)" || name == "DUONGBAY_TEST5_demo(Clone)" || name == "DUONGBAY_TEST6_demo(Clone)" || name == "DUONGBAY_TEST7_demo(Clone)" || name == "DUONGBAY_TEST8_demo(Clone)" || name == "DUONGBAY_TEST9_demo(Clone)" || name == "DUONGBAY_TEST10_demo(Clone)" || name == "DUONGBAY_TEST11_demo(Clone)" || name == "DUONGBAY_TEST12_demo(Clone)" || name == "DUONGBAY_TEST13_demo(Clone)" || name == "DUONGBAY_TEST_rac(Clone)" || name == "DUONGBAY_TEST_rac 1(Clone)")
        {
            Invoke("xoa_demo", 15);
        }
        else
        {
            Invoke("xoa_cha", 15);
        }
    }

    void Update()
    {
        if (!click_main.check_stop)
        {
            if (cubes == null)
                return;

            for (int i = 0; i < cubes.Length; i++)
            {
                if (cubes[i] != null)
                {
                    // MoveBy updates tf[i] and dir[i] by reference. Clamp holds an entry at the
                    // spline's end instead of wrapping.
                    cubes[i].position = Spline.MoveBy(ref tf[i], ref dir[i], Speed * Time.deltaTime, CurvyClamping.Clamp);
                    cubes[i].rotation = Spline.GetOrientationFast(tf[i]);
                }
            }
            // The flag is static and shared by all instances. The first instance whose Update
            // reaches this point clears it, so only that one schedules a cleanup.
            if (check_time_duongbay_die)
            {
                check_time_duongbay_die = false;
                if (name == "DUONGBAY_TEST1(Clone)" || name == "DUONGBAY_TEST2(Clone)" || name == "DUONGBAY_TEST3(Clone)" || name == "DUONGBAY_TEST4(Clone)" || name == "DUONGBAY_TEST5(Clone)" || name == "DUONGBAY_TEST10(Clone)" || name == "DUONGBAY_TEST18(Clone)" || name == "DUONGBAY_TEST11(Clone)" || name == "DUONGBAY_TEST12(Clone)" || name == "DUONGBAY_TEST14(Clone)" || name == "DUONGBAY_TEST14_2(Clone)" || name == "DUONGBAY_TEST15(Clone)" || name == "DUONGBAY_TEST16(Clone)" || name == "DUONGBAY_TEST17(Clone)" || name == "DUONGBAY_TEST18(Clone)" || name == "DUONGBAY_TEST19(Clone)" || name == "DUONGBAY_TEST20_phai(Clone)")
                {
                    Invoke("xoa", 15);
                }
                else
                {
                    Invoke("xoa_cha", 15);
                }
            }
        }
    }

		

    Transform getCube()
    {
		
        return (Transform)Instantiate(Cube[RD_MB]);
    }

    void xoa()
    {
        if (!click_main.check_stop)
        {
            Destroy(this.gameObject);
        }
    }

    void xoa_cha()
    {
        if (!click_main.check_stop)
        {
            // This removes the parent and everything under it, so the object must have a parent.
            Destroy(transform.transform.parent.gameObject);
        }
    }

    void xoa_demo()
    {
        if (!click_main.check_stop)
        {
            Destroy(this.gameObject);
        }
    }
}
