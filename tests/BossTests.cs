/*
 * Runs each boss fight end to end through the shared Stage setup, which resets the game's static
 * state, lays out scene main1 and gives controll_game a boss built by one of the prefab builders
 * below. A hit is simulated by sending OnTriggerEnter2D both ways and then running one frame, so
 * its effects are in place before the next assertion. A boss core stays shut, with its collider
 * disabled, until its turrets fall. The tests then damage the core, check the health bar, the
 * blackened hull and the dropped coins, and run the clock for the blast sounds. Finally they
 * expect the results panel to show a win written to save_level.txt, and World.errors to be empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
    [Fact]
    public void StageOneBossTakesHitsOnlyAfterItsTurretsAndItsFallOpensTheResults()
    {
        // Gun level 2 is saved for this stage; the bar readings below are what the test expects at
        // that level: 75 after a 35 hit and 65 after a 14 rocket.
        Stage(1, 2, StageOneBoss).boss_on();
        Host.Frame();
        GameObject hull = GameObject.Find("boss");
        GameObject core = GameObject.Find("aaa_boss");
        GameObject bar = Lay.Under(hull, "loading_hptruphao");

        // This starts the first turret firing; 2.5 s later exactly one shell must exist, and its
        // velocity direction must match the direction to the ship within 0.01.
        Lay.Under(hull, "u_sung_1/tru_phao").SendMessage("OnBecameVisible");
        Host.RunSeconds(2.5f);
        GameObject shell = GameObject.FindGameObjectsWithTag("box_dan").Single();
        Vector3 toShip = GameObject.Find("char_main").transform.position - shell.transform.position;
        Assert.True(Vector3.Distance(((Vector3)shell.GetComponent<Rigidbody2D>().velocity).normalized, toShip.normalized) < 0.01f);

        // The core's collider must stay off while any of the five turrets stands, and each
        // turret's sprite turns black when it is downed.
        for (int i = 1; i <= 5; i++)
        {
            Assert.False(core.GetComponent<Collider2D>().enabled);
            GameObject turret = Lay.Under(hull, "u_sung_" + i + "/tru_phao");
            Hit(turret, 14);
            Assert.Equal(Color.black, turret.GetComponent<SpriteRenderer>().color);
        }
        Assert.True(core.GetComponent<Collider2D>().enabled);
        // Each downed turret is expected to leave one no_sung(Clone) directly under the core, so
        // five turrets give five.
        Assert.Equal(5, Children(core, "no_sung(Clone)"));

        Hit(core, 35);
        Assert.Equal(75f, Lay.Under(bar, "loading_hpP").transform.localScale.x);
        Rocket(core, 14);
        Assert.Equal(65f, Lay.Under(bar, "loading_hpP").transform.localScale.x);
        // Two shots of 500 exceed any remaining health; the hull blackens, the engine and the bar
        // hide, and soluongtien 3 yields three coins.
        Hit(core, 500, shots: 2);
        Assert.Equal(Color.black, hull.GetComponent<SpriteRenderer>().color);
        Assert.False(Lay.Under(hull, "dongco_f4").activeSelf);
        Assert.False(bar.activeSelf);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("box_tien").Length);
        AssertCoinsAt(hull);

        // After 2.1 s all three boss blast sounds must be playing; after 11 more seconds the boss
        // is gone, the results show a win, and the drag collider on char_main (1) is off.
        Host.RunSeconds(2.1f);
        Assert.True(BlastsHeard());
        Host.RunSeconds(11);
        Assert.Null(GameObject.Find("boss"));
        AssertResultsWon();
        Assert.False(Lay.Obj("aaaa/char_main (1)").GetComponent<Collider2D>().enabled);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void StageTwoAndThreeBossesOpenAfterTheirTurretsAndSpinningGunAndExplode()
    {
        // Stage resets the statics and reloads the scene on each pass, so stage 3 does not inherit
        // stage 2's state.
        foreach (int stage in new[] { 2, 3 })
        {
            Stage(stage, 0, () => TurretBoss(stage)).boss_on();
            Host.Frame();
            GameObject core = GameObject.Find("aaa_boss" + stage);
            GameObject hull = core.transform.parent.gameObject;
            // With the whole boss moved off the origin, AssertCoinsAt checks the coins against a
            // point other than zero.
            hull.transform.parent.position = new Vector3(-15, 8, 0);
            // TurretBoss shows turrets 3–4 for stage 2 or 1–2 for stage 3 first; the later ones
            // and the spinning gun are expected to appear only after these fall.
            int[] first = stage == 2 ? new[] { 3, 4 } : new[] { 1, 2 };
            int[] later = stage == 2 ? new[] { 1, 2 } : new[] { 3, 4, 5, 6 };
            GameObject spinner = Lay.Under(hull, (stage == 2 ? "sung_xoay_boss02" : "sung_xoay_boss3") + "/dan_bantron (1)");

            Assert.False(spinner.activeInHierarchy);
            foreach (int i in first) Hit(Lay.Under(hull, "u_sung_" + i + "/tru_phao" + stage), 10);
            Assert.True(spinner.activeInHierarchy);
            foreach (int i in later)
            {
                GameObject turret = Lay.Under(hull, "u_sung_" + i + "/tru_phao" + stage);
                Assert.True(turret.activeSelf);
                Hit(turret, 10);
            }
            // Even with every turret down the core stays shut until the spinning gun is hit, which
            // must disable its Danxoay.
            Assert.False(core.GetComponent<Collider2D>().enabled);
            Hit(spinner, 10);
            Assert.False(spinner.GetComponent<Danxoay>().enabled);
            Assert.True(core.GetComponent<Collider2D>().enabled);

            // At gun level 0, a 10-point rocket is expected to leave the bar at 90.
            Rocket(core, 10);
            Assert.Equal(90f, Lay.Under(hull, "loading_hptruphao/loading_hpP").transform.localScale.x);
            Hit(core, 500, shots: 2);
            Assert.Equal(Color.black, hull.GetComponent<SpriteRenderer>().color);
            // Exactly one no_boss(Clone) must appear under the boss root when the hull dies.
            Assert.Equal(1, Children(GameObject.Find("boooosss" + stage + "(Clone)"), "no_boss(Clone)"));
            AssertCoinsAt(hull);
            Host.RunSeconds(2.1f);
            Assert.True(BlastsHeard());
            Host.RunSeconds(8);
            AssertResultsWon();
            Assert.Empty(World.errors);
        }
    }

    [Fact]
    public void TwinBossesFallAfterTheirTurretsAndBothDownEndTheStage()
    {
        Stage(4, 0, TwinBosses).boss_on();
        // The clock is held here; after both twins fall the test expects stoptime to be cleared
        // again.
        time_game.stoptime = true;
        Host.Frame();
        // The twins differ only by the suffixes 01/21 and 02/22 in their object names.
        foreach (int twin in new[] { 1, 2 })
        {
            GameObject core = GameObject.Find("aaa_boss2" + twin);
            GameObject hull = core.transform.parent.gameObject;
            for (int i = 1; i <= 5; i++)
            {
                Assert.False(core.GetComponent<Collider2D>().enabled);
                Hit(Lay.Under(hull, "u_sung_" + i + "/tru_phao0" + twin), 10);
            }
            Rocket(core, 10);
            Assert.Equal(90f, Lay.Under(hull, "loading_hptruphao/loading_hpP").transform.localScale.x);
            Hit(core, 500, shots: 2);
            Assert.Equal(Color.black, hull.GetComponent<SpriteRenderer>().color);
        }
        // Two coins per twin (soluongtien 2) make four in all.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("box_tien").Length);
        AssertCoinsAt(GameObject.Find("boooosss_4(Clone)"));

        // 2.1 s after the second twin falls, the clock runs again but the results panel is still
        // hidden; two more seconds remove the boss and show a win.
        Host.RunSeconds(2.1f);
        Assert.False(time_game.stoptime);
        Assert.False(Lay.Obj("game_over_main").transform.Find("game_over").gameObject.activeSelf);
        Host.RunSeconds(2);
        Assert.Null(GameObject.Find("boooosss_4(Clone)"));
        AssertResultsWon();
        Assert.Empty(World.errors);
    }

    [Fact]
    public void StageFourSubBossesFallAfterTheirTurretsAndCallTheMainBossOnce()
    {
        // The clock is at 214; the first sub-boss is due at 215 and the second at 219.
        SubBossStage();
        // After 1.1 s the clock has passed 215, so MB_phu1 exists, while MB_phu2, due at 219, does
        // not yet.
        Host.RunSeconds(1.1f);
        Assert.NotNull(GameObject.Find("MB_phu1"));
        Assert.Null(GameObject.Find("MB_phu2"));
        ShootDown(GameObject.Find("MB_phu1"));
        // Downing one sub-boss alone must not call the main boss (tagged boss_4), even once the
        // second is due.
        Host.RunSeconds(4);
        Assert.Empty(GameObject.FindGameObjectsWithTag("boss_4"));

        // Downing the second sub-boss calls the main boss by the next frame and stops the clock;
        // ten seconds later there is still one boss, so the call is not repeated.
        ShootDown(GameObject.Find("MB_phu2"));
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("boss_4"));
        Assert.True(time_game.stoptime);
        Host.RunSeconds(10);
        Assert.Single(GameObject.FindGameObjectsWithTag("boss_4"));
        Assert.Empty(World.errors);
    }

    [Fact]
    public void SubBossWhoseTimerRunsOutCallsTheMainBossOnce()
    {
        SubBossStage();
        // Trace with time_life 8: at 214 + 8.5 = 222.5 the first sub-boss (due 215) has not run
        // out; one second later, at 223.5, it has, and the main boss appears.
        Host.RunSeconds(8.5f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("boss_4"));
        Host.RunSeconds(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("boss_4"));
        // By 228.5 the second sub-boss (due 219) has also run out, yet the boss count must stay at
        // one.
        Host.RunSeconds(5);
        Assert.Single(GameObject.FindGameObjectsWithTag("boss_4"));
        Assert.Empty(World.errors);
    }

    [Fact]
    public void BossDriftsWithinItsBandAndHoldsWhileStopped()
    {
        // This is a bare boooosss prefab with only the drift script; right after boss_on it must
        // sit at x = -21.
        Stage(1, 0, () => Lay.Prefab("boooosss").AddComponent<code_dichuyen_boss>().gameObject).boss_on();
        Transform boss = GameObject.Find("boooosss(Clone)").transform;
        Assert.Equal(-21f, boss.position.x);

        // Ten seconds let the boss come in; then, over 3000 frames, it must stay within x ±10.2
        // and y 5.9–11.6 while covering more than 2 units sideways.
        Host.RunSeconds(10);
        float left = 10f, right = -10f;
        for (int i = 0; i < 3000; i++)
        {
            Host.Frame();
            Vector3 at = boss.position;
            Assert.InRange(at.x, -10.2f, 10.2f);
            Assert.InRange(at.y, 5.9f, 11.6f);
            left = System.Math.Min(left, at.x);
            right = System.Math.Max(right, at.x);
        }
        Assert.True(right - left > 2f);

        // With check_stop set, the position must not change at all over 2 s.
        click_main.check_stop = true;
        Vector3 held = boss.position;
        Host.RunSeconds(2);
        Assert.Equal(held, boss.position);
    }

    [Fact]
    public void SuperBombDownsTurretsAndTakesASixthOfTheBossOncePerCharge()
    {
        // At gun level 1 the test expects HP_Boss to read 120 once the turrets fall.
        Stage(1, 1, StageOneBoss).boss_on();
        Host.Frame();
        GameObject hull = GameObject.Find("boss");
        scipt_boss core = GameObject.Find("aaa_boss").GetComponent<scipt_boss>();

        // time_bom_boss marks one super-bomb charge; Hit with bomb true sends the scene's
        // vuno_sieubom blast instead of a bullet clone.
        controll_dich.time_bom_boss = true;
        for (int i = 1; i <= 5; i++) Hit(Lay.Under(hull, "u_sung_" + i + "/tru_phao"), 12, true);
        Assert.True(core.GetComponent<Collider2D>().enabled);
        Assert.Equal(120f, core.HP_Boss);
        // A sixth of 120 is 20, so one bomb hit leaves 100 and clears the flag; a second bomb hit
        // with the flag off must leave HP_Boss at 100.
        Hit(core.gameObject, 12, true);
        Assert.Equal(100f, core.HP_Boss);
        Assert.False(controll_dich.time_bom_boss);
        Hit(core.gameObject, 12, true);
        Assert.Equal(100f, core.HP_Boss);
        Assert.Empty(World.errors);
    }

    /// <summary>Scene main1 at the stage: saves, sounds, the ship, the results panel and game_controll.</summary>
    static controll_game Stage(int level, int gun, System.Func<GameObject> boss, System.Func<GameObject> subBoss = null)
    {
        // The lines below reset static fields, which keep their values across scene loads, so each
        // test starts from the same state.
        Lay.Scene("main1");
        // nangcap_DameDan carries the gun level passed in as gun.
        SaveLoad.savedValue = new savedClass { nangcap_DameDan = gun };
        SaveLoad.savedLevel = new List<levelClass>();
        // The same level is written to both controll_game.lever_game and
        // controll_dk_map.LV_thisMap.
        controll_game.lever_game = controll_dk_map.LV_thisMap = level;
        controll_game.the_loai = 0;
        controll_game.levClass = null;
        controll_game.da_nangcap = new int[9];
        controll_game.check_mau100 = false;
        click_main.check_stop = btnSound.sound_pau = false;
        script_char.HP_char_save = script_char.youaredie = false;
        time_game.solan_sinhsos = 1;
        loading.cuusos_ok = 0;
        time_game.stoptime = controll_dich.time_bom_boss = bos_phu_LV2.boss_2 = false;
        boss_02.soluong_boss_chet = bos_phu_LV2.mbphu_chet = 0;

        Lay.Script<controll_loading_game>("save_game_controll");
        // These are the music tracks and the three boss blast sounds that BlastsHeard later
        // checks.
        foreach (string name in new[] { "nhacnen", "nhacnen_" + level, "sound_boss_no1", "sound_boss_no2", "sound_boss_no3",
            "sound_small enemies explosion", "sound_quanta sung nho" })
            Lay.Sound(name);
        Lay.Obj("char_main").transform.position = new Vector3(5, -12, 0);
        Lay.Hidden("char_main/phukien_main/pk_danchinh");
        Lay.Obj("HP_run/HP_loading").AddComponent<LineRenderer>();
        Lay.Obj("HP_run/Giap_loading").AddComponent<LineRenderer>();
        // This is the player's bullet prefab; all three slots of script_char.dan point to it, and
        // Hit clones dan[0].
        GameObject shot = Lay.Prefab("dan_char");
        shot.tag = "dan";
        shot.AddComponent<Collider2D>();
        shot.AddComponent<Rigidbody2D>();
        script_dan round = shot.AddComponent<script_dan>();
        round.dich_tag = "box_quandich";
        round.speed = 1000;
        // Four shield parts under control, each with a ParticleSystem, are handed to script_char
        // as obs.
        GameObject[] shield = Enumerable.Range(0, 4).Select(i => Lay.Obj("control/khien_" + i)).ToArray();
        foreach (GameObject part in shield) part.AddComponent<ParticleSystem>();
        Lay.Script<script_char>("control", c => { c.dan = new[] { shot, shot, shot }; c.obs = shield; });
        // Hit sends this blast object when bomb is true; its dich_tag matches the box_quandich tag
        // that turrets carry.
        GameObject bomb = Lay.Obj("vuno_sieubom");
        bomb.AddComponent<Collider2D>();
        bomb.AddComponent<script_sieubom>().dich_tag = "box_quandich";

        // The results panel starts hidden; AssertResultsWon expects to find it by name once it is
        // shown.
        GameObject over = Lay.Hidden("game_over_main/game_over");
        Lay.Under(over, "bg_den").AddComponent<SpriteRenderer>();
        Lay.Script<script_game_over>(over);
        Lay.Obj("aaaa/char_main (1)").AddComponent<Collider2D>();
        Lay.Script<lb_drag>("aaaa/char_main (1)");
        Lay.Obj("setting_game_main1").AddComponent<Collider2D>();
        Lay.Obj("click_sieubom").AddComponent<Collider2D>();

        // Two bg tiles serve all three background sprite lists.
        GameObject[] tiles = { Lay.Prefab("bg"), Lay.Prefab("bg") };
        GameObject main = boss();
        GameObject plane = subBoss == null ? null : subBoss();
        return Lay.Script<controll_game>("game_controll", g =>
        {
            g.listSprite_bgtren = g.listSprite_bggiua = g.listSprite_bgduoi = tiles;
            g.May = new[] { Lay.Prefab("may") };
            // The arrays are filled with four copies of the boss and eleven of the sub-boss, so
            // any index controll_game picks gives the built prefab; with no sub-boss, MB_Dich
            // holds nulls.
            g.boss = new[] { main, main, main, main };
            g.MB_Dich = Enumerable.Repeat(plane, 11).ToArray();
            g.no_vacham = Effect("no_vacham");
            g.no_boss = Effect("no_boss");
        });
    }

    /// <summary>Stage 4 with time_game's clock set just before the sub-bosses come at 215 and 219 s.</summary>
    static void SubBossStage()
    {
        Stage(4, 0, () =>
        {
            GameObject main = Lay.Prefab("boooosss_4");
            main.tag = "boss_4";
            return main;
        }, SubBoss);
        // time_game runs one frame before its clock is set to 214, so the tests start from that
        // value.
        Lay.Script<time_game>("time_life");
        Host.Frame();
        time_game.time_time_sinh = 214;
    }

    static void ShootDown(GameObject plane)
    {
        // These paths match the three turrets built in SubBoss; the plane must stay shut while any
        // of them stands.
        string[] turrets = { "GameObject/trusung_0 (1)", "GameObject (2)/trusung_0 (2)", "GameObject (1)/trusung_0 (3)" };
        foreach (string turret in turrets)
        {
            Assert.False(plane.GetComponent<Collider2D>().enabled);
            Hit(Lay.Under(plane, turret), 10);
        }
        Hit(plane, 500, shots: 2);
        Assert.Equal(Color.black, plane.GetComponent<SpriteRenderer>().color);
    }

    /// <summary>
    /// A hit as the engine reports it: only through an enabled collider, to the ship's bullet (or the
    /// bomb's blast) and to the object hit.
    /// </summary>
    static void Hit(GameObject target, float damage, bool bomb = false, int shots = 1)
    {
        // A disabled collider takes no hit, as with a real trigger, so hits on a shut core or
        // plane do nothing.
        Collider2D collider = target.GetComponent<Collider2D>();
        if (!collider.enabled) return;
        for (int i = 0; i < shots; i++)
        {
            // A bomb hit reuses the single scene object, while a bullet hit uses a fresh clone of
            // dan[0].
            GameObject shot = bomb ? GameObject.Find("vuno_sieubom")
                : Object.Instantiate(GameObject.Find("control").GetComponent<script_char>().dan[0]);
            shot.GetComponent<danControll>().dame = damage;
            // Both sides get OnTriggerEnter2D, the shot first; then one frame runs so the results
            // are in place before the caller asserts.
            shot.SendMessage("OnTriggerEnter2D", collider);
            target.SendMessage("OnTriggerEnter2D", shot.GetComponent<Collider2D>());
        }
        Host.Frame();
    }

    /// <summary>A player rocket (rocket_new) striking the target.</summary>
    static void Rocket(GameObject target, int damage)
    {
        // A fresh rocket prefab is built on each call; a clone of it strikes the target's
        // collider, and a frame then applies the result.
        GameObject missile = Lay.Prefab("tenlua_new");
        missile.AddComponent<Rigidbody2D>();
        missile.AddComponent<rocket_new>().dame_tenlua = damage;
        Object.Instantiate(missile).SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
        Host.Frame();
    }

    /// <summary>Every dropped coin lies within 3 units of the boss on each axis.</summary>
    static void AssertCoinsAt(GameObject boss)
    {
        Vector3 at = boss.transform.position;
        foreach (GameObject coin in GameObject.FindGameObjectsWithTag("box_tien"))
        {
            Assert.InRange(coin.transform.position.x, at.x - 3, at.x + 3);
            Assert.InRange(coin.transform.position.y, at.y - 3, at.y + 3);
        }
    }

    static bool BlastsHeard()
    {
        // This is true only if all three blast sources are playing at the same time.
        return new[] { 1, 2, 3 }.All(i => GameObject.Find("sound_boss_no" + i).GetComponent<AudioSource>().isPlaying);
    }

    static void AssertResultsWon()
    {
        // A win means the panel exists with win set, the player's script_char is disabled, and
        // save_level.txt under Host.DataPath records hero_boss_die as true.
        GameObject over = GameObject.Find("game_over");
        Assert.NotNull(over);
        Assert.True(over.GetComponent<script_game_over>().win);
        Assert.False(GameObject.Find("control").GetComponent<script_char>().enabled);
        Assert.Contains("\"hero_boss_die\":true", File.ReadAllText(Path.Combine(Host.DataPath, "save_level.txt")));
    }

    static int Children(GameObject parent, string name)
    {
        // This counts direct children only, matched by exact name.
        return parent.transform.Cast<Transform>().Count(child => child.name == name);
    }

    static GameObject Effect(string name)
    {
        // Each effect prefab gets a ParticleSystem and its renderer.
        GameObject fx = Lay.Prefab(name);
        fx.AddComponent<ParticleSystem>();
        fx.AddComponent<ParticleSystemRenderer>();
        return fx;
    }

    /// <summary>A boss body with its health bar, engines and the bars its spinning gun reports to.</summary>
    static GameObject Hull(GameObject prefab, string path)
    {
        // Each of the three bars gets loading_truphao on the bar object itself, which is the
        // parent of its loading_hpP.
        GameObject hull = Lay.Under(prefab, path);
        hull.AddComponent<SpriteRenderer>();
        Lay.Under(hull, "dongco_f4");
        foreach (string bar in new[] { "loading_hptruphao", "load_phao", "load_truphao" })
            Lay.Under(hull, bar + "/loading_hpP").transform.parent.gameObject.AddComponent<loading_truphao>();
        return hull;
    }

    static T Core<T>(GameObject hull, string name) where T : controll_dich, new()
    {
        GameObject core = Lay.Under(hull, name);
        core.tag = "box_bos";
        // The core's collider starts disabled; tests expect it enabled only once the turrets, and
        // for stages 2 and 3 the spinning gun, are down.
        core.AddComponent<Collider2D>().enabled = false;
        T script = core.AddComponent<T>();
        GameObject coin = Lay.Prefab("tien");
        coin.tag = "box_tien";
        // The single coin prefab is tagged box_tien; soluongtien sets how many drop.
        script.tien = new[] { coin };
        return script;
    }

    /// <summary>A boss turret (controll_phao, Guns_truboss) in its slot, with the slot's load_phao bar.</summary>
    static GameObject Turret(GameObject hull, string path)
    {
        GameObject turret = Lay.Under(hull, path);
        GameObject slot = turret.transform.parent.gameObject;
        // A SpriteRenderer is added to the slot only when it has none, so the slot never gets two.
        if (slot.GetComponent<SpriteRenderer>() == null) slot.AddComponent<SpriteRenderer>();
        Lay.Under(slot, "load_phao/loading_hpP");
        slot.transform.Find("load_phao").gameObject.AddComponent<loading_truphao>();
        turret.tag = "box_quandich";
        turret.AddComponent<Collider2D>();
        turret.AddComponent<SpriteRenderer>();
        GameObject muzzle = Lay.Under(turret, "nong");
        controll_phao phao = turret.AddComponent<controll_phao>();
        // Both turret scripts get HP 10; the stage 2, 3 and twin tests down turrets with 10-damage
        // hits at gun level 0.
        phao.HP_Phao = 10;
        phao.khoi = Effect("WhiteSmoke12");
        Guns_truboss gun = turret.AddComponent<Guns_truboss>();
        gun.HP_Phao = 10;
        gun.speed = 5;
        // The muzzle nong is the gun's only target point, and its shells come from EnemyShell.
        gun.listTarget = new List<GameObject> { muzzle };
        gun.danPref = EnemyShell();
        return turret;
    }

    static GameObject EnemyShell()
    {
        GameObject shell = Lay.Prefab("dan_dich");
        // The box_dan tag lets the stage-one test find the fired shell.
        shell.tag = "box_dan";
        shell.AddComponent<SpriteRenderer>();
        shell.AddComponent<Rigidbody2D>();
        shell.AddComponent<dan>();
        return shell;
    }

    static GameObject StageOneBoss()
    {
        GameObject prefab = Lay.Prefab("boooosss");
        GameObject hull = Hull(prefab, "boss");
        for (int i = 1; i <= 5; i++) Turret(hull, "u_sung_" + i + "/tru_phao");
        scipt_boss core = Core<scipt_boss>(hull, "aaa_boss");
        core.HP_Boss = 100;
        // Three coins here, matching the three box_tien objects the stage-one test expects after
        // the kill.
        core.soluongtien = 3;
        core.dfd = Effect("no_sung");
        core.dfd11 = Effect("no_lon");
        return prefab;
    }

    /// <summary>
    /// Stage 2 (Messerschmitt_Bf_109, four turrets) or 3 (MiG_15, six): the later turrets and the
    /// spinning gun stay hidden until the first ones fall.
    /// </summary>
    static GameObject TurretBoss(int stage)
    {
        GameObject prefab = Lay.Prefab("boooosss" + stage);
        GameObject hull = Hull(prefab, stage == 2 ? "Messerschmitt_Bf_109" : "MiG_15");
        for (int i = 1; i <= (stage == 2 ? 4 : 6); i++)
            Turret(hull, "u_sung_" + i + "/tru_phao" + stage).SetActive(stage == 2 ? i > 2 : i < 3);
        GameObject spinner = Lay.Under(hull, (stage == 2 ? "sung_xoay_boss02" : "sung_xoay_boss3") + "/dan_bantron (1)");
        spinner.transform.parent.gameObject.AddComponent<Animator>();
        // Hiding the spinner's parent keeps the spinner inactive in the hierarchy until the first
        // turrets fall.
        spinner.transform.parent.gameObject.SetActive(false);
        spinner.tag = "box_quandich";
        spinner.AddComponent<Collider2D>();
        spinner.AddComponent<SpriteRenderer>();
        Danxoay gun = spinner.AddComponent<Danxoay>();
        gun.HP_Phao = 10;
        gun.timeShot = 2;
        gun.danPref = EnemyShell();
        gun.khoi = Effect("WhiteSmoke12");
        gun.no_bum = Lay.Prefab("no_bum");
        GameObject blast = Effect("no_sung");
        if (stage == 2)
        {
            scipt_boss2 core = Core<scipt_boss2>(hull, "aaa_boss2");
            core.HP_Boss = 100;
            core.soluongtien = 2;
            // One blast effect serves as both dfd and dfd11.
            core.dfd = core.dfd11 = blast;
        }
        else
        {
            scipt_boss3 core = Core<scipt_boss3>(hull, "aaa_boss3");
            core.HP_Boss = 100;
            core.soluongtien = 2;
            core.dfd = core.dfd11 = blast;
        }
        return prefab;
    }

    /// <summary>Stage 4's main boss: two bosses of five turrets each and boss_02, which ends the stage.</summary>
    static GameObject TwinBosses()
    {
        GameObject prefab = Lay.Prefab("boooosss_4");
        Lay.Under(prefab, "ket_thuc").AddComponent<boss_02>();
        GameObject blast = Effect("no_sung");
        // Both hulls sit under one prefab root, so the twin test checks coins against
        // boooosss_4(Clone) rather than either hull.
        GameObject first = Hull(prefab, "boooosss_01/boss");
        GameObject second = Hull(prefab, "boooosss_02/boss");
        for (int i = 1; i <= 5; i++)
        {
            Turret(first, "u_sung_" + i + "/tru_phao01");
            Turret(second, "u_sung_" + i + "/tru_phao02");
        }
        // The core names aaa_boss21 and aaa_boss22 are the names the twin test looks up.
        scipt_boss_201 left = Core<scipt_boss_201>(first, "aaa_boss21");
        scipt_boss_202 right = Core<scipt_boss_202>(second, "aaa_boss22");
        left.HP_Boss = right.HP_Boss = 100;
        left.soluongtien = right.soluongtien = 2;
        left.dfd = left.dfd11 = right.dfd = right.dfd11 = blast;
        return prefab;
    }

    /// <summary>A sub-boss plane (bos_phu_LV2) with three turrets, each in its own holder.</summary>
    static GameObject SubBoss()
    {
        GameObject prefab = Lay.Prefab("MB_phu");
        prefab.tag = "box_bos_phu";
        prefab.AddComponent<SpriteRenderer>();
        // The plane's own collider starts off; ShootDown expects it to stay shut while any turret
        // stands.
        prefab.AddComponent<Collider2D>().enabled = false;
        Lay.Under(prefab, "dongco_mb (2)");
        Lay.Under(prefab, "loading_hptruphao/loading_hpP").transform.parent.gameObject.AddComponent<loading_truphao>();
        Turret(prefab, "GameObject/trusung_0 (1)");
        Turret(prefab, "GameObject (2)/trusung_0 (2)");
        Turret(prefab, "GameObject (1)/trusung_0 (3)");
        bos_phu_LV2 plane = prefab.AddComponent<bos_phu_LV2>();
        plane.HP_dich = 100;
        // time_life 8 is the timer that the run-out test traces against the 215 and 219 arrival
        // times.
        plane.time_life = 8;
        plane.speed = 1;
        plane.soluongtien = 2;
        plane.tien = new[] { Lay.Prefab("tien") };
        plane.dfd = plane.dfd11 = Effect("no_sung");
        return prefab;
    }
}
