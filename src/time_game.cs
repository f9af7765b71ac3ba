/*
 * Runs a level's timed script from a one-second tick. Start picks a countdown length from
 * controll_game.lever_game, and countTime, called once a second by InvokeRepeating, lowers that
 * countdown, counts elapsed ticks in time_time_sinh and switches on numbered child objects as each
 * tenth of the countdown passes. On every tick it then compares time_time_sinh with a fixed list
 * of tick numbers for the current level. On a match it finds the object named game_controll and
 * asks its controll_game component to spawn something, adding to controll_game.maybay_sinh or
 * solan_sinhsos as it goes. The static stoptime flag gates every tick: levels 1, 2 and 3 set it on
 * their last tick after calling boss_on, and level 5 sets it after showing the game-over screen.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// The timing state that other scripts read is static, so every instance shares one copy and the
/// values outlive this component. Only the instance whose GameObject is named time_life changes the
/// counters, while the spawn checks run in any instance whose tick is running.
/// </summary>
public class time_game : MonoBehaviour
{
    /// <summary>
    /// Seconds left in the countdown. Start sets it from the level (150, 130, 250, 220 or 180 for
    /// levels 1 to 5), and each counted tick lowers it by one. For any other level Start leaves the
    /// earlier value in place.
    /// </summary>
    public static int time_life = 0;
    
    /// <summary>
    /// Ticks counted since Start. Every spawn check compares against this value, so the schedule is
    /// keyed to counted seconds rather than to time_life. It rises as time_life falls: on level 1,
    /// tick 40 leaves time_life at 110.
    /// </summary>
    public static int time_time_sinh;
    /// <summary>
    /// Raised together with time_time_sinh on each counted tick. Start does not reset it, so it
    /// keeps counting across every run of this component in the same session.
    /// </summary>
    public static int time_RanDom;

    /// <summary>
    /// While true, countTime does nothing and Start does not schedule the tick. It is set here on a
    /// level's final tick. Start never clears it, so it stays true until something assigns false.
    /// </summary>
    public static bool stoptime = false;
    public static bool starttime0j = false;
    /// <summary>
    /// Number of milestones passed. It rises by one each time time_life lands on a multiple of val,
    /// and the child whose name is that number is switched on.
    /// </summary>
    int dem_moc = 0;
    /// <summary>
    /// Milestone spacing: a tenth of the starting time_life, using integer division. Level 1 gives
    /// 150 / 10 = 15, and level 4 gives 220 / 10 = 22.
    /// </summary>
    int val;
    /// <summary>
    /// Running count of sos spawns requested. Each sos_sinh_trai call in the schedule adds 1, and
    /// each sinh_sos helper adds its own count.
    /// </summary>
    public static int solan_sinhsos;

    int RD_cano=12;
    /// <summary>
    /// Checked only on level 2. While it is true, the countdown and both tick counters stop
    /// advancing on that level. Other levels ignore it.
    /// </summary>
    public bool bos_stopTime;
    public int abc;
    /// <summary>
    /// The level branches must run before val is derived, because val comes from time_life. Level 3
    /// example: time_life = 250 and val = 25, and the tick is scheduled only if stoptime is false
    /// at this moment.
    /// </summary>
    void Start()
    {
        // Each branch compares the same static level value, so at most one assignment happens, and
        // none for a level outside 1 to 5.
        if(controll_game.lever_game== 1)
        {
            time_life = 150;
        }
        if (controll_game.lever_game == 2)
        {
            time_life = 130;
        }
        if (controll_game.lever_game == 3)
        {
            time_life = 250;
        }
        if (controll_game.lever_game == 4)
        {
            time_life = 220;
        }
        if (controll_game.lever_game == 5)
        {
            time_life = 180;
        }
        // Resetting the tick count here makes the schedule start again from tick 1 on each Start.
        // time_RanDom and solan_sinhsos are not reset.
        time_time_sinh = 0;
        RD_cano = 12;
        // Integer division: 130 / 10 = 13 on level 2, so milestones fall at time_life 117, 104, 91
        // and so on down to 0.
        val = time_life / 10;
        if (!stoptime)
        {
            // countTime is looked up by its name string, so renaming the method stops the schedule
            // without a compile error. The first call comes after one second and then once a
            // second, so 1 is the first value of time_time_sinh the schedule sees.
            InvokeRepeating("countTime", 1.0F, 1.0F);
        }
    }
    /// <summary>
    /// Left empty: all timing runs through the one-second repeating call set up in Start, not per
    /// frame.
    /// </summary>
    void Update()
    {
        
    }
    /// <summary>
    /// Runs once a second. It first advances the countdown (when not paused and only on the
    /// time_life object), then tests the current tick against the level's spawn list. Each spawn
    /// test is a separate if, so several events can fire in one tick. Setting stoptime partway
    /// through does not skip the tests that follow in the same call.
    /// </summary>
    void countTime()
    {
        // Counting and spawning alike sit under this check. This class does not cancel the
        // repeating call, so after stoptime is set, later calls end here.
        if (!stoptime)
        {
            // click_main.check_stop pauses only the counting part. The spawn tests further down
            // sit outside this block and still run with the unchanged tick value.
            if (click_main.check_stop == false)
            {
                // Compares this component's GameObject name, so counting happens only on the
                // object named time_life. Any other instance leaves the shared statics alone.
                if (name == "time_life")
                {
                    // Levels other than 2 count unconditionally. Level 2 repeats the same steps
                    // below but adds the bos_stopTime gate.
                    if (controll_game.lever_game != 2)
                    {
                        
                        // time_life falls and time_time_sinh rises together, so their sum stays
                        // equal to the starting time_life on every counted tick.
                        time_life--;
                        time_RanDom++;
                        time_time_sinh++;
                        // Milestone test after the decrement. Level 1 example: tick 15 leaves
                        // time_life at 135, and 135 % 15 == 0, so dem_moc becomes 1. It reaches 10
                        // when time_life hits 0 at tick 150.
                        if (time_life % val == 0)
                        {
                            dem_moc++;
                        }
                        // Switches on the child whose name matches the current dem_moc. Earlier
                        // milestone children stay active, and the current one is set active again
                        // on every tick until the next milestone. While dem_moc is 0, only a child
                        // named 0 would match.
                        foreach (Transform child in transform)
                        {
                            if (child.name == dem_moc.ToString())
                            {
                                child.gameObject.SetActive(true);
                            }
                        }
                    }
                    // Same counting as above, used only on level 2 so that bos_stopTime can freeze
                    // it.
                    if (controll_game.lever_game == 2)
                    {
                        // While bos_stopTime is true nothing in this branch runs, so time_life,
                        // time_RanDom and time_time_sinh all keep their values.
                        if(bos_stopTime==false)
                        {
                            time_life--;
                            time_RanDom++;
                            time_time_sinh++;
                            // Level 2 milestones: val = 13, so the first one comes at tick 13,
                            // when time_life reaches 117.
                            if (time_life % val == 0)
                            {
                                dem_moc++;
                            }
                            foreach (Transform child in transform)
                            {
                                if (child.name == dem_moc.ToString())
                                {
                                    child.gameObject.SetActive(true);
                                }
                            }
                        }
                        
                    }
                    
                }
            }
               
                // Level 1 schedule, 150 ticks long. Each match finds game_controll by name, calls
                // one spawn method on its controll_game and adds the paired amount to maybay_sinh.
                // GameObject.Find returns null when no active object has that name, and the
                // GetComponent call after it then throws.
                if (controll_game.lever_game == 1)
                {
                    // Five ticks share this call with value 3. Across the level these five matches
                    // add 25 to maybay_sinh.
                    if (time_time_sinh == 10 || time_time_sinh == 22 || time_time_sinh == 41 || time_time_sinh == 80 || time_time_sinh == 125)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(3);
                        controll_game.maybay_sinh += 5;
                    }
                    // Ticks 4, 16, 36, 85 and 130 each call test_duong_bay with 4. Tick 4 is the
                    // earliest event in level 1.
                    if (time_time_sinh == 4 || time_time_sinh == 16 || time_time_sinh == 36 || time_time_sinh == 85 || time_time_sinh == 130)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(4);
                        controll_game.maybay_sinh += 5;
                    }
                    // Tick 135 pairs test_duong_bay(5) with an increase of 10 rather than the
                    // usual 5.
                    if (time_time_sinh == 135)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(5);
                        controll_game.maybay_sinh += 10;
                    }
                    // test_duong_bay(0) fires at ticks 75 and 110, adding 5 per call.
                    if (time_time_sinh == 75 || time_time_sinh == 110)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(0);
                        controll_game.maybay_sinh += 5;
                    }
                   // Value 1 fires at ticks 90 and 100. Tick 90 falls between the 85 and 95 path
                   // calls, so three path events land within ten ticks.
                   if (time_time_sinh == 90 || time_time_sinh == 100)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(1);
                        controll_game.maybay_sinh += 5;
                    }

                    // Ticks 27 and 31 use values 10 and 11 in separate blocks, four ticks apart,
                    // each adding 5.
                    if (time_time_sinh == 27)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(10);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 31)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(11);
                        controll_game.maybay_sinh += 5;
                    }
                    // Tick 95 uses value 14 with an increase of 10. Tick 120, below, uses value 16
                    // with an increase of 5.
                    if (time_time_sinh == 95)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(14);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 120)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(16);
                        controll_game.maybay_sinh += 5;
                    }
                    // The two offset variants fire two ticks apart, test_duong_bay_lech_tren at 65
                    // and test_duong_bay_lech_duoi at 67, both with value 3.
                    if (time_time_sinh == 65)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay_lech_tren(3);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 67)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay_lech_duoi(3);
                        controll_game.maybay_sinh += 5;
                    }


                    // boss_phu1 is called once, at tick 118, and adds only 1 to maybay_sinh.
                    if (time_time_sinh == 118)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().boss_phu1();
                        controll_game.maybay_sinh += 1;
                    }
                    // Tick 25 matches this block and the next, so two cacloai_MB spawns, at x = 8
                    // and x = -5, happen in the same call and maybay_sinh rises by 2.
                    if (time_time_sinh == 25)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(8, 21, 0),4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 25)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-5, 21, 0),4);
                        controll_game.maybay_sinh += 1;
                    }
                    // The single cacloai_MB calls at ticks 54, 64, 72 and 79 each take a position
                    // with y = 21 and the same second argument 4, adding 1 each.
                    if (time_time_sinh == 54)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-2, 21,0),  4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 64)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(7, 21,0),  4);
                        controll_game.maybay_sinh += 1;
                    }
                    // Tick 72 also matches two sos_sinh_trai blocks further down, so three spawns
                    // happen on that tick.
                    if (time_time_sinh == 72)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(9, 21,0),  4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 79)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(6, 21, 0),  4);
                        controll_game.maybay_sinh += 1;
                    }
                    
                    // tructhang fires at ticks 45 and 88, and tructhang_phai at 140. Each call
                    // adds 3.
                    if (time_time_sinh == 45 || time_time_sinh == 88)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().tructhang();
                       controll_game. maybay_sinh += 3;
                    }
                    if (time_time_sinh == 140)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().tructhang_phai();
                        controll_game.maybay_sinh += 3;
                    }




                    // create_Rac_toado calls leave maybay_sinh unchanged. Tick 115 also triggers a
                    // sos_sinh_trai at x = -4 below.
                    if (time_time_sinh == 58)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(-5, 21, 0));
                    }
                    if (time_time_sinh == 93)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(0, 22, 0));
                    }
                    if (time_time_sinh == 115)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(8, 21, 0));
                    }
                    if (time_time_sinh == 137)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(-10, 21, 0));
                    }




                    // Final level 1 tick, where time_life is 0. Setting stoptime stops all later
                    // ticks, and xuathien_boss is raised before boss_on is called. The four
                    // tick-150 sos_sinh_trai blocks below still run in this same call, leaving
                    // solan_sinhsos 4 higher.
                    if (time_time_sinh == 150)
                    {
                        stoptime = true;
                        controll_game.xuathien_boss = true;
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().boss_on();
                    }


                    // Each sos_sinh_trai call adds 1 to solan_sinhsos instead of maybay_sinh.
                    // Level 1 makes 10 such calls in all: ticks 38, 50, 104 and 115, four at 150
                    // and two at 72.
                    if (time_time_sinh == 38)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-10, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 50)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(6, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 104)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(8, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 115)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-4, 21, 0));
                        solan_sinhsos++;
                    }


                    // These four blocks test the same tick 150 and differ only in position, using
                    // fractional x and y values.
                    if (time_time_sinh == 150)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-9.2f, 22, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 150)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-1.6f, 23, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 150)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-9.18f, 28, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 150)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-3.8f, 27.84f, 0));
                        solan_sinhsos++;
                    }


                    // Two spawns at tick 72 with different x and y. Both come alongside the
                    // cacloai_MB at (9, 21) on the same tick.
                    if (time_time_sinh == 72)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-6, 22, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 72)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(1, 24, 0));
                        solan_sinhsos++;
                    }
                }
                // Level 2 schedule, ending at tick 130 when time_life reaches 0. bos_stopTime can
                // hold time_time_sinh still, which delays these events in real seconds.
                if (controll_game.lever_game == 2)
                {
                    // Level 2 sos_sinh_trai calls fall at ticks 4, 20, 30, 32, 50, 53, 70, 80, 90,
                    // 115 and 125, one each, so the level adds 11 to solan_sinhsos.
                    if (time_time_sinh == 53 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-3, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 70 || time_time_sinh == 125)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(3, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 20 || time_time_sinh == 80 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-6, 21, 0));
                        solan_sinhsos++;
                    }
                    // Tick 4 here coincides with the test_duong_bay(3) block below, so both spawns
                    // happen in one call.
                    if (time_time_sinh == 4 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(8, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 50)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-9, 21, 0));
                        solan_sinhsos++;
                    }
                    // Tick 32 also triggers test_duong_bay(7) below, and tick 115 also triggers a
                    // trusung_toado at (9, 21).
                    if ( time_time_sinh == 32 || time_time_sinh == 115)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(10, 21, 0));
                        solan_sinhsos++;
                    }
                    // Tick 30 also triggers a cacloai_MB at (-4, 21), and tick 90 also triggers a
                    // trusung_toado at (-10, 21).
                    if (time_time_sinh == 90 || time_time_sinh == 30)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-8, 21, 0));
                        solan_sinhsos++;
                    }

                    // Level 2 path calls use values 1 to 8 at single or paired ticks, plus 18.
                    // Values 5, 6, 7 and 8 add 10 to maybay_sinh; the others add 5.
                    if (time_time_sinh == 9)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(1);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 62)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(2);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 4 || time_time_sinh == 15)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(3);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 19 || time_time_sinh == 52)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(4);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 24)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(5);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 40)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(6);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 32)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(7);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 47)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(8);
                        controll_game.maybay_sinh += 10;
                    }
                    // Value 18 repeats at ticks 83, 92, 102 and 109, adding 20 in total. Tick 83
                    // also places a create_Rac_toado, and tick 109 a cacloai_MB at (-9, 21).
                    if (time_time_sinh == 83 || time_time_sinh == 92 || time_time_sinh == 102 || time_time_sinh == 109 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(18);
                        controll_game.maybay_sinh += 5;
                    }
                    
                    // boss_phu2 is called twice, at ticks 12 and 23, in two separate blocks that
                    // each add 1.
                    if (time_time_sinh == 12)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().boss_phu2();
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 23)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().boss_phu2();
                        controll_game.maybay_sinh += 1;
                    }




                    // tructhang fires at tick 55 and tructhang_phai at 113, each adding 3. These
                    // are the same pair as in level 1, at other ticks.
                    if (time_time_sinh == 55)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().tructhang();
                        controll_game.maybay_sinh += 3;
                    }
                    if (time_time_sinh == 113)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().tructhang_phai();
                        controll_game.maybay_sinh += 3;
                    }




                    // Five create_Rac_toado calls, at ticks 67, 75, 83, 88 and 120. None of them
                    // touch maybay_sinh.
                    if (time_time_sinh == 67)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(-5, 21, 0));
                    }
                    if ( time_time_sinh == 75)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(4, 21, 0));
                    }
                    if (time_time_sinh == 83)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(-8, 21, 0));
                    }
                    if (time_time_sinh == 88)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(8, 21, 0));
                    }
                    if (time_time_sinh == 120)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(10, 21, 0));
                    }
                  




                    // Nine cacloai_MB calls, all with second argument 4 as in level 1, at ticks
                    // from 15 to 109. Tick 15 coincides with test_duong_bay(3), and tick 52 with
                    // test_duong_bay(4).
                    if (time_time_sinh == 15)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(5, 21,0 ), 4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 28)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-6, 21, 0), 4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 30)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-4, 21, 0), 4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 52)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(10, 21, 0), 4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 54)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-2, 21, 0), 4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 56)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(6, 21, 0),  4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 105)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(2, 21, 0),  4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 107)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(7, 21, 0),  4);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 109)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-9, 21, 0),  4);
                        controll_game.maybay_sinh += 1;
                    }




                    // The three maybaynho_sinh_ngang variants fire at ticks 69, 71 and 73, in the
                    // order 2, 1, then the unnumbered one. Tick 73 also calls create_cano.
                    if (time_time_sinh == 69)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().maybaynho_sinh_ngang2();
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 71)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().maybaynho_sinh_ngang1();
                        controll_game.maybay_sinh += 1;
                    }
                    
                    if (time_time_sinh == 73)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().maybaynho_sinh_ngang();
                        controll_game.maybay_sinh += 1;
                    }





                    // trusung_toado fires at five ticks with different positions. The call at tick
                    // 100 uses y = 20 instead of 21.
                    if (time_time_sinh == 79)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(8, 21,0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 90)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(-10, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 95)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(2, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 100)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(7, 20, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 115)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(9, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    // create_cano is called once, at tick 73, and adds 1 to maybay_sinh like the
                    // spawn beside it.
                    if (time_time_sinh == 73)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_cano();
                        controll_game.maybay_sinh += 1;
                    }


                    // Level 2 ends here. After 130 ticks time_life is 0 and dem_moc is 10, and the
                    // boss sequence starts as in level 1, with no extra spawns on the same tick.
                    if (time_time_sinh == 130)
                    {
                        stoptime = true;
                        controll_game.xuathien_boss = true;
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().boss_on();
                    }
                }
                // Level 3 schedule, the longest at 250 ticks. It mixes sos, xetang,
                // duong_bay_thang, trusung and cheo_trai_toado spawns with path calls.
                if (controll_game.lever_game == 3)
                {
                    // Level 3 sos_sinh_trai calls fall at ticks 3, 4, 20, 43, 72, 78, 94, 124,
                    // 150, 173 and 176, adding 11 to solan_sinhsos.
                    if (time_time_sinh == 3)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-9f, 21, 0));
                        solan_sinhsos++;
                    }
                    if ( time_time_sinh == 43)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-8f, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 124 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-11, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 150 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-3, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 20 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(9, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 72 || time_time_sinh == 173)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-6, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 78 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(7, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 94)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(0, 21, 0));
                        solan_sinhsos++;
                    }
                    // Tick 4 also triggers test_duong_bay(10) below, so two spawns share that
                    // tick.
                    if (time_time_sinh == 4 || time_time_sinh == 176)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(10, 21, 0));
                        solan_sinhsos++;
                    }




                    // One value is written 196f. For that test the int counter is converted to
                    // float, which matches exactly at 196, just like the integer ticks.
                    // xetang_trai fires seven times, ending with a run every second tick from 194
                    // to 200.
                    if (time_time_sinh == 7 || time_time_sinh == 60 || time_time_sinh == 91 || time_time_sinh == 194 || time_time_sinh == 196f || time_time_sinh == 198 || time_time_sinh == 200 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_trai();
                        controll_game.maybay_sinh += 1;
                    }
                    // xetang_phai mirrors the block above at other ticks, with its own run at 138,
                    // 140, 142 and 144. Each call adds 1.
                    if (time_time_sinh == 48 || time_time_sinh == 64 || time_time_sinh == 122 || time_time_sinh == 138 || time_time_sinh == 140 || time_time_sinh == 142 || time_time_sinh == 144)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_phai();
                        controll_game.maybay_sinh += 1;
                    }
                    // duong_bay_thang fires in threes, two ticks apart, at x = -4, 0 and 4 with y
                    // = 10. The first run is at 14, 16 and 18, the second at 85, 87 and 89. Each
                    // call adds 5.
                    if (time_time_sinh == 14 || time_time_sinh == 85)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().duong_bay_thang(new Vector3(-4,10,0));
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 16 || time_time_sinh == 87)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().duong_bay_thang(new Vector3(0, 10, 0));
                        controll_game.maybay_sinh += 5;
                    }
                    if ( time_time_sinh == 18 || time_time_sinh == 89)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().duong_bay_thang(new Vector3(4, 10, 0));
                        controll_game.maybay_sinh += 5;
                    }
                    // trusung takes no position and fires at ticks 28, 30, 103 and 110. Tick 110
                    // also calls test_duong_bay(21).
                    if (time_time_sinh == 28 || time_time_sinh == 30 || time_time_sinh == 103 || time_time_sinh == 110)
                    {
                       
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung();
                        controll_game.maybay_sinh += 1;
                    }



                    // trusung_toado takes a position. At ticks 222, 224 and 226 this block and the
                    // next both match, putting one spawn at x = -8 and one at x = 8 each time.
                    if (time_time_sinh == 42 || time_time_sinh == 189)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(0, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 160)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(-1, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 180)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(3, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 222||time_time_sinh ==224 || time_time_sinh == 226)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(-8, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 222 || time_time_sinh == 224 || time_time_sinh == 226)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(8, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    // test_duong_bay(19) at tick 116 adds only 1, unlike most path calls.
                    if (time_time_sinh == 116)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(19);
                        controll_game.maybay_sinh += 1;
                    }



                    // Level 3 path calls use values 10, 7, 8, 14, 18, 21, 17 and 6. Values 7, 8,
                    // 14 and 6 add 10 each; 10, 18 and 21 add 5; 17 and 19 add 1.
                    if (time_time_sinh == 4 || time_time_sinh == 158)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(10);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 25)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(7);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 52 || time_time_sinh == 153)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(8);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 62 || time_time_sinh == 68 || time_time_sinh==210 || time_time_sinh == 242)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(14);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 38 || time_time_sinh == 78 || time_time_sinh == 102 || time_time_sinh == 125 || time_time_sinh == 183 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(18);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 72 || time_time_sinh == 110 || time_time_sinh == 175)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(21);
                        controll_game.maybay_sinh += 5;
                    }




                    // cheo_trai_toado fires in groups of three, two ticks apart, at y = 4, 0 and
                    // -4: ticks 132, 134 and 136, then 234, 236 and 238. Tick 163 adds one lone
                    // call at y = 0.
                    if (time_time_sinh == 132 || time_time_sinh == 234)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cheo_trai_toado(new Vector3(0, 4, 0));
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 134 || time_time_sinh ==236 || time_time_sinh ==163)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cheo_trai_toado(new Vector3(0, 0, 0));
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 136 || time_time_sinh == 238)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cheo_trai_toado(new Vector3(0, -4, 0));
                        controll_game.maybay_sinh += 5;
                    }

                    if (time_time_sinh == 168 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(17);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 216)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(6);
                        controll_game.maybay_sinh += 10;
                    }




                    // Level 3 ends here, when time_life reaches 0 (250 - 250) and dem_moc reaches
                    // 10. The same three steps as in levels 1 and 2 start the boss. Tick 242 is
                    // the last earlier event.
                    if (time_time_sinh == 250)
                    {
                        stoptime = true;
                        controll_game.xuathien_boss = true;
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().boss_on();
                    }
                }
                // Level 4 schedule. Its last event is at tick 219, and nothing in this block
                // assigns stoptime.
                if (controll_game.lever_game == 4)
                {
                    // test_duong_bay(19) at tick 2 is the earliest event of any level. It fires
                    // again at ticks 44 and 71 further down, each time adding 1.
                    if (time_time_sinh == 2)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(19);
                        controll_game.maybay_sinh += 1;
                    }


                    

                    // Level 4 sos_sinh_trai calls fall at ticks 4, 22, 24, 79 (twice, at x = 3 and
                    // x = 8), 141, 143, 144, 166, 182 and 201, adding 11 to solan_sinhsos.
                    if (time_time_sinh == 4)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-3, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 22 || time_time_sinh == 79)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(3, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 24 || time_time_sinh ==182)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-6, 21, 0));
                        solan_sinhsos++;
                    }
                    if ( time_time_sinh == 79)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(8, 21, 0));
                        solan_sinhsos++;
                    }
                    if ( time_time_sinh == 141  )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-9, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 143 || time_time_sinh == 201)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(10, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 144 || time_time_sinh == 166 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-8, 21, 0));
                        solan_sinhsos++;
                    }


                   



                    // Path calls with values 3, 4, 16, 5, 23, 25, 18, 24 and 8. Values 5 and 8 add
                    // 10; the rest add 5.
                    if (time_time_sinh == 8 || time_time_sinh == 18  )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(3);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 13 || time_time_sinh == 25 || time_time_sinh ==190)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(4);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 32 || time_time_sinh == 77)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(16);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 48)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(5);
                        controll_game.maybay_sinh += 10;
                    }
                    if (time_time_sinh == 55)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(23);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 60)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(25);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 65)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(18);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 70 || time_time_sinh == 167)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(24);
                        controll_game.maybay_sinh += 5;
                    }
                    if (time_time_sinh == 169)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(8);
                        controll_game.maybay_sinh += 10;
                    }

                    // Two position spawners alternate here, trusung_toado and trusung2_toado. Tick
                    // 83 matches two trusung_toado blocks, putting spawns at x = -9 and x = 9.
                    // Tick 194 does the same with trusung2_toado at x = -8 and x = 8.
                    if (time_time_sinh == 21 || time_time_sinh == 53)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(-6, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 27 || time_time_sinh == 51 || time_time_sinh == 85)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung2_toado(new Vector3(0, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 29)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(6, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 83 || time_time_sinh == 170)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(-9, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 83)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung_toado(new Vector3(9, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 194 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung2_toado(new Vector3(-8, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 194 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().trusung2_toado(new Vector3(8, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }

                    // test_duong_bay(13) fires at five ticks and adds 3 each time, 15 in total.
                    if (time_time_sinh == 40 || time_time_sinh == 108 || time_time_sinh == 125 || time_time_sinh == 135 || time_time_sinh == 175)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(13);
                        controll_game.maybay_sinh += 3;
                    }
                    if (time_time_sinh == 44 || time_time_sinh ==71)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().test_duong_bay(19);
                        controll_game.maybay_sinh += 1;
                    }




                    // Level 4 places only one create_Rac_toado, at tick 73, and it leaves
                    // maybay_sinh unchanged.
                    if (time_time_sinh == 73)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().create_Rac_toado(new Vector3(-3, 21, 0));
                    }



                    // xetang_thang takes a start position, xetang_trai and xetang_phai take none,
                    // and xetang_trai_toado at tick 154 takes one. Ticks 203 and 205 pair a left
                    // call with a right call.
                    if (time_time_sinh == 90)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_thang (new Vector3(2, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 106)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_thang(new Vector3(-6, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 94 || time_time_sinh ==112 || time_time_sinh ==146 || time_time_sinh ==203)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_trai();
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 205 )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_phai();
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 154)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_trai_toado(new Vector3(8, 23, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 197)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_thang(new Vector3(-7, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 199)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xetang_thang(new Vector3(2, 21, 0));
                        controll_game.maybay_sinh += 1;
                    }




                    // cacloai_MB uses second argument 5 at ticks 117, 165 and 209, then 6 at ticks
                    // 128, 151 and 185.
                    if (time_time_sinh == 117)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(7, 21,0),  5);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 165)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-3, 21, 0), 5);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh ==209)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(0, 21, 0), 5);
                        controll_game.maybay_sinh += 1;
                    }



                    if (time_time_sinh == 128)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(8, 21, 0),6);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 151)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-5, 21, 0), 6);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 185)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(3, 21, 0),6);
                        controll_game.maybay_sinh += 1;
                    }




                    // cacloai_MB_Ten also passes a name string. These two calls start from y =
                    // -18, at x = 17 and x = -17, four ticks apart, unlike the y = 21 used by most
                    // spawns.
                    if (time_time_sinh == 215)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_Ten(new Vector3(17, -18, 0), 10, "MB_phu1");
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 219)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_Ten(new Vector3(-17, -18, 0), 10, "MB_phu2");
                        controll_game.maybay_sinh += 1;
                    }
                }
                // Level 5 schedule, 180 ticks long, ending with the game-over steps at tick 180
                // instead of a boss call. It also places xuathien_tien calls, which change neither
                // counter.
                if (controll_game.lever_game == 5)
                {
                   

                    // The single | between the tests at 50 and 100 is a non-short-circuit OR on
                    // bools. Because == binds tighter, the condition is true on the same four
                    // ticks as with || alone: 15, 50, 100 and 150. Each match adds 2 to
                    // maybay_sinh through the two increments below.
                    if (time_time_sinh == 15 || time_time_sinh == 50 | time_time_sinh == 100 || time_time_sinh == 150)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_TN(new Vector3(-11, 21, 0),20, 30);
                        controll_game.maybay_sinh += 1;
                        controll_game.maybay_sinh += 1;
                    }
                    // cacloai_MB uses second argument 19 at ticks 9 and 11, then argument 9 at
                    // many ticks from 3 to 156.
                    if (time_time_sinh == 9)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(4, 21, 0),  19);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 11)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(6, 21, 0), 19);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 3)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-8, 21, 0),  9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 7)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(9, 21, 0), 9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 33 || time_time_sinh == 153)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(12, 21, 0),9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 36 || time_time_sinh == 156)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(10, 21, 0), 9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 39)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(8, 21, 0),  9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 48)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-9, 21, 0),  9);
                        controll_game.maybay_sinh += 1;
                    }
                    // Tick 133 matches this block and the next, so spawns at x = -7 and x = 5
                    // happen together.
                    if (time_time_sinh == 51 || time_time_sinh == 133)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-7, 21, 0), 9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 133)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(5, 21,0 ), 9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 17)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(0, 21, 0), 9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 44)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-5, 21, 0), 9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 94)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(7, 21, 0),  9);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 145)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(3, 21,0 ), 9);
                        controll_game.maybay_sinh += 1;
                    }

                    // cacloai_MB_goc passes a whole-number third argument. It is 225 or -90 from
                    // the left side (x from -12 to -8) and 90 from the right side (x from 10 to
                    // 12), always with second argument 18.
                    if (time_time_sinh == 20 ||time_time_sinh == 138)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(-10, 21, 0),  18,225);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 141)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(-12, 21, 0), 18,-90);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 23)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(-10, 21, 0),  18,225);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 26)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(-8, 21, 0),  18,225);
                        controll_game.maybay_sinh += 1;
                    }


                    if (time_time_sinh == 68 || time_time_sinh == 80 || time_time_sinh == 118)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(11, 21, 0),  18,90);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 72 || time_time_sinh == 114 || time_time_sinh == 150)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(10, 21, 0), 18,90);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 76 || time_time_sinh == 110 || time_time_sinh == 147 || time_time_sinh == 159  )
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(12, 21, 0), 18,90);
                        controll_game.maybay_sinh += 1;
                    }


                    if (time_time_sinh == 103)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(-10, 21, 0), 18,-90);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 107)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(-8, 21, 0),  18,-90);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 130)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB_goc(new Vector3(-8, 21, 0),  18,-90);
                        controll_game.maybay_sinh += 1;
                    }






                    // Second argument 16 is used at ticks 7, 85 and 126. Tick 7 also has a
                    // cacloai_MB with argument 9 at (9, 21).
                    if (time_time_sinh == 7)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-5, 21, 0), 16);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 85)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-11, 21, 0), 16);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 126)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(6, 21, 0),  16);
                        controll_game.maybay_sinh += 1;
                    }



                    // Second argument 5 is used at ticks 25, 58 and 124, each adding 1.
                    if (time_time_sinh == 25)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(10, 21, 0), 5);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 58)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-8, 21, 0), 5);
                        controll_game.maybay_sinh += 1;
                    }
                    if (time_time_sinh == 124)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().cacloai_MB(new Vector3(-10, 21, 0), 5);
                        controll_game.maybay_sinh += 1;
                    }




                    // Level 5 makes 16 sos_sinh_trai calls in all, from tick 26 to 158, with x
                    // from -10 to 12.
                    if (time_time_sinh == 26)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-3, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 52 || time_time_sinh == 75)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(8, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 61)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-6, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 64 || time_time_sinh ==67)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(6, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 89)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-7, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 97 || time_time_sinh == 137)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(7, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 99)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(10, 21, 0));
                        solan_sinhsos++;
                    }
                    if ( time_time_sinh == 104)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(11, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 135)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(12, 21, 0));
                        solan_sinhsos++;
                    }
                    if ( time_time_sinh == 136 || time_time_sinh ==152)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-5, 21, 0));
                        solan_sinhsos++;
                    }
                    if (time_time_sinh == 142 ||time_time_sinh == 158)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().sos_sinh_trai(new Vector3(-10, 21, 0));
                        solan_sinhsos++;
                    }


                    // Tick 18 calls xuathien_tien twice, at x = 10 and x = -10, with the same
                    // three numbers 30, 8 and 7. No xuathien_tien call changes maybay_sinh or
                    // solan_sinhsos.
                    if (time_time_sinh == 18)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(10, 0, 0),30,8,7);
                    }
                    if (time_time_sinh == 18)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-10, 0, 0), 30, 8, 7);
                    }

                    // Every xuathien_tien position has y = 0. The three trailing numbers are
                    // passed through unchanged and differ from group to group.
                    if (time_time_sinh == 22 || time_time_sinh ==60 || time_time_sinh ==90)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(0, 0, 0), 30, 8, 7);
                    }


                    if (time_time_sinh == 30)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(7, 0, 0), 30, 8, 7);
                    }
                    if (time_time_sinh == 32 || time_time_sinh == 96)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-9, 0, 0), 30, 8, 7);
                    }

                    if (time_time_sinh == 35)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(7, 0, 0), 5, 5, 7);
                    }
                    if (time_time_sinh == 40)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-2, 0, 0), 15, 8, 7);
                    }
                    if (time_time_sinh == 45)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(8, 0, 0), 20, 8, 7);
                    }
                    if (time_time_sinh == 50)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-10, 0, 0), 20, 8, 7);
                    }




                    // From tick 56 the third number rises to 15. Ticks 100, 106 and 110 reuse
                    // positions from earlier calls.
                    if (time_time_sinh == 56 || time_time_sinh == 100)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(8, 0, 0), 20, 5, 15);
                    }
                    if ( time_time_sinh == 62 || time_time_sinh == 106 || time_time_sinh == 110)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-9, 0, 0), 20, 7, 15);
                    }
                    if (time_time_sinh == 71) 
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-9, 0, 0), 20, 10, 15);
                    }
                    if (time_time_sinh == 76)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(5, 0, 0), 20, 10, 15);
                    }
                    if ( time_time_sinh == 83)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-3, 0, 0), 20, 10, 15);
                    }
                    if (time_time_sinh == 115)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-3, 0, 0), 20, 10,15);
                    }




                    if (time_time_sinh == 120 || time_time_sinh ==156)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(3, 0, 0), 20, 5, 5);
                    }
                    if (time_time_sinh == 123 || time_time_sinh ==158)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(-3, 0, 0), 20, 5, 5);
                    }

                    // The last two xuathien_tien calls, at ticks 135 and 160, use the largest
                    // values: 30, 10, 40 and 60, 15, 25.
                    if (time_time_sinh == 135)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(0, 0, 0), 30,10, 40);
                    }
                    if (time_time_sinh == 160)
                    {
                        GameObject game_controll = GameObject.Find("game_controll");
                        game_controll.gameObject.GetComponent<controll_game>().xuathien_tien(new Vector3(0, 0, 0), 60, 15,25);
                    }




                    // Level 5 ends at tick 180, when time_life has just reached 0 and dem_moc 10.
                    // It turns off script_char on the object named control, shows the game_over
                    // child of game_over_main, and saves through controll_loading_game. It then
                    // sets the result flag, turns off the player collider and finally sets
                    // stoptime.
                    if (time_time_sinh == 180)
                    {
                        GameObject game_controll = GameObject.Find("control");
                        game_controll.gameObject.GetComponent<script_char>().enabled = false;
                        GameObject game_over1 = GameObject.Find("game_over_main");
                        // FindChild searches direct children and also finds inactive ones, which
                        // GameObject.Find would not. This lets game_over start hidden and still be
                        // found.
                        Transform game_over = game_over1.transform.FindChild("game_over");
                        game_over.gameObject.SetActive(true);
                        GameObject save_control = GameObject.Find("save_game_controll");
                        // The save runs before the win flag below is set.
                        save_control.gameObject.GetComponent<controll_loading_game>().save_game_boss_die();
                        // Logs the four levClass.dk entries that decide the outcome.
                        Debug.Log(controll_game.levClass.dk[0]);
                        Debug.Log(controll_game.levClass.dk[1]);
                        Debug.Log(controll_game.levClass.dk[2]);
                        Debug.Log(controll_game.levClass.dk[3]);
                        // Any entry equal to 1 makes win true, and all four equal to 0 makes it
                        // false. If none is 1 and not all are 0, for example {0, 2, 0, 0}, neither
                        // block runs and win keeps the value script_game_over already had.
                        if (controll_game.levClass.dk[0] == 1 || controll_game.levClass.dk[1] == 1 || controll_game.levClass.dk[2] == 1 || controll_game.levClass.dk[3] == 1)
                        {
                            game_over.gameObject.GetComponent<script_game_over>().win = true;
                        }
                        if (controll_game.levClass.dk[0] == 0 && controll_game.levClass.dk[1] == 0 && controll_game.levClass.dk[2] == 0 && controll_game.levClass.dk[3] == 0)
                        {
                            game_over.gameObject.GetComponent<script_game_over>().win = false;
                        }
                        // char_main (1) is looked up by its exact name under the root object aaaa.
                        // Turning off its Collider2D stops it from registering collisions once the
                        // end screen is up.
                        GameObject char_root = GameObject.Find("aaaa");
                        Transform char_main = char_root.transform.FindChild("char_main (1)");
                        char_main.gameObject.GetComponent<Collider2D>().enabled = false;
                        // Set last, so the ending steps above run once: the next tick exits at the
                        // stoptime check.
                        stoptime = true;
                    }
                }
        }
       

    }
    /// <summary>
    /// Raises solan_sinhsos by 4 and then requests sos_sinh(4). The counter is raised before the
    /// request, while the schedule calls first and counts after.
    /// </summary>
    void sinh_sos4()
    {
        solan_sinhsos += 4;
        GameObject game_controll = GameObject.Find("game_controll");
        game_controll.gameObject.GetComponent<controll_game>().sos_sinh(4);
    }
    /// <summary>
    /// Three-spawn version. The counter increase and the sos_sinh argument use the same number, so
    /// solan_sinhsos matches the count requested.
    /// </summary>
    void sinh_sos3()
    {
            solan_sinhsos += 3;
            GameObject game_controll = GameObject.Find("game_controll");
            game_controll.gameObject.GetComponent<controll_game>().sos_sinh(3);
    }
    /// <summary>
    /// Two-spawn version, keeping the counter increase equal to the sos_sinh argument.
    /// </summary>
    void sinh_sos2()
    {
        solan_sinhsos += 2;
        GameObject game_controll = GameObject.Find("game_controll");
        game_controll.gameObject.GetComponent<controll_game>().sos_sinh(2);
    }
   /// <summary>
   /// One-spawn version. It adds 1, the same as a single sos_sinh_trai call in the schedule.
   /// </summary>
   void sinh_sos1()
    {
        solan_sinhsos += 1;
        GameObject game_controll = GameObject.Find("game_controll");
        game_controll.gameObject.GetComponent<controll_game>().sos_sinh(1);
    }
}
