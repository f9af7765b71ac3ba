using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each fact builds its enemies from prefabs through the helpers at the bottom, drives time with
/// Host and checks both objects and static counters. Counters such as controll_game.maybay_die and
/// tien_sinh_ra and the flag click_main.check_stop are static, so they carry over between facts;
/// every fact that reads them first calls GameControll, which zeroes them.
/// </summary>
public class EnemyTests
{
    [Fact]
    public void EnemyPlaneFiresOnlyOnScreenAndAPlayerBulletKillsItIntoAnExplosionAndACoin()
    {
        Lay.Scene("main1");
        // Stage 2 is why this mb_b1 is expected to start at 40 HP, while the same name placed at
        // stage 3 reads 50 further down.
        GameControll(2);
        // Spawned at y 10 with speed_bay 1 from Plane, it should sit at 10 - 1 × 5 = 5 after five
        // seconds.
        GameObject plane = Spawn(Plane<script_dich>("mb_b1"), 0, 10);
        script_dich dich = plane.GetComponent<script_dich>();

        // Five seconds pass with no bullet because the plane has not yet been told it is visible.
        Host.RunSeconds(5);
        Assert.Equal(40, dich.HP_dich);
        Assert.Equal(5f, plane.transform.position.y, 1);
        Assert.Equal(0, Count("dan_dich(Clone)"));

        // Sending OnBecameVisible stands in for the renderer entering the camera, which is what
        // lets the plane start firing.
        plane.SendMessage("OnBecameVisible");
        Host.RunSeconds(1);
        Assert.Equal(1, Count("dan_dich(Clone)"));
        // The bullet is expected one sorting order below the plane: Plane sets 7, so 7 - 1 = 6.
        Assert.Equal(6, GameObject.Find("dan_dich(Clone)").GetComponent<SpriteRenderer>().sortingOrder);
        // After OnBecameInvisible, two more seconds add no bullet, so the count stays at the one
        // already in flight.
        plane.SendMessage("OnBecameInvisible");
        Host.RunSeconds(2);
        Assert.Equal(1, Count("dan_dich(Clone)"));

        // 40 - 25 = 15 left, and each hit that does not kill leaves one no_vacham spark.
        Hit(plane, 25);
        Assert.Equal(15, dich.HP_dich);
        Assert.Equal(1, Count("no_vacham(Clone)"));
        // The second hit takes HP to 15 - 25 = -10, and the third lands on a plane that is already
        // dying.
        Hit(plane, 25);
        Hit(plane, 25);
        // Still one after three hits, so a plane that is already dead is not counted a second
        // time.
        Assert.Equal(1, controll_game.maybay_die);
        Assert.Equal(Vector3.zero, plane.transform.localScale);
        // The flame of the explosion copies the sorting of what blew up: order 7 and layer "may",
        // both set in Plane.
        layer_no fire = GameObject.Find("no_bum(Clone)").transform.Find("lua").GetComponent<layer_no>();
        Assert.Equal(7, fire.Orderlaer);
        Assert.Equal("may", fire.namelayer);
        // The coin and the removal of the plane come only after a delay; 0.6 s is enough for both.
        Host.RunSeconds(0.6f);
        Assert.Equal(1, controll_game.tien_sinh_ra);
        Assert.Equal(1, Count("tien(Clone)"));
        Assert.True(plane == null);
    }

    [Fact]
    public void EnemyHpFollowsTheNameAndTheStage()
    {
        Lay.Scene("main1");
        GameControll(1);
        // Each tuple is stage, name, expected HP; bay_3 keeps the prefab's 999, so only the listed
        // names get a value set by stage.
        foreach (var (stage, name, hp) in new[] { (1, "mb_b2", 40f), (2, "mb_c1", 60f), (3, "phithuyento", 150f), (2, "bay_3", 999f) })
        {
            // lever_game is read when each plane starts, so it is set before that spawn and not
            // once for the loop.
            controll_game.lever_game = stage;
            GameObject plane = Spawn(Plane<script_dich>(name), 0, 60);
            Host.Frame();
            Assert.Equal(hp, plane.GetComponent<script_dich>().HP_dich);
        }
        controll_game.lever_game = 3;
        // A plane placed in the scene (not cloned) with HP 999 should still be set from the stage:
        // mb_b1 at stage 3 reads 50.
        script_dich placed = Lay.Script<script_dich>("mb_b1", s => s.HP_dich = 999);
        Host.Frame();
        Assert.Equal(50, placed.HP_dich);
    }

    [Fact]
    public void PlanesFlyDownOrUpWithDogLeftHoldStillWhenStoppedAndLeaveBelowTheirHeight()
    {
        Lay.Scene("main1");
        GameControll(1);
        // Just above the exit height: at speed 1 it falls below -25 within the 0.2 s run.
        GameObject low = Spawn(Plane<script_dich>("mb_b1"), 0, -24.9f);
        GameObject pathPlane = Spawn(Plane<scrip_dich_dep>("mb_c1"), 0, -33.9f);
        // Plane is called with several kinds of controll_dich; here a script_dich at y 25 is also
        // expected gone within 0.2 s.
        GameObject jet = Spawn(Plane<script_dich>("MiG_25"), 0, 25);
        GameObject up = Spawn(Plane<script_dich>("mb_c1"), 0, 0);
        // dog_left reverses the flight, so this plane climbs 1 × 0.2 = 0.2 from y 0.
        up.GetComponent<script_dich>().dog_left = true;

        Host.RunSeconds(0.2f);
        Assert.True(low == null);
        Assert.True(pathPlane == null);
        Assert.True(jet == null);
        Assert.Equal(0.2f, up.transform.position.y, 2);

        // With check_stop set, a full second must not move it off 0.2.
        click_main.check_stop = true;
        Host.RunSeconds(1);
        // The flag is cleared before the assert so a failure cannot leave the static set for other
        // code in this fact.
        click_main.check_stop = false;
        Assert.Equal(0.2f, up.transform.position.y, 2);
    }

