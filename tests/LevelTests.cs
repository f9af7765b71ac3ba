/*
 * These xUnit facts drive the main1 stage through level setup, the level timeline, firing,
 * dragging, pickups, the shield and the results panel, and check the outcomes through scene
 * objects, static game fields and the save file. Each test starts with Lay.Scene, then builds what
 * it needs with Ship, Controller and Marks. Those helpers reset the static fields the game scripts
 * share, so earlier tests don't leak values into later ones. Host advances frames and time. Touch
 * calls OnTriggerEnter2D directly instead of waiting on physics. Reads turns digit displays back
 * into text, and SavedRecords reads the level records back from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Reads finds a digit by the index of its sprite in this array. Each element must therefore be
    /// a distinct instance, and index 0 to 9 is the digit shown.
    /// </summary>
    static readonly Sprite[] Digits = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();

    /// <summary>
    /// Ship registers every one of these names with Lay.Sound, so the tests can find each sound by
    /// name and check whether it is playing.
    /// </summary>
    static readonly string[] ShipSounds = {
        "sound_quanta sung nho", "sound_quanta ten lua", "sound_medium enemies explosion", "sound_hoimau",
        "sound_power up", "sound_batkhien", "sound_tat khien", "sound_canhbaonguyhiem", "sound_u sung phat no",
        "sound_small text showup done", "sound_camlang", "dialogue_tb bi trung dan",
        "dialogue_tb phi thuyen bi va cham", "sound_sao1", "sound_sao2", "sound_sao3", "sound_sao4", "sound_sao5",
        "sound_sao6", "sound_sao7", "sound_khienchan1", "sound_khienchan2", "sound_khienchan3", "sound_khienchan4" };

    [Fact]
    public void LevelSetUpLoadsTheRunAndStartsMapMusicAndClouds()
    {
        Lay.Scene("main1");
        SaveLoad.savedValue = new savedClass { nangcap_HP = 1, nangcap_tenlua = 2 };
        levelClass record = new levelClass { level_map = 2, dk = new[] { 1, 0, 1, 0 } };
        List<levelClass> records = new List<levelClass> { new levelClass { level_map = 1 }, record };
        // These counters and flags start at non-default values, so the checks after the first
        // frame prove that setup reset them.
        script_char.bien_nangcap_tenlua = 0;
        controll_game.maybay_sinh = 7;
        controll_game.maybay_die = 3;
        controll_game.tien_sinh_ra = 9;
        click_main.check_stop = true;
        Time.timeScale = 0;
        Lay.Obj("control");
        foreach (string icon in new[] { "pk_Hp", "pk_tenlua", "pk_laze" }) Lay.Hidden("char_main/phukien_main/" + icon);

        Controller(2, records);

        Assert.Equal(1, script_char.bien_nangcap_HP);
        Assert.Equal(2, script_char.bien_nangcap_tenlua);
        Assert.Same(record, controll_game.levClass);
        // The counter, stop-flag and timeScale resets are checked only after a frame, not right
        // after the controller is created.
        Host.Frame();
        Assert.Equal(new[] { 0, 0, 0 }, new[] { controll_game.maybay_sinh, controll_game.maybay_die, controll_game.tien_sinh_ra });
        Assert.False(click_main.check_stop);
        Assert.Equal(1f, Time.timeScale);
        GameObject phukien = GameObject.Find("phukien_main");
        // The HP and rocket icons are expected shown and the laser icon hidden. This matches the
        // nonzero nangcap_HP and nangcap_tenlua in the saved value and the missing laser upgrade.
        Assert.Equal(new[] { true, true, false }, new[] { "pk_Hp", "pk_tenlua", "pk_laze" }.Select(icon => phukien.transform.Find(icon).gameObject.activeSelf));
        AudioSource music = GameObject.Find("nhacnen").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        // The playing source nhacnen is expected to take its clip from nhacnen_2, the source named
        // after level 2.
        Assert.Same(GameObject.Find("nhacnen_2").GetComponent<AudioSource>().clip, music.clip);
        GameObject tile = GameObject.Find("bg_tren(Clone)");
        Assert.NotNull(GameObject.Find("bg_giua(Clone)"));
        Assert.NotNull(GameObject.Find("bg_duoi(Clone)"));
        Assert.Equal(-12f, GameObject.Find("may(Clone)").transform.position.x);

        // The tiles scroll at the speed of 5 set in Tiles. After one second the top tile is
        // expected between -6 and -4, and 1212da is expected about 76.7 above it.
        Host.RunSeconds(1);
        Assert.InRange(tile.transform.position.y, -6f, -4f);
        Assert.InRange(GameObject.Find("1212da").transform.position.y - tile.transform.position.y, 76.6f, 76.9f);
        // The first cloud is gone after one second. A new one appears at x 12 by 10.2 seconds in
        // total.
        Assert.Null(GameObject.Find("may(Clone)"));

        Host.RunSeconds(9.2f);
        Assert.Equal(12f, GameObject.Find("may(Clone)").transform.position.x);
    }

    [Fact]
    public void LevelSetUpKeepsOneOfSeveralRecordsOfItsStage()
    {
        Lay.Scene("main1");
        // Three records share stage 3. The last one is expected to be kept, and the file is
        // expected to hold a single record.
        controll_game.the_loai = 0;
        levelClass record = new levelClass { level_map = 3 };
        Controller(3, new List<levelClass> { new levelClass { level_map = 3 }, new levelClass { level_map = 3 }, record });

        Assert.Same(record, controll_game.levClass);
        Assert.Single(SavedRecords());
    }

    [Fact]
    public void LevelOneTimelineSpawnsItsFirstWavesAndShowsProgress()
    {
        Lay.Scene("main1");
        // duong_bay_dep is built from Range(1, 23), so index 4 is the prefab DUONGBAY_TEST5.
        GameObject path = Controller(1, null).duong_bay_dep[4];
        path.AddComponent<SpriteRenderer>();
        Lay.Under(path, "mb").AddComponent<SpriteRenderer>().sortingOrder = 1;
        GameObject clock = Marks();

        // By 4.5 seconds only path 5 has appeared, five ships have spawned and time_life reads
        // 146. By 10.5 seconds path 4 has joined and ten ships have spawned.
        Host.RunSeconds(4.5f);
        Assert.Equal(1, Count("DUONGBAY_TEST5(Clone)"));
        GameObject wave = GameObject.Find("DUONGBAY_TEST5(Clone)");
        Assert.Equal(1, wave.transform.Find("mb").GetComponent<SpriteRenderer>().sortingOrder - wave.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(0, Count("DUONGBAY_TEST4(Clone)"));
        Assert.Equal(5, controll_game.maybay_sinh);
        Assert.Equal(146, time_game.time_life);

        Host.RunSeconds(6);
        Assert.Equal(1, Count("DUONGBAY_TEST4(Clone)"));
        Assert.Equal(10, controll_game.maybay_sinh);
        Assert.False(clock.transform.Find("1").gameObject.activeSelf);

        // At 15.5 seconds time_life is 135, and progress mark "1" has turned on while mark "2" is
        // still off.
        Host.RunSeconds(5);
        Assert.Equal(135, time_game.time_life);
        Assert.True(clock.transform.Find("1").gameObject.activeSelf);
        Assert.False(clock.transform.Find("2").gameObject.activeSelf);
    }

    [Fact]
    public void LevelFiveEndsAt180SecondsWithTheResultsAndSavesTheStars()
    {
        Lay.Scene("main1");
        script_char ship = Ship();
        Controller(5, null);
        Marks();
        Host.Frame();
        // With 179 already counted, the 1.1 seconds below cross the 180 second end of level 5.
        time_game.time_time_sinh = 179;
        // Eight of ten coins are collected. The stage-5 record is expected to save dk as {1, 0, 0,
        // 0}.
        script_char.an_tien = 8;
        controll_game.tien_sinh_ra = 10;

        Host.RunSeconds(1.1f);

        GameObject results = GameObject.Find("game_over");
        Assert.True(results.GetComponent<script_game_over>().win);
        Assert.False(ship.enabled);
        Assert.False(GameObject.Find("char_main (1)").GetComponent<Collider2D>().enabled);
        Assert.Equal(new[] { 1, 0, 0, 0 }, SavedRecords().Single(r => r.level_map == 5).dk);
        Host.RunSeconds(2);
        // The counter stays at 180 two seconds after the win, so it stops at the end.
        Assert.Equal(180, time_game.time_time_sinh);
    }

    [Fact]
    public void ShipFiresEachUpgradedWeaponOnItsTimerUntilTheGameStops()
    {
        Lay.Scene("main1");
        // Gun level 1 selects dan_1 in place of dan_0. Rockets, laser and wings at level 1 each
        // fire their _1 prefab.
        Ship(gun: 1, rockets: 1, laser: 1, wings: 1);
        Host.Frame();

        Host.RunSeconds(1.5f);
        Assert.Equal(0, Count("dan_0(Clone)"));
        // Each weapon has its own timer, so the counts after 1.5 seconds differ. The ranges allow
        // for frame timing at the edges of a timer.
        Assert.InRange(Count("dan_1(Clone)"), 3, 4);
        Assert.Equal(2, Count("tenlua_1(Clone)"));
        Assert.InRange(Count("laze_1(Clone)"), 2, 4);
        Assert.InRange(Count("dancanh_1(Clone)"), 4, 6);

        // With check_stop set, no weapon may add a shot over the next four seconds, so the total
        // must not change.
        click_main.check_stop = true;
        int shots = Count("dan_1(Clone)") + Count("tenlua_1(Clone)") + Count("laze_1(Clone)") + Count("dancanh_1(Clone)");
        Host.RunSeconds(4);
        Assert.Equal(shots, Count("dan_1(Clone)") + Count("tenlua_1(Clone)") + Count("laze_1(Clone)") + Count("dancanh_1(Clone)"));
    }

    [Fact]
    public void DraggingMovesTheShipTowardThePointerAndTheCamerasFollowWithinLimits()
    {
        Lay.Scene("main1");
        click_main.check_stop = false;
        GameObject view = Lay.Obj("Main Camera");
        view.tag = "MainCamera";
        // Orthographic size 16 and z -45 set the view that converts the pointer position into
        // world space.
        view.AddComponent<Camera>().orthographicSize = 16;
        view.transform.position = new Vector3(0, 0, -45);
        GameObject ship = Lay.Obj("aaaa/char_main (1)");
        ship.transform.parent.position = new Vector3(0, -10, 0);
        Lay.Script<lb_drag>(ship);
        Lay.Script<camfollow>(view, c => { c.main = ship.transform; c.follow = true; c.speed = 20; c.pos1 = Lay.Obj("pos1").transform; });
        GameObject backdrop = Lay.Obj("Camera_nen");
        Lay.Script<FollowCamera11>(backdrop, f => { f.target = ship; f.child = Lay.Under(backdrop, "diem"); f.xLeft = -6; f.xRight = 6; f.maxSpeed = 10; });
        Host.Frame();

        // Holding the pointer at (1080, 960) moves the ship 0.5 units in one frame.
        Host.SetPointer(new Vector3(1080, 960, 0), true);
        Vector3 from = ship.transform.position;
        Host.Frame();
        Assert.Equal(0.5f, Vector3.Distance(from, ship.transform.position), 4);

        // After three seconds the camera x is in 10.5 to 11. The ship sits 9 units ahead of it at
        // y 3. The backdrop stops at xRight 6.
        Host.RunSeconds(3);
        float cameraX = view.transform.position.x;
        Assert.InRange(cameraX, 10.5f, 11f);
        Assert.Equal(6f, backdrop.transform.position.x, 4);
        Assert.Equal(cameraX + 9, ship.transform.position.x, 3);
        Assert.Equal(3f, ship.transform.position.y, 3);

        // Releasing the pointer stops the drag. The ship must not move over the next ten frames.
        Host.SetPointer(new Vector3(0, 0, 0), false);
        Vector3 held = ship.transform.position;
        Host.RunFrames(10);
        Assert.Equal(held, ship.transform.position);
    }

    [Fact]
    public void PickupsPayCoinsHealUpgradeShieldAndAreDrawnIn()
    {
        Lay.Scene("main1");
        script_char ship = Ship();
        // the_loai 1 is the mode in which one coin adds 3 to the seven-digit score, shown as
        // "0000003".
        controll_game.the_loai = 1;
        Host.Frame();
        GameObject hp = GameObject.Find("HP_loading");

        GameObject coin = Touch(ship.gameObject, "tien", "box_tien");
        Host.RunFrames(3);
        Assert.Equal(1, script_char.an_tien);
        Assert.Equal("0000003", Reads(GameObject.Find("score_main")));
        Assert.True(coin == null);
        Assert.True(GameObject.Find("sound_sao2").GetComponent<AudioSource>().isPlaying);

        // HP_char starts at 150. A 30 hit leaves 120, which is 80 percent, and the display reads
        // "80". The health box then brings HP_char to 135, which reads "90".
        EnemyBullet(ship, 30);
        Assert.Equal("80", Reads(hp));
        Touch(ship.gameObject, "hop_mau", "box_mau");
        Assert.Equal(135, script_char.HP_char);
        Assert.Equal("90", Reads(hp));

        Touch(ship.gameObject, "hop_nangcap", "box_nangcap");
        Host.RunSeconds(0.6f);
        // Guns gives every bullet prefab a dame of 1. After the upgrade box, the newest dan_0 shot
        // is expected to carry 3.
        Assert.Equal(3f, Clones("dan_0(Clone)").Last().GetComponent<script_dan>().dame);

        Touch(ship.gameObject, "hop_giap", "box_giap");
        Host.Frame();
        GameObject shield = GameObject.Find("Giap_loading");
        // Picking up the shield fills its display to "100". It hides the HP display and shows the
        // shield icon and ring.
        Assert.Equal("100", Reads(shield));
        Assert.False(hp.activeSelf);
        Assert.True(GameObject.Find("giap223").activeSelf);
        Assert.True(GameObject.Find("vongtrongiap").activeSelf);

        GameObject magnet = GameObject.Find("bankinh_hutien");
        // The coin starts 5 units from the magnet. One frame pulls it 1 unit closer, leaving a
        // distance of 4, and it is gone within five more frames.
        GameObject far = Touch(magnet, "tien", "box_tien", go => go.transform.position = magnet.transform.position + new Vector3(0, 5, 0));
        Host.Frame();
        Assert.Equal(4f, Vector3.Distance(far.transform.position, magnet.transform.position), 3);
        Host.RunFrames(5);
        Assert.True(far == null);
    }

    [Fact]
    public void HeatSeekerLocksTheWeaponsAndDeathOpensTheLostResults()
    {
        Lay.Scene("main1");
        script_char ship = Ship();
        Controller(1, null);
        Host.Frame();
        Host.RunSeconds(1);
        // shots is the gun's count before the heat seeker hits. The gun must not pass it while the
        // countdown runs.
        int shots = Count("dan_0(Clone)");

        Touch(ship.gameObject, "TLtamnhiet_dich(Clone)", "box_rocket");
        GameObject countdown = GameObject.Find("ttime_bom_XH");
        // The countdown reads 9 at the hit and 6 after 3.5 seconds. It reaches 0 by 9.5 seconds
        // and is hidden by 11.5 seconds, after which shooting resumes.
        Assert.Equal("9", Reads(countdown));
        Assert.NotNull(GameObject.Find("thongbao_3(Clone)"));
        Host.RunSeconds(3.5f);
        Assert.Equal("6", Reads(countdown));
        Assert.Equal(shots, Count("dan_0(Clone)"));
        Host.RunSeconds(6);
        Assert.Equal("0", Reads(countdown));
        Host.RunSeconds(2);
        Assert.False(countdown.activeSelf);
        Assert.True(Count("dan_0(Clone)") > shots);

        // Ten spawned and eight killed give the stage-1 record a dk[0] of 1 once the 500 damage
        // bullet kills the ship.
        controll_game.maybay_sinh = 10;
        controll_game.maybay_die = 8;
        EnemyBullet(ship, 500);
        Host.Frame();
        GameObject results = GameObject.Find("game_over");
        Assert.False(results.GetComponent<script_game_over>().win);
        Assert.NotNull(GameObject.Find("no_maybay(Clone)"));
        Assert.True(GameObject.Find("sound_medium enemies explosion").GetComponent<AudioSource>().isPlaying);
        Assert.Null(GameObject.Find("HP_run"));
        // On death the ship is expected to shrink to scale zero, the HP bar object to be destroyed
        // and the explosion sound to play.
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("char_main (1)").transform.localScale);
        Assert.Equal(1, SavedRecords().Single(r => r.level_map == 1).dk[0]);
    }

    [Fact]
    public void ShieldTakesBulletsContactAndRocketsBeforeHp()
    {
        Lay.Scene("main1");
        script_char ship = Ship();
        Controller(1, null);
        Host.Frame();
        Touch(ship.gameObject, "hop_giap", "box_giap");
        GameObject shield = GameObject.Find("Giap_loading");

        // A full shield holds 200. A 30 bullet takes 15 percent, so it reads "85". The enemy and
        // boss contacts together bring it to "75", which is 50 lost.
        EnemyBullet(ship, 30);
        Assert.Equal("85", Reads(shield));
        GameObject enemy = Touch(ship.gameObject, "mb_b1", "box_quandich");
        ship.gameObject.SendMessage("OnTriggerExit2D", enemy.GetComponent<Collider2D>());
        GameObject boss = Touch(ship.gameObject, "than_boss", "box_bos");
        ship.gameObject.SendMessage("OnTriggerExit2D", boss.GetComponent<Collider2D>());
        Assert.Equal("75", Reads(shield));
        // The 40 rocket leaves 200 - 30 - 20 - 40 = 110 shield, which reads "55". HP stays at 150
        // and 100 percent.
        EnemyRocket(ship, 40);
        Assert.Equal(110, script_char.giap_nangluong);
        Assert.Equal("55", Reads(shield));
        Assert.Equal(150, script_char.HP_char);
        Assert.Equal(100, script_char.phantram_HP);

        // The 105 rocket leaves 5 shield. The next enemy contact is expected to drop HP_char to
        // 140.
        EnemyRocket(ship, 105);
        enemy = Touch(ship.gameObject, "mb_b1", "box_quandich");
        Assert.Equal(140, script_char.HP_char);
        // With no shield left, the 45 rocket hits HP. 100 of 150 is 66.6 percent and reads "66".
        EnemyRocket(ship, 45);
        Assert.Equal(100, script_char.HP_char);
        Assert.Equal("66", Reads(GameObject.Find("HP_loading")));
        Touch(ship.gameObject, "hop_giap", "box_giap");
        // A 200 rocket uses up a fresh shield exactly. It leaves HP at 100 and destroys the shield
        // icon.
        EnemyRocket(ship, 200);
        Assert.Equal("0", Reads(shield));
        Assert.Equal(100, script_char.HP_char);
        Assert.Null(GameObject.Find("giap223"));
        Touch(ship.gameObject, "hop_giap", "box_giap");
        // The 195 rocket leaves 5 shield. The 200 rocket passes the remainder into HP, and HP is
        // expected to stop at 0. The lost results follow one frame later.
        EnemyRocket(ship, 195);
        EnemyRocket(ship, 200);
        Assert.Equal(0, script_char.HP_char);
        Host.Frame();
        Assert.False(GameObject.Find("game_over").GetComponent<script_game_over>().win);
    }

    [Fact]
    public void ShieldRunsOutAfterTenSecondsAndHitsReachHpAgain()
    {
        Lay.Scene("main1");
        script_char ship = Ship();
        Controller(1, null);
        Host.Frame();
        Touch(ship.gameObject, "hop_giap", "box_giap");
        GameObject hp = GameObject.Find("HP_run").transform.Find("HP_loading").gameObject;

        // At 9.8 seconds the shield is still active, absorbs the 30 bullet and has 170 left.
        Host.RunSeconds(9.8f);
        EnemyBullet(ship, 30);
        Assert.Equal(170, script_char.giap_nangluong);
        Assert.Equal(150, script_char.HP_char);

        // By 10.2 seconds the shield has timed out to 0 and played its off sound. Bullets and
        // rockets now reduce HP: 150 becomes 120 ("80"), then 80.
        Host.RunSeconds(0.4f);
        Assert.Equal(0, script_char.giap_nangluong);
        Assert.True(GameObject.Find("sound_tat khien").GetComponent<AudioSource>().isPlaying);
        EnemyBullet(ship, 30);
        Assert.Equal(120, script_char.HP_char);
        Assert.True(hp.activeSelf);
        Assert.Equal("80", Reads(hp));
        Assert.Null(GameObject.Find("Giap_loading"));
        Assert.True(GameObject.Find("mau22").activeSelf);
        EnemyRocket(ship, 40);
        Assert.Equal(80, script_char.HP_char);
    }

    /// <summary>
    /// The player's ship in main1 ("aaaa/char_main (1)/char_main/.../control") with its weapons at
    /// the given upgrade levels, the HP and shield displays, the score, the results panel and the
    /// sounds the ship plays.
    /// </summary>
    static script_char Ship(int gun = 0, int rockets = 0, int laser = 0, int wings = 0)
    {
        // These statics outlive a single test, so every one the ship reads is reset here before
        // the scene is built.
        script_char.bien_nangcap_danchinh = gun;
        script_char.bien_nangcap_tenlua = rockets;
        script_char.bien_nangcap_laze = laser;
        script_char.bien_nangcap_dancanh = wings;
        script_char.bien_nangcap_HP = 0;
        script_char.bien_nangcap_khien = 0;
        script_char.bien_nangcap_bankinh = 0;
        script_char.dame_dan = 0;
        script_char.giap_nangluong = 0;
        script_char.phantram_Giap = 0;
        script_char.an_tien = 0;
        script_char.HP_char_save = false;
        controll_game.check_mau100 = false;
        controll_game.the_loai = 0;
        click_main.check_stop = false;
        btnSound.sound_pau = false;
        socre_timdiem.score = 0;
        SaveLoad.savedValue = new savedClass();
        foreach (string sound in ShipSounds) Lay.Sound(sound);
        // Ship installs the save controller here. Controller adds one only when none exists, so
        // calling both leaves a single save_game_controll.
        Lay.Script<controll_loading_game>("save_game_controll");

        GameObject body = Lay.Obj("aaaa/char_main (1)");
        body.AddComponent<Collider2D>();
        Lay.Script<lb_drag>(body);
        GameObject countdown = Lay.Hidden("aaaa/char_main (1)/ttime_bom_XH");
        // The countdown, HP and shield displays each get three digits, so they read from "0" to
        // "100". The score gets seven.
        GameObject[] countdownDigits = Display(countdown, 3);
        Lay.Script<time_camlang_bom>(countdown, t => { t.newSprite = Digits; t.num1 = countdownDigits[0]; t.num2 = countdownDigits[1]; t.num3 = countdownDigits[2]; });
        GameObject ring = Lay.Hidden("aaaa/char_main (1)/vongtrongiap");
        GameObject[] particles = Enumerable.Range(1, 4).Select(i => Lay.Under(ring, "khien" + i)).ToArray();
        foreach (GameObject particle in particles) particle.AddComponent<ParticleSystem>();
        // Pickups are drawn in through this collider. The magnet check in the pickup test finds it
        // by name.
        Lay.Obj("aaaa/char_main (1)/bankinh_hutien").AddComponent<CircleCollider2D>();
        Lay.Script<script_huttien>("bankinh_hutien");

        GameObject hp = Lay.Obj("HP_run/HP_loading");
        hp.AddComponent<LineRenderer>();
        GameObject[] hpDigits = Display(hp, 3);
        Lay.Script<HP_loading>(hp, h => { h.newSprite = Digits; h.num1 = hpDigits[0]; h.num2 = hpDigits[1]; h.num3 = hpDigits[2]; });
        GameObject shield = Lay.Hidden("HP_run/Giap_loading");
        shield.AddComponent<LineRenderer>();
        GameObject[] shieldDigits = Display(shield, 3);
        Lay.Script<Giap_loading_scrip>(shield, g => { g.newSprite = Digits; g.num1 = shieldDigits[0]; g.num2 = shieldDigits[1]; g.num3 = shieldDigits[2]; });
        Lay.Obj("HP_run/congcu_hpChar/point_hp");
        Lay.Obj("HP_run/congcu_hpChar/mau22");
        Lay.Hidden("HP_run/congcu_hpChar/giap223");
        Lay.Obj("diem_mau1");
        Lay.Obj("diem_mau2");

        GameObject score = Lay.Obj("score_main");
        GameObject[] scoreDigits = Display(score, 7);
        Lay.Script<socre_timdiem>(score, s =>
        {
            s.listSprite = Digits;
            s.num1 = scoreDigits[0]; s.num2 = scoreDigits[1]; s.num3 = scoreDigits[2]; s.num4 = scoreDigits[3];
            s.num5 = scoreDigits[4]; s.num6 = scoreDigits[5]; s.num7 = scoreDigits[6];
        });
        GameObject results = Lay.Hidden("game_over_main/game_over");
        Lay.Under(results, "bg_den").AddComponent<SpriteRenderer>();
        Lay.Script<script_game_over>(results);
        Lay.Obj("setting_game_main1").AddComponent<Collider2D>();
        Lay.Obj("click_sieubom").AddComponent<Collider2D>();

        GameObject control = Lay.Obj("aaaa/char_main (1)/char_main/sung/control");
        // The tag and collider on control are what enemy scripts and pickups see as the ship.
        control.tag = "box_maybay";
        control.AddComponent<Collider2D>();
        return Lay.Script<script_char>(control, s =>
        {
            // dan covers dan_0 to dan_5, and the other weapons cover _1 to _5. The gun level
            // indexes dan from 0, and the others start at level 1.
            s.dan = Guns("dan", 0, 6);
            s.rocket = Guns("tenlua", 1, 5);
            s.Dan_laze = Guns("laze", 1, 5);
            s.Dan_canh = Guns("dancanh", 1, 5);
            s.vitri_tenlua = new[] { Lay.Under(control, "tenlua_trai"), Lay.Under(control, "tenlua_phai") };
            s.vitri_laze = new[] { Lay.Under(control, "laze_trai"), Lay.Under(control, "laze_phai") };
            s.vitri_Dancanh = new[] { Lay.Under(control, "canh_trai"), Lay.Under(control, "canh_phai") };
            s.obs = particles;
            s.asasa = Lay.Prefab("no_maybay");
            // time_xoabom is the 10 that the heat seeker countdown runs from.
            s.time_xoabom = 10;
        });
    }

    /// <summary>
    /// "game_controll" with controll_game for the stage, its prefabs (background tiles, a cloud,
    /// flight paths, notices, an explosion), the stage's music and the save controller.
    /// </summary>
    static controll_game Controller(int level, List<levelClass> records)
    {
        controll_game.lever_game = level;
        controll_dk_map.LV_thisMap = level;
        // Clearing levClass makes the Assert.Same checks in the setup tests show that the record
        // was chosen during this setup.
        controll_game.levClass = null;
        controll_game.da_nangcap = new int[9];
        controll_game.xuathien_boss = false;
        // A null records argument becomes an empty save list, so levels with no prior record still
        // load.
        SaveLoad.savedLevel = records ?? new List<levelClass>();
        if (SaveLoad.savedValue == null) SaveLoad.savedValue = new savedClass();
        time_game.stoptime = false;
        Map_controll.Map_stop = false;
        btnSound.musicPause = false;
        // This controller is added only when Ship has not already made one.
        if (GameObject.Find("save_game_controll") == null) Lay.Script<controll_loading_game>("save_game_controll");
        Lay.Sound("nhacnen");
        // Only nhacnen_level gets a clip. The setup test expects the music source to take this
        // clip.
        Lay.Sound("nhacnen_" + level).clip = new AudioClip();
        GameObject cloud = Lay.Prefab("may");
        cloud.AddComponent<script_may>().speed = 100;
        return Lay.Script<controll_game>("game_controll", c =>
        {
            c.listSprite_bgtren = Tiles("bg_tren");
            c.listSprite_bggiua = Tiles("bg_giua");
            c.listSprite_bgduoi = Tiles("bg_duoi");
            c.May = new[] { cloud };
            // There are 23 flight paths, DUONGBAY_TEST1 to DUONGBAY_TEST23. Path n sits at index n
            // - 1.
            c.duong_bay_dep = Enumerable.Range(1, 23).Select(i =>
            {
                GameObject path = Lay.Prefab("DUONGBAY_TEST" + i);
                path.AddComponent<Distances>();
                return path;
            }).ToArray();
            c.thong_bao = Enumerable.Range(0, 4).Select(i => Lay.Prefab("thongbao_" + i)).ToArray();
            c.no_tenlua = Lay.Prefab("no_tenlua");
        });
    }

    /// <summary>"time_life" with time_game and its ten hidden progress marks "1" to "10".</summary>
    static GameObject Marks()
    {
        // These two statics are reset so each test that uses time_game starts from the same
        // values.
        time_game.solan_sinhsos = 1;
        loading.cuusos_ok = 0;
        GameObject clock = Lay.Obj("time_life");
        // The marks "1" to "10" start hidden. The timeline test expects them to switch on as the
        // level progresses.
        for (int i = 1; i <= 10; i++) Lay.Under(clock, i.ToString()).SetActive(false);
        Lay.Script<time_game>(clock);
        return clock;
    }

    /// <summary>A background tile for every stage pair: it scrolls down and chains the next tile.</summary>
    static GameObject[] Tiles(string name)
    {
        // Each tile's MapPrefab points at the other tile, so tile chains to next and next chains
        // back to tile.
        GameObject next = Lay.Prefab(name + "_tiep");
        next.AddComponent<SpriteRenderer>();
        GameObject tile = Lay.Prefab(name);
        tile.AddComponent<SpriteRenderer>();
        foreach (GameObject part in new[] { tile, next })
        {
            Map_controll scroll = part.AddComponent<Map_controll>();
            scroll.speed = 5;
            scroll.MapPrefab = part == tile ? next : tile;
        }
        // The same tile fills all four slots, so every stage index gets the same chaining tile.
        return new[] { tile, tile, tile, tile };
    }

    static GameObject[] Guns(string name, int first, int count)
    {
        return Enumerable.Range(first, count).Select(i =>
        {
            // Bullet names end in _first through _first + count - 1. For example, Guns("tenlua",
            // 1, 5) gives tenlua_1 to tenlua_5.
            GameObject bullet = Lay.Prefab(name + "_" + i);
            bullet.AddComponent<Rigidbody2D>();
            // Every prefab starts with a dame of 1, so a larger value on a clone comes from the
            // game's upgrades.
            bullet.AddComponent<script_dan>().dame = 1;
            return bullet;
        }).ToArray();
    }

    /// <summary>Digit sprites "so1".."soN" under a display, left to right.</summary>
    static GameObject[] Display(GameObject display, int count)
    {
        GameObject[] parts = Enumerable.Range(1, count).Select(i => Lay.Under(display, "so" + i)).ToArray();
        foreach (GameObject part in parts) part.AddComponent<SpriteRenderer>();
        return parts;
    }

    /// <summary>The number a digit display shows: its visible digits, left to right.</summary>
    static string Reads(GameObject display)
    {
        string shown = "";
        // Hidden digits are skipped, so a three-digit display showing 80 with its third digit off
        // reads "80". Each visible sprite is turned back into its index in Digits.
        foreach (Transform part in display.transform)
            if (part.name.StartsWith("so") && part.gameObject.activeSelf)
                shown += Array.IndexOf(Digits, part.GetComponent<SpriteRenderer>().sprite);
        return shown;
    }

    /// <summary>Something with a tag and a trigger touching the target, as the physics would report it.</summary>
    static GameObject Touch(GameObject target, string name, string tag, Action<GameObject> parts = null)
    {
        GameObject thing = new GameObject(name);
        thing.tag = tag;
        thing.AddComponent<Collider2D>();
        if (parts != null) parts(thing);
        // Calling the handler through SendMessage skips the physics step. The effect is there as
        // soon as Touch returns, and the caller gets the object to pass to OnTriggerExit2D or to
        // check later.
        target.SendMessage("OnTriggerEnter2D", thing.GetComponent<Collider2D>());
        return thing;
    }

    static void EnemyBullet(script_char ship, float damage)
    {
        Touch(ship.gameObject, "dan_dich(Clone)", "box_dan", go =>
        {
            go.AddComponent<Rigidbody2D>();
            // The damage is set on danControll before the trigger message is sent, so the ship
            // reads the value at contact.
            go.AddComponent<danControll>().dame = damage;
        });
    }

    static void EnemyRocket(script_char ship, int damage)
    {
        Touch(ship.gameObject, "tenlua_dich(Clone)", "box_rocket", go =>
        {
            go.AddComponent<Rigidbody2D>();
            // Enemy rockets take whole-number damage through dame_tenlua, while bullets take a
            // float.
            go.AddComponent<rocket_dich>().dame_tenlua = damage;
        });
    }

    static List<GameObject> Clones(string name)
    {
        // Only active objects with exactly this name count, so hidden pooled objects and names
        // with other suffixes are left out.
        return World.objects.Where(go => go.name == name && go.activeSelf).ToList();
    }

    static int Count(string name) { return Clones(name).Count; }

    static List<levelClass> SavedRecords()
    {
        // The level records are read back from save_level.txt under Host.DataPath as JSON, so the
        // tests check what was written to disk, not the in-memory list.
        return JsonUtility.FromJson<levelListClass>(File.ReadAllText(Path.Combine(Host.DataPath, "save_level.txt"))).items;
    }
}