    [Fact]
    public void AWaveShowsItsRatingWhenEscapesAndKillsReachItsSize()
    {
        Lay.Scene("main1");
        controll_game game = GameControll(1);
        // The escape trigger is matched by tag, so the collider's tag is set as well as its name.
        Collider2D barrier = Lay.Obj("box_chandan").AddComponent<Collider2D>();
        barrier.tag = "box_chandan";
        GameObject prefab = Plane<script_dich>("mb_b1");
        // ma_dich picks the slot in the controller's per-wave arrays, and dieukien_die is the wave
        // size the result is judged against.
        prefab.GetComponent<script_dich>().ma_dich = 3;
        prefab.GetComponent<script_dich>().dieukien_die = 4;
        // Four clones of one prefab form wave 3; changing the prefab later affects only clones
        // made after the change.
        GameObject[] wave = Enumerable.Range(0, 4).Select(i => Object.Instantiate(prefab)).ToArray();
        Host.Frame();

        // Three kills put ma_duongbay[3] at 3, which is still below the size of 4, so no rating
        // shows yet.
        foreach (GameObject plane in wave.Take(3)) plane.GetComponent<script_dich>().reduceHP(30);
        Assert.Equal(3, game.ma_duongbay[3]);
        Assert.Null(GameObject.Find("bravo(Clone)"));
        // The fourth plane touching the barrier is an escape: 3 kills + 1 escape = 4 reaches the
        // size, so bravo shows and the kill slot goes back to 0.
        wave[3].SendMessage("OnTriggerEnter2D", barrier);
        Host.Frame();
        Assert.True(wave[3] == null);
        Assert.Equal(1, game.ma_autodie[3]);
        Assert.Equal(0, game.ma_duongbay[3]);
        Assert.NotNull(GameObject.Find("bravo(Clone)"));
        // The rating plays this sound, which GameControll put in the scene.
        Assert.True(GameObject.Find("sound_small text showup done").GetComponent<AudioSource>().isPlaying);

        prefab.GetComponent<script_dich>().ma_dich = 5;
        prefab.GetComponent<script_dich>().dieukien_die = 2;
        // Wave 5 with size 2 and two kills and no escapes is expected to give perfect.
        wave = Enumerable.Range(0, 2).Select(i => Object.Instantiate(prefab)).ToArray();
        Host.Frame();
        foreach (GameObject plane in wave) plane.GetComponent<script_dich>().reduceHP(30);
        Assert.NotNull(GameObject.Find("perfect(Clone)"));

        // Wave id 0 is not tallied: the stray is removed at the barrier but ma_autodie[0] stays 0.
        prefab.GetComponent<script_dich>().ma_dich = 0;
        GameObject stray = Object.Instantiate(prefab);
        stray.SendMessage("OnTriggerEnter2D", barrier);
        Host.Frame();
        Assert.True(stray == null);
        Assert.Equal(0, game.ma_autodie[0]);
    }

    [Fact]
    public void GroundUnitsShowTheirHpOnTheirBarAndEveryDroppedCoinCountsOnce()
    {
        Lay.Scene("main1");
        GameControll(1);
        // Both score statics are zeroed because they are expected to rise by exactly 15 from this
        // one kill.
        socre_timdiem.score = 0;
        score_coin_formap.score = 0;
        // The extra child path gives the unit its HP bar "load_truphao" with the inner bar
        // "loading_hptruphao".
        GameObject prefab = Plane<script_dich>("USUNG_XEOHOADOC", "load_truphao/loading_hptruphao");
        Lay.Under(prefab, "load_truphao").AddComponent<loading_truphao>();
        prefab.GetComponent<script_dich>().HP_dich = 120;
        // soluongtien_new sets how many coins the kill drops, here 2.
        prefab.GetComponent<script_dich>().soluongtien_new = 2;
        GameObject unit = Object.Instantiate(prefab);
        Host.Frame();

        // 120 - 30 = 90 left, and the bar shows 90 / 120 × 100 = 75, both in time_hp_loading and
        // in the inner bar's x scale.
        Hit(unit, 30);
        Transform bar = unit.transform.Find("load_truphao");
        Assert.Equal(75, bar.GetComponent<loading_truphao>().time_hp_loading);
        Assert.Equal(75f, bar.Find("loading_hptruphao").localScale.x);
        Assert.Equal(1.5f, bar.localScale.x);
        // 90 - 100 goes below zero, and the extra 30 hits a unit that is already dead; HP is
        // expected to read 0, not a negative number.
        Hit(unit, 100);
        Hit(unit, 30);
        Assert.Equal(0, unit.GetComponent<script_dich>().HP_dich);
        // The bar is hidden on death, and the kill counts once although two hits reached zero or
        // lower.
        Assert.False(bar.gameObject.activeSelf);
        Assert.Equal(1, controll_game.maybay_die);
        Host.RunSeconds(0.6f);
        Assert.True(unit == null);
        Assert.Equal(15, socre_timdiem.score);
        Assert.Equal(15, score_coin_formap.score);
        Assert.Equal(2, Count("tien(Clone)"));
        Assert.Equal(2, controll_game.tien_sinh_ra);

        // The crate has no bar child and drops two more coins; tien_sinh_ra is not reset in
        // between, so both totals reach 2 + 2 = 4.
        GameObject crate = Object.Instantiate(Plane<script_dich>("thung_hang"));
        crate.GetComponent<script_dich>().soluongtien_new = 2;
        Host.Frame();
        Hit(crate, 999);
        Host.RunSeconds(0.6f);
        Assert.Equal(4, Count("tien(Clone)"));
        Assert.Equal(4, controll_game.tien_sinh_ra);
    }

    [Fact]
    public void AFlightPathLinesUpItsWaveAlongTheSplineFliesItAndLeavesAfter15Seconds()
    {
        Lay.Scene("main1");
        controll_game game = GameControll(1);
        // The path prefab holds a two-point spline and two plane models; only model_a is expected
        // to be cloned into a wave.
        GameObject path = Lay.Prefab("DUONGBAY_TEST1", "spline/p0", "spline/p1", "model_a/mb_b1", "model_b/mb_c1");
        // The spline runs straight down from y 20 to y -20, which is why the planes should face
        // down along it.
        Lay.Under(path, "spline/p0").transform.position = new Vector3(0, 20, 0);
        Lay.Under(path, "spline/p1").transform.position = new Vector3(0, -20, 0);
        foreach (string plane in new[] { "model_a/mb_b1", "model_b/mb_c1" }) Lay.Under(path, plane).AddComponent<scrip_dich_dep>();
        Distances distances = path.AddComponent<Distances>();
        distances.Spline = Lay.Under(path, "spline").AddComponent<CurvySpline>();
        distances.Cube = new[] { path.transform.Find("model_a"), path.transform.Find("model_b") };
        // Amount 3 gives a wave of three model_a: the original plus two clones.
        distances.Amount = 3;
        distances.Speed = 10;
        // tong_sinhra_1duong becomes each plane's dieukien_die, so the wave of 3 is judged as size
        // 3.
        distances.tong_sinhra_1duong = 3;
        game.duong_bay_dep = new[] { path };

        // test_duong_bay(0) spawns entry 0 of duong_bay_dep, the single path set just above.
        game.test_duong_bay(0);
        GameObject live = GameObject.Find("DUONGBAY_TEST1(Clone)");
        Host.Frame();
        Transform[] wave = new[] { live.transform.Find("model_a") }.Concat(Clones("model_a(Clone)")).ToArray();
        // The three planes are spaced 4 apart down the spline: 19.8, 15.8 and 11.8.
        Assert.Equal(new[] { 19.8f, 15.8f, 11.8f }, wave.Select(t => (float)Math.Round(t.position.y, 2)));
        Assert.Equal(0, Count("model_b(Clone)"));
        // The third plane of the wave is expected at scale 0.8.
        Assert.Equal(0.8f, wave[2].localScale.x, 3);
        scrip_dich_dep first = wave[2].Find("mb_b1").GetComponent<scrip_dich_dep>();
        Assert.Equal(1, first.ma_dich);
        Assert.Equal(3, first.dieukien_die);
        Assert.True(Vector3.Distance(wave[1].up, Vector3.down) < 0.1f);

        Host.RunSeconds(1);
        // At Speed 10 the lead plane moves 10 in one second, from 19.8 to 9.8.
        Assert.Equal(9.8f, wave[0].position.y, 1);
        click_main.check_stop = true;
        Host.RunSeconds(1);
        click_main.check_stop = false;
        Assert.Equal(9.8f, wave[0].position.y, 1);
        // The 15-second life keeps running while stopped: 1 + 1 + 12.9 = 14.9 s still alive, and
        // gone after 0.2 s more.
        Host.RunSeconds(12.9f);
        Assert.NotNull(live);
        Host.RunSeconds(0.2f);
        Assert.True(live == null);
    }

    [Fact]
    public void AGunTurretAimsAtTheShipFiresOnlyOnScreenAndDiesBlackUnlockingItsBase()
    {
        Lay.Scene("main1");
        GameControll(1);
        // GunUnit puts char_main at (0, -10) below the unit at (0, 5), so the turrets should aim
        // straight down.
        GameObject unit = GunUnit();
        GameObject gun = unit.transform.Find("trusung_1").gameObject;
        GameObject bossGun = unit.transform.Find("tru_phao1").gameObject;

        Host.RunSeconds(3);
        // Three seconds off screen must produce no bullet from either turret.
        Assert.Equal(0, Count("dan_phao(Clone)") + Count("dan_boss(Clone)"));
        Assert.True(Vector3.Distance(gun.transform.up, Vector3.down) < 0.1f);
        gun.SendMessage("OnBecameVisible");
        bossGun.SendMessage("OnBecameVisible");
        Host.RunSeconds(5);
        Assert.Equal(1, Count("dan_phao(Clone)"));
        Assert.Equal(1, Count("dan_boss(Clone)"));
        // The shell flies straight down at 15 toward the ship below.
        Assert.Equal(new Vector2(0, -15), GameObject.Find("dan_phao(Clone)").GetComponent<Rigidbody2D>().velocity);
        gun.SendMessage("OnBecameInvisible");
        bossGun.SendMessage("OnBecameInvisible");
        // Five seconds after going invisible still leave one bullet of each kind, so firing
        // stopped.
        Host.RunSeconds(5);
        Assert.Equal(1, Count("dan_phao(Clone)"));
        Assert.Equal(1, Count("dan_boss(Clone)"));

        // 100 - 40 = 60 left, shown as 60 on the bar's time_hp_loading and the inner bar's x
        // scale.
        Hit(gun, 40);
        Transform bar = unit.transform.Find("load_phao");
        Assert.Equal(60, bar.GetComponent<loading_truphao>().time_hp_loading);
        Assert.Equal(60f, bar.Find("loading_hpP").localScale.x);
        // 60 - 60 reaches zero: the turret's bar hides and the base's own bar "load_truphao"
        // shows.
        Hit(gun, 60);
        Assert.False(bar.gameObject.activeSelf);
        Assert.True(unit.transform.Find("load_truphao").gameObject.activeSelf);
        // The dead turret stops taking hits and shooting, turns black and gets smoke and an
        // explosion as children.
        Assert.False(gun.GetComponent<Collider2D>().enabled);
        Assert.False(gun.GetComponent<Guns>().enabled);
        Assert.Equal(Color.black, gun.GetComponent<SpriteRenderer>().color);
        Assert.NotNull(gun.transform.Find("khoi(Clone)"));
        // The flame takes the turret's sorting order 4, set by Part.
        Assert.Equal(4, gun.transform.Find("no_bum(Clone)").Find("lua").GetComponent<layer_no>().Orderlaer);
        // The base's collider, disabled in GunUnit, is enabled once its turret dies, so the base
        // can now be hit.
        Assert.True(unit.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void SpinningTurretsFireRingsAndPairsDieBlackAndTheirShipFallsAway()
    {
        Lay.Scene("main1");
        GameControll(1);
        // Same layout as GunUnit: a ship with a frame "khung" holding two turrets, a turret bar
        // and a ship bar that starts hidden.
        GameObject prefab = Lay.Prefab("tau_phao", "khung", "load_phao/loading_hpP", "load_truphao");
        // The ship's collider starts off and only turns on when a turret dies.
        prefab.AddComponent<Collider2D>().enabled = false;
        prefab.AddComponent<chay_phao>().speed_phao = 10;
        Lay.Under(prefab, "load_phao").AddComponent<loading_truphao>();
        Lay.Under(prefab, "load_truphao").SetActive(false);
        Danxoay ring = Part(prefab, "khung/dan_bantron").AddComponent<Danxoay>();
        ring.danPref = Bullet<dan>("dan_tron").gameObject;
        ring.diembay_dan = Lay.Prefab("diem_dan");
        // Both turrets fire every second, so 1.1 s gives one volley from each.
        ring.timeShot = 1;
        ring.HP_Phao = 50;
        ring.khoi = Lay.Prefab("khoi");
        ring.no_bum = Blast();
        ring.danPref.GetComponent<dan>().speed = 4;
        dan_ngang pair = Part(prefab, "khung/dan_ngang").AddComponent<dan_ngang>();
        pair.danPref = Bullet<dan>("dan_doi").gameObject;
        pair.danPref.GetComponent<dan>().speed = 4;
        pair.timeShot = 1;
        pair.HP_Phao = 50;
        pair.khoi = ring.khoi;
        pair.no_bum = ring.no_bum;
        // chay_phao speed 10 from y 10 gives 10 - 10 × 1.1 = -1 after the run.
        GameObject ship = Spawn(prefab, 0, 10);
        GameObject spinner = ship.transform.Find("khung").Find("dan_bantron").gameObject;

        Host.RunSeconds(1.1f);
        Assert.Equal(-1f, ship.transform.position.y, 1);
        // The spinning turret is expected at 275 degrees after 1.1 s.
        Assert.Equal(275f, spinner.transform.eulerAngles.z, 1);
        Transform holder = GameObject.Find("diem_dan(Clone)").transform;
        // The ring is eight bullets under one diem_dan holder, flying at every 45 degrees from 0
        // to 315.
        Assert.Equal(Enumerable.Range(0, 8).Select(i => i * 45f),
            holder.Cast<Transform>().Select(b => Direction(b.GetComponent<Rigidbody2D>().velocity)).OrderBy(a => a));
        // The pair flies out in opposite directions: 0 and 180 degrees.
        Assert.Equal(new[] { 0f, 180f }, Clones("dan_doi(Clone)").Select(b => Direction(b.GetComponent<Rigidbody2D>().velocity)).OrderBy(a => a));

        // 50 damage equals HP_Phao 50, so this hit kills the spinner.
        Hit(spinner, 50);
        Assert.False(ship.transform.Find("load_phao").gameObject.activeSelf);
        Assert.True(ship.transform.Find("load_truphao").gameObject.activeSelf);
        Assert.False(spinner.GetComponent<Danxoay>().enabled);
        Assert.Equal(Color.black, spinner.GetComponent<SpriteRenderer>().color);
        // As in the gun unit, a dead turret turns on the ship's collider.
        Assert.True(ship.GetComponent<Collider2D>().enabled);
        GameObject side = ship.transform.Find("khung").Find("dan_ngang").gameObject;
        Hit(side, 50);
        Assert.False(side.GetComponent<dan_ngang>().enabled);
        Assert.False(side.GetComponent<Collider2D>().enabled);

        // With both turrets dead, the ship is expected gone within 2.2 s.
        Host.RunSeconds(2.2f);
        Assert.True(ship == null);
    }

    [Fact]
    public void EnemyBulletsFlyTheirWayHoldWhenStoppedAndSparkOnTheShipOrLeaveOffScreen()
    {
        Lay.Scene("main1");
        GameControll(1);
        // Enemy bullets match the ship by the tag box_maybay.
        Collider2D ship = Lay.Obj("char_main").AddComponent<Collider2D>();
        ship.tag = "box_maybay";
        dan shell = Bullet<dan>("dan_phao");
        shell.speed = 5;
        GameObject a = Spawn(shell.gameObject, 0, 10);
        // setVel with (3, 6) leaves the shell at (3, 6) one second later, 5 units from its spawn
        // at (0, 10), which is its speed of 5.
        a.GetComponent<dan>().setVel(new Vector3(3, 6, 0));
        script_dandich aimed = Bullet<script_dandich>("dan_dich");
        aimed.speed = 100;
        aimed.dich_tag = "box_maybay";
        aimed.huong_danbay = Vector3.down;
        // speed 100 straight down moves 2 in one second, from 20 to 18.
        GameObject b = Spawn(aimed.gameObject, 0, 20);
        // Started 1.5 higher, this bullet is expected to leave the field within the second.
        GameObject high = Spawn(aimed.gameObject, 0, 21.5f);

        Host.RunSeconds(1);
        Assert.Equal(new[] { 3f, 6f }, new[] { (float)Math.Round(a.transform.position.x, 1), (float)Math.Round(a.transform.position.y, 1) });
        Assert.Equal(18f, b.transform.position.y, 0);
        Assert.True(high == null);
        click_main.check_stop = true;
        // One frame is taken under stop before the positions are read, so the held values are what
        // the paused bullets keep.
        Host.Frame();
        Vector3[] held = { a.transform.position, b.transform.position };
        Host.RunSeconds(1);
        click_main.check_stop = false;
        Assert.Equal(held, new[] { a.transform.position, b.transform.position });
        // Time.timeScale scales the movement: at 0.2 for one second, b moves 2 × 0.2 = 0.4.
        Time.timeScale = 0.2f;
        Host.RunSeconds(1);
        Time.timeScale = 1;
        Assert.Equal(held[1].y - 0.4f, b.transform.position.y, 1);

        // Both bullets hitting the ship are removed and leave one spark each, two in all.
        a.SendMessage("OnTriggerEnter2D", ship);
        b.SendMessage("OnTriggerEnter2D", ship);
        Host.Frame();
        Assert.True(a == null && b == null);
        Assert.Equal(2, Count("no_vacham(Clone)"));
        GameObject gone = Object.Instantiate(shell.gameObject);
        GameObject late = Object.Instantiate(shell.gameObject);
        // A bullet that goes off screen is removed before the 11.9 s mark.
        gone.SendMessage("OnBecameInvisible");
        Host.RunSeconds(11.9f);
        Assert.True(gone == null);
        // A bullet that never goes off screen lives about 12 s: still there at 11.9, gone by 12.1.
        Assert.NotNull(late);
        Host.RunSeconds(0.2f);
        Assert.True(late == null);
    }

    [Fact]
    public void APlayerBulletDamagesOnlyTheFirstEnemyScriptInItsOrder()
    {
        Lay.Scene("main1");
        GameControll(1);
        // This plane carries both script_dich and Guns; the hit should reach only script_dich, 999
        // - 10 = 989.
        GameObject plane = Object.Instantiate(Plane<script_dich>("bay_3"));
        plane.AddComponent<Guns>().HP_Phao = 100;
        GameObject unit = GunUnit();
        GameObject bossGun = unit.transform.Find("tru_phao1").gameObject;
        // Here Guns_truboss comes first and Guns is added after it; the turret is expected to read
        // 90 through both lookups.
        Guns second = bossGun.AddComponent<Guns>();
        second.HP_Phao = 100;
        // An empty listTarget on the added Guns, unlike the turrets in GunUnit, which guard their
        // base.
        second.listTarget = new List<GameObject>();
        GameObject rock = Lay.Obj("rac");
        rock.tag = "box_rac";
        rock.AddComponent<Collider2D>();
        rock.AddComponent<rac_controllroi>();
        Host.Frame();

        Hit(plane, 10);
        Assert.Equal(989, plane.GetComponent<script_dich>().HP_dich);
        Assert.Equal(100, plane.GetComponent<Guns>().HP_Phao);
        Hit(bossGun, 10);
        Assert.Equal(90, bossGun.GetComponent<Guns_truboss>().HP_Phao);
        Assert.Equal(90, bossGun.GetComponent<Guns>().HP_Phao);
        // Debris at stage 1 ends at 140 after 10 damage, so it started at 150.
        Hit(rock, 10);
        Assert.Equal(140, rock.GetComponent<rac_controllroi>().Hp_Rac);
        // One spark for each of the three hits.
        Assert.Equal(3, Count("no_vacham(Clone)"));
    }

    [Fact]
    public void PlayerRocketsLockOnlyWhileTheEnemyStillNeedsDamageHomeInAndHitIt()
    {
        Lay.Scene("main1");
        GameControll(1);
        // The plane sits still at (10, 10) with speed 0, so rockets from the origin must turn to
        // 45 degrees.
        GameObject plane = Spawn(Plane<script_dich>("mb_b1"), 10, 10);
        plane.GetComponent<script_dich>().speed_bay = 0;
        GameObject prefab = Lay.Prefab("tenlua");
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<rocket>().dame_tenlua = 20;
        // Three rockets of 20 damage each; only as many lock as the plane's HP needs.
        rocket[] rockets = Enumerable.Range(0, 3).Select(i => Object.Instantiate(prefab).GetComponent<rocket>()).ToArray();
        Host.Frame();

        // HP 30 needs 30 / 20 = 1.5, so two rockets lock and the third flies on with no enemy.
        Assert.Equal(2, plane.GetComponent<script_dich>().numRocket);
        Assert.Same(plane, rockets[1].enemy);
        Assert.Null(rockets[2].enemy);
        // A rocket with no enemy flies straight up at 15.
        Assert.Equal(new Vector2(0, 15), rockets[2].GetComponent<Rigidbody2D>().velocity);
        Host.RunSeconds(0.5f);
        Assert.Equal(45f, Direction(rockets[0].GetComponent<Rigidbody2D>().velocity), 0);
        // The hit takes HP from 30 to 10 and releases one lock, 2 - 1 = 1.
        rockets[0].gameObject.SendMessage("OnTriggerEnter2D", plane.GetComponent<Collider2D>());
        Assert.Equal(1, plane.GetComponent<script_dich>().numRocket);
        Assert.Equal(10, plane.GetComponent<script_dich>().HP_dich);
        Host.RunSeconds(0.3f);
        Assert.True(rockets[0] == null);
        // The third rocket does not lock on later, although the plane is still alive.
        Assert.Null(rockets[2].enemy);

        GameObject missile = Lay.Prefab("tenlua_new");
        missile.AddComponent<Rigidbody2D>();
        missile.AddComponent<rocket_new>().MissileSpeed = 10;
        // 3 damage each, so HP 10 still needs more: both new missiles lock, 1 + 2 = 3.
        missile.GetComponent<rocket_new>().dame_tenlua = 3;
        GameObject seeker = Object.Instantiate(missile);
        GameObject spent = Object.Instantiate(missile);
        Host.RunSeconds(1);
        Assert.Equal(3, plane.GetComponent<script_dich>().numRocket);
        Assert.True(seeker.GetComponent<Rigidbody2D>().velocity.x > 1f);
        // The hit takes HP from 10 to 7.
        seeker.SendMessage("OnTriggerEnter2D", plane.GetComponent<Collider2D>());
        Host.Frame();
        Assert.True(seeker == null);
        Assert.Equal(7, plane.GetComponent<script_dich>().HP_dich);
        // A missile that hits nothing lives about 5 s: 1 + 3.9 = 4.9 s still there, gone by 5.1.
        Host.RunSeconds(3.9f);
        Assert.NotNull(spent);
        Host.RunSeconds(0.2f);
        Assert.True(spent == null);

        GameObject gun = GunUnit().transform.Find("trusung_1").gameObject;
        GameObject locked = Object.Instantiate(missile);
        Host.Frame();
        // Sent before the missile has flown, the hit still takes 3 from the gun's 100, leaving 97.
        locked.SendMessage("OnTriggerEnter2D", gun.GetComponent<Collider2D>());
        Assert.Equal(97f, gun.GetComponent<Guns>().HP_Phao);
    }

    [Fact]
    public void AnEnemyRocketFallsChasesTheShipForAMomentAndExplodesOnItOrAfterTenSeconds()
    {
        Lay.Scene("main1");
        GameControll(1);
        // The explosion sound must exist in the scene for the isPlaying check below.
        Lay.Sound("sound_u sung phat no");
        GameObject ship = Lay.Obj("control");
        ship.tag = "box_maybay";
        ship.transform.position = new Vector3(5, -10, 0);
        Collider2D hull = ship.AddComponent<Collider2D>();
        // script_char is disabled so it does not move the ship; it only keeps numRocket.
        script_char pilot = Lay.Script<script_char>(ship, s => s.enabled = false);
        GameObject prefab = Lay.Prefab("tenlua_dich");
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<rocket_dich>().MissileSpeed = 6;
        GameObject missile = Spawn(prefab, 0, 10);

        Host.Frame();
        // First it falls straight down at MissileSpeed 6, and the ship counts one rocket on it.
        Assert.Equal(new Vector2(0, -6), missile.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(1, pilot.numRocket);
        Host.RunSeconds(1);
        Vector2 chase = missile.GetComponent<Rigidbody2D>().velocity;
        // After a second it has turned toward the ship at x 5, while still moving down.
        Assert.True(chase.x > 0.5f && chase.y < 0);
        Host.RunSeconds(1);
        Vector2 straight = missile.GetComponent<Rigidbody2D>().velocity;
        Host.RunSeconds(1);
        // The chase lasts only a moment: one second later the velocity no longer changes.
        Assert.Equal(straight, missile.GetComponent<Rigidbody2D>().velocity);

        missile.SendMessage("OnTriggerEnter2D", hull);
        Host.Frame();
        Assert.True(missile == null);
        Assert.Equal(1, Count("no_tenlua(Clone)"));
        Assert.True(GameObject.Find("sound_u sung phat no").GetComponent<AudioSource>().isPlaying);
        GameObject late = Spawn(prefab, 0, 10);
        // A missile that hits nothing explodes after ten seconds: alive at 9.9, gone at 10.1,
        // leaving a second no_tenlua.
        Host.RunSeconds(9.9f);
        Assert.NotNull(late);
        Host.RunSeconds(0.2f);
        Assert.True(late == null);
        Assert.Equal(2, Count("no_tenlua(Clone)"));
    }

    [Fact]
    public void TheSuperBombStartsItsCooldownBlastsAndPulsesItsColliderOverEveryEnemy()
    {
        Lay.Scene("main1");
        controll_game game = GameControll(1);
        // bien_nangcap_sieubom 20 is the upgrade value read by the bomb; with it the cooldown
        // starts at 70.
        script_char.bien_nangcap_sieubom = 20;
        time_loading_bom.time_bom = 0;
        // Three blast prefabs; the counts at the end show how many clones of each the bomb makes.
        game.nguyentu = new[] { Lay.Prefab("nguyentu_a"), Lay.Prefab("nguyentu_b"), Lay.Prefab("nguyentu_c") };
        Lay.Sound("sound_bomnguyentu");
        // The settings button's collider is expected off during the bomb and back on after it.
        Lay.Obj("setting_game_main1").AddComponent<Collider2D>();
        Sprite[] digits = BombClock();
        GameObject button = Lay.Button("click_sieubom");
        button.AddComponent<SpriteRenderer>();
        GameObject blast = Lay.Obj("vuno_sieubom");
        blast.AddComponent<Collider2D>().enabled = false;
        script_sieubom bomb = blast.AddComponent<script_sieubom>();
        // The bomb hits what has this tag, the same tag Plane and Part give enemies.
        bomb.dich_tag = "box_quandich";
        bomb.dame = 50;
        GameObject plane = Object.Instantiate(Plane<script_dich>("mb_b1"));
        GameObject gun = GunUnit().transform.Find("trusung_1").gameObject;
        GameObject boss = Lay.Obj("boooosss/aaa_boss");
        boss.tag = "box_bos";
        boss.AddComponent<Collider2D>();
        // The boss script is disabled so only HP_Boss changes, from 60 to the 50 read below.
        Lay.Script<scipt_boss>(boss, s => { s.enabled = false; s.HP_Boss = 60; });
        // soluong_trusung is set to 0 before the bomb hits the boss.
        scipt_boss.soluong_trusung = 0;
        Host.Frame();

        // Tapping locks the button at alpha 0.26 and starts the cooldown at 70; so1 shows the tens
        // digit, 7.
        Host.Tap(button);
        Assert.False(button.GetComponent<Collider2D>().enabled);
        Assert.Equal(0.26f, button.GetComponent<SpriteRenderer>().color.a, 2);
        Assert.Equal(70, time_loading_bom.time_bom);
        Assert.Same(digits[7], GameObject.Find("so1").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0.4f, GameObject.Find("time_bom_run").transform.localScale.x, 2);
        Assert.True(GameObject.Find("sound_bomnguyentu").GetComponent<AudioSource>().isPlaying);
        Assert.False(GameObject.Find("setting_game_main1").GetComponent<Collider2D>().enabled);
        Assert.True(blast.GetComponent<Collider2D>().enabled);
        Assert.Equal(1, Count("nguyentu_a(Clone)"));
        // One blast over each target: the plane dies, the gun drops 100 - 50 = 50, the boss ends
        // at 50.
        foreach (GameObject target in new[] { plane, gun, boss }) blast.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
        Assert.Equal(1, controll_game.maybay_die);
        Assert.Equal(50, gun.GetComponent<Guns>().HP_Phao);
        Assert.Equal(50, boss.GetComponent<scipt_boss>().HP_Boss);

        // Each pair is seconds to run and whether the blast collider is on after them; in running
        // time it is off at 0.6, on at 1.1, off at 1.3, on at 4.8 and off at 5.1 and 6.1.
        foreach (var (seconds, on) in new[] { (0.6f, false), (0.5f, true), (0.2f, false), (3.5f, true), (0.3f, false), (1f, false) })
        {
            Host.RunSeconds(seconds);
            Assert.Equal(on, blast.GetComponent<Collider2D>().enabled);
        }
        Assert.Equal(new[] { 3, 1, 1 }, game.nguyentu.Select(n => Count(n.name + "(Clone)")));
        Assert.True(GameObject.Find("setting_game_main1").GetComponent<Collider2D>().enabled);
        // About six seconds of the bomb take the cooldown from 70 to 64.
        Assert.Equal(64, time_loading_bom.time_bom);
    }

    [Fact]
    public void TheBombCooldownCountsOnlyWhileTheGameRunsAndUnlocksTheButtonAtZero()
    {
        Lay.Scene("main1");
        click_main.check_stop = false;
        // time_bom_boss is expected to become true once the cooldown reaches zero.
        controll_dich.time_bom_boss = false;
        time_loading_bom.time_bom = 12;
        Sprite[] digits = BombClock();
        GameObject button = Lay.Obj("click_sieubom");
        button.AddComponent<Collider2D>().enabled = false;
        button.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.26f);

        Host.Frame();
        // The first frame already counts down, 12 to 11, and so2 shows the units digit 1.
        Assert.Equal(11, time_loading_bom.time_bom);
        Assert.Same(digits[1], GameObject.Find("so2").GetComponent<SpriteRenderer>().sprite);
        click_main.check_stop = true;
        // Under stop, 1.5 s do not count.
        Host.RunSeconds(1.5f);
        click_main.check_stop = false;
        // While the game_over panel is active, the countdown also holds at 11.
        GameObject.Find("game_over_main").transform.Find("game_over").gameObject.SetActive(true);
        Host.RunSeconds(1);
        Assert.Equal(11, time_loading_bom.time_bom);
        GameObject.Find("game_over_main").transform.Find("game_over").gameObject.SetActive(false);
        // Three running seconds take 11 to 8, shown as 0 and 8; the button stays locked until
        // zero.
        Host.RunSeconds(3);
        Assert.Equal(8, time_loading_bom.time_bom);
        Assert.Equal(new[] { digits[0], digits[8] }, new[] { "so1", "so2" }.Select(n => GameObject.Find(n).GetComponent<SpriteRenderer>().sprite));
        Assert.False(button.GetComponent<Collider2D>().enabled);

        // Eight more seconds reach 0: the button unlocks at full alpha and the clock's scale goes
        // to zero.
        Host.RunSeconds(8);
        Assert.Equal(0, time_loading_bom.time_bom);
        Assert.True(button.GetComponent<Collider2D>().enabled);
        Assert.Equal(1f, button.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(Vector3.zero, GameObject.Find("time_bom_run").transform.localScale);
        Assert.True(controll_dich.time_bom_boss);
    }

    [Fact]
    public void DebrisTakesItsStageHpFallsAndBreaksIntoCoinsAndAnExplosion()
    {
        Lay.Scene("main1");
        // Stage 4 gives debris 250 HP, against 150 at stage 1 in the fact above.
        GameControll(4);
        GameObject prefab = Lay.Prefab("rac");
        prefab.tag = "box_rac";
        prefab.AddComponent<Collider2D>();
        rac_controllroi rac = prefab.AddComponent<rac_controllroi>();
        // Falls at 2 per second, from 10 to 8 in one second.
        rac.speed = 2;
        rac.soluongtien = 3;
        rac.tien_rac = Lay.Prefab("tien");
        rac.no_rac = Lay.Prefab("no_rac");
        GameObject rock = Spawn(prefab, 0, 10);
        // Below its exit height, this debris is expected gone within the second.
        GameObject low = Spawn(prefab, 0, -21.9f);

        Host.RunSeconds(1);
        Assert.Equal(250, rock.GetComponent<rac_controllroi>().Hp_Rac);
        Assert.Equal(8f, rock.transform.position.y, 1);
        Assert.True(low == null);
        Hit(rock, 100);
        Assert.Equal(1, Count("no_vacham(Clone)"));
        // 250 - 100 - 150 = 0 kills it: three coins and one no_rac, and no new spark for the
        // killing hit.
        Hit(rock, 150);
        Host.Frame();
        Assert.Equal(1, Count("no_vacham(Clone)"));
        Assert.Equal(3, Count("tien(Clone)"));
        Assert.Equal(3, controll_game.tien_sinh_ra);
        Assert.Equal(1, Count("no_rac(Clone)"));
        Assert.True(rock == null);

        // The demo scene uses controll_game_demo in place of controll_game; a hit there still
        // leaves a spark from its no_vacham.
        Lay.Scene("main_demo");
        Lay.Sound("sound_small enemies explosion");
        Lay.Script<controll_game_demo>("game_controll", g => { g.enabled = false; g.no_vacham = Lay.Prefab("no_vacham"); });
        GameObject demoRock = Lay.Obj("rac");
        demoRock.tag = "box_rac";
        demoRock.AddComponent<Collider2D>();
        demoRock.AddComponent<rac_controllroi>().Hp_Rac = 250;
        Hit(demoRock, 100);
        Assert.Equal(1, Count("no_vacham(Clone)"));
    }

    [Fact]
    public void MoversTravelAsTheirScriptsSayWhileTheGameRunsAndLeaveWhereTheySay()
    {
        Lay.Scene("main1");
        click_main.check_stop = false;
        GameObject faller = Mover<code_roi_free>("may_roi", 0, 0, s => s.speed = 2);
        GameObject fallen = Mover<code_roi_free>("may_roi", 0, -22.4f, s => s.speed = 2);
        // main_sos at -30 only moves and is not removed, while may_roi from -22.4 is.
        GameObject sos = Mover<code_roi_free>("main_sos", 0, -30, s => s.speed = 2);
        // code_roi_free on XETANG_trai moves it left along x, 2 in one second, not down.
        GameObject tank = Mover<code_roi_free>("XETANG_trai", 0, 0, s => s.speed = 2);
        // Started at x 12, this mover stays at y 0 for the whole second, while the one from x -10
        // falls 2.
        GameObject waiting = Mover<code_roi_ngang>("XETANG_trai", 12, 0, s => s.speed = 2);
        GameObject dropping = Mover<code_roi_ngang>("XETANG_phai", -10, 0, s => s.speed = 2);
        // xxx 1 and yyy 2 move it 1 to the right and 2 down in one second.
        GameObject slanted = Mover<code_run_Cheo>("cheo", 0, 0, s => { s.xxx = 1; s.yyy = 2; });
        GameObject rising = Mover<script_bay_lentren>("map", 0, 0, s => s.speed = 3);
        // A negative speed makes script_bay_lentren sink, and from -23.95 it leaves within the
        // second.
        GameObject sinking = Mover<script_bay_lentren>("map", 0, -23.95f, s => s.speed = -3);
        // script_dilen_die removes the movers at y 28 and at x -24.5 but keeps the one at y 27.
        GameObject above = Mover<script_dilen_die>("dan_len", 0, 28);
        GameObject aside = Mover<script_dilen_die>("dan_len", -24.5f, 0);
        GameObject inside = Mover<script_dilen_die>("dan_len", 0, 27);

        Host.RunSeconds(1);
        Assert.Equal(new[] { -2f, -32f, -2f, 0f, 1f, 3f }, new[] { faller.transform.position.y, sos.transform.position.y, dropping.transform.position.y,
            waiting.transform.position.y, slanted.transform.position.x, rising.transform.position.y }.Select(y => (float)Math.Round(y, 1)));
        Assert.Equal(-2f, tank.transform.position.x, 1);
        Assert.Equal(-2f, slanted.transform.position.y, 1);
        Assert.True(fallen == null && sinking == null && above == null && aside == null);
        Assert.NotNull(inside);

        click_main.check_stop = true;
        Host.RunSeconds(1);
        click_main.check_stop = false;
        Assert.Equal(new[] { -2f, -2f, 3f }, new[] { faller.transform.position.y, slanted.transform.position.y, rising.transform.position.y }.Select(y => (float)Math.Round(y, 1)));
    }

    /// <summary>game_controll (its Start left out) with the sounds and prefabs enemies reach through it.</summary>
    static controll_game GameControll(int stage)
    {
        // Static values set here persist into later facts, so each fact that spawns enemies calls
        // this first.
        controll_game.lever_game = stage;
        controll_game.maybay_die = 0;
        controll_game.tien_sinh_ra = 0;
        click_main.check_stop = false;
        btnSound.sound_pau = false;
        script_char.youaredie = false;
        // Fresh save objects, so nothing saved in an earlier fact reaches these enemies.
        SaveLoad.savedValue = new savedClass();
        SaveLoad.savedLevel = new List<levelClass>();
        Lay.Script<controll_loading_game>("save_game_controll");
        Lay.Sound("sound_small enemies explosion");
        Lay.Sound("sound_small text showup done");
        return Lay.Script<controll_game>("game_controll", g =>
        {
            // Disabled inside the setup callback, so only its fields and static counters are used.
            g.enabled = false;
            g.no_vacham = Lay.Prefab("no_vacham");
            g.no_tenlua = Lay.Prefab("no_tenlua");
            // Three rating prefabs in this order; the wave fact finds bravo and perfect as clones.
            g.thong_bao = new[] { Lay.Prefab("nice"), Lay.Prefab("bravo"), Lay.Prefab("perfect") };
        });
    }

    /// <summary>An enemy plane prefab with a gun point "sung", its bullet, explosion and coin.</summary>
    static GameObject Plane<T>(string name, params string[] children) where T : controll_dich, new()
    {
        // "sung" is always the first child, so vitri_dan below can find the gun point for any
        // prefab.
        GameObject prefab = Lay.Prefab(name, children.Prepend("sung").ToArray());
        // Player bullets and the super bomb match enemies by this tag.
        prefab.tag = "box_quandich";
        prefab.AddComponent<Collider2D>();
        SpriteRenderer sprite = prefab.AddComponent<SpriteRenderer>();
        // The explosion's flame copies this sorting order and layer, 7 and "may".
        sprite.sortingOrder = 7;
        sprite.sortingLayerName = "may";
        T dich = prefab.AddComponent<T>();
        // Speed 1 makes distances easy to read: one unit per second.
        dich.speed_bay = 1;
        dich.tocdo_dan = 1;
        // 999 is a marker: it stays unless the script sets HP from the stage, as bay_3 does.
        dich.HP_dich = 999;
        dich.loai_dan = new[] { Bullet<script_dandich>("dan_dich").gameObject };
        dich.vitri_dan = new[] { prefab.transform.Find("sung").gameObject };
        dich.no_bum = Blast();
        dich.tien = new[] { Lay.Prefab("tien") };
        return prefab;
    }

    /// <summary>A live gun unit: base "u_sung" guarding turret "trusung_1" (Guns) and boss turret "tru_phao1".</summary>
    static GameObject GunUnit()
    {
        // The ship is placed first so the turrets aim at (0, -10) from the spawn at (0, 5).
        Lay.Obj("char_main").transform.position = new Vector3(0, -10, 0);
        GameObject prefab = Lay.Prefab("u_sung", "trusung_1/nong", "tru_phao1/nong", "load_phao/loading_hpP", "load_truphao");
        // The base starts unhittable; the death of trusung_1 enables this collider.
        prefab.AddComponent<Collider2D>().enabled = false;
        Lay.Under(prefab, "load_phao").AddComponent<loading_truphao>();
        Lay.Under(prefab, "load_truphao").SetActive(false);
        Guns guns = Part(prefab, "trusung_1").AddComponent<Guns>();
        guns.danPref = Bullet<dan>("dan_phao").gameObject;
        // The turret's list holds the prefab; both turrets share the same list.
        guns.listTarget = new List<GameObject> { prefab };
        guns.HP_Phao = 100;
        guns.khoi = Lay.Prefab("khoi");
        guns.no_bum = Blast();
        Guns_truboss boss = Part(prefab, "tru_phao1").AddComponent<Guns_truboss>();
        boss.danPref = Bullet<dan>("dan_boss").gameObject;
        boss.listTarget = guns.listTarget;
        boss.speed = 10;
        boss.HP_Phao = 100;
        // Spawned at y 5 so that the turrets start above the ship.
        return Spawn(prefab, 0, 5);
    }

    /// <summary>
    /// Tags a child as an enemy, gives it a collider so Hit can reach it, and sorting order 4,
    /// which its explosion flame copies.
    /// </summary>
    static GameObject Part(GameObject prefab, string path)
    {
        GameObject part = Lay.Under(prefab, path);
        part.tag = "box_quandich";
        part.AddComponent<Collider2D>();
        part.AddComponent<SpriteRenderer>().sortingOrder = 4;
        return part;
    }

    /// <summary>
    /// Makes a fresh bullet prefab with the renderer and body bullets need, and returns its script
    /// so callers can set speed or damage on it.
    /// </summary>
    static T Bullet<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject prefab = Lay.Prefab(name);
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<Rigidbody2D>();
        return prefab.AddComponent<T>();
    }

    /// <summary>An explosion prefab "no_bum": a flame taking the sorting of what blew up, and a light.</summary>
    static GameObject Blast()
    {
        // The flame "lua" holds the layer_no that reads the sorting of what blew up.
        GameObject prefab = Lay.Prefab("no_bum", "lua", "ExploLight");
        Lay.Under(prefab, "lua").AddComponent<ParticleRenderer>();
        Lay.Under(prefab, "lua").AddComponent<layer_no>();
        return prefab;
    }

    /// <summary>The cooldown clock "time_bom_run" with its digits "so1" and "so2", and the game-over panel it watches.</summary>
    static Sprite[] BombClock()
    {
        // Ten sprites, one per digit, so digits[n] is the sprite the clock must show for n.
        Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
        // The game_over panel starts hidden; activating it pauses the countdown.
        Lay.Hidden("game_over_main/game_over");
        GameObject first = Lay.Obj("time_bom_run/so1");
        GameObject second = Lay.Obj("time_bom_run/so2");
        first.AddComponent<SpriteRenderer>();
        second.AddComponent<SpriteRenderer>();
        Lay.Script<time_loading_bom>("time_bom_run", t => { t.newSprite = digits; t.num1 = first; t.num2 = second; });
        return digits;
    }

    /// <summary>A player bullet of the given damage striking the target.</summary>
    static void Hit(GameObject target, float damage)
    {
        // A new bullet prefab on every call, so damage set for one hit never carries over to the
        // next.
        script_dan bullet = Bullet<script_dan>("dan_chinh");
        bullet.dich_tag = "box_quandich";
        bullet.dame = damage;
        // The target needs a Collider2D, since the trigger is sent with it as the argument.
        Object.Instantiate(bullet.gameObject).SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Attaches the mover script, lets the caller set its fields before the clone is made, then
    /// spawns it at (x, y).
    /// </summary>
    static GameObject Mover<T>(string name, float x, float y, Action<T> inspector = null) where T : MonoBehaviour, new()
    {
        GameObject prefab = Lay.Prefab(name);
        T script = prefab.AddComponent<T>();
        // Fields set here are on the prefab, so the clone starts with them.
        inspector?.Invoke(script);
        return Spawn(prefab, x, y);
    }

    static GameObject Spawn(GameObject prefab, float x, float y)
    {
        // Identity rotation, so movement along the axes is read straight off the position.
        return Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    static IEnumerable<Transform> Clones(string name)
    {
        // ToList takes a snapshot, so later destroys do not change a list already returned.
        return World.objects.Where(o => o.name == name).Select(o => o.transform).ToList();
    }

    /// <summary>
    /// Counts live objects by exact name, such as "tien(Clone)", which is how the facts count
    /// spawned clones.
    /// </summary>
    static int Count(string name) { return Clones(name).Count(); }

    /// <summary>
    /// Angle of v in whole degrees in 0 to 359: adding 360 before the modulo lifts negatives, so
    /// (0, -15) gives -90 + 360 = 270 and (1, 1) gives 45.
    /// </summary>
    static float Direction(Vector2 v) { return (float)Math.Round((Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg + 360) % 360); }
}
