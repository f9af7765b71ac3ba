/*
 * Drives the main_demo tutorial through its scene scripts. Begin resets statics that earlier tests
 * may have changed and then calls Tutorial, which lays out the sounds, HUD counters, settings
 * menu, loading screen, game_over summary and the game_controll script with its wave and pickup
 * prefabs. Tests advance time with Host and simulate contact through Touch, which sends
 * OnTriggerEnter2D to the ship's control object. They read results back through At, Guide, Shown
 * and Sound. Most tests finish by expecting World.errors to be empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Tutorial lays one object under sound_controll for each of these names, so Sound can later
    /// fetch each AudioSource by name.
    /// </summary>
    static readonly string[] Sounds = {
        "nhacnen", "sound_quanta sung nho", "sound_small enemies explosion", "sound_small text showup done",
        "dialogue_khen nice", "dialogue_khen_Bravo", "dialogue_khen perfect", "sound_u sung phat no", "sound_power up",
        "sound_hoimau", "sound_batkhien", "sound_tat khien", "dialogue_tb bi trung dan", "sound_sosbatdau",
        "sound_sosdangcuu", "sound_sosok", "sound_vao cuu dong doi", "sound_dongdoikeusaugiaicuu",
        "dialogue_sau khi giai cuu dong doi", "sound_sao1", "sound_sao2", "sound_sao3", "sound_sao4", "sound_sao5",
        "sound_sao6", "sound_sao7", "sound_click_button", "sound_bomnguyentu", "sound_stage complete" };

    /// <summary>
    /// Ten sprites named 0 to 9, shared by every digit display; Shown reads these names back, so a
    /// counter showing sprites 8 and 5 reads as "85".
    /// </summary>
    static readonly Sprite[] Digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();

    [Fact]
    public void TutorialRunsFromItsFirstWaveToTheSummary()
    {
        // Three waves are given, and the third is expected to appear only after the box_nangcap
        // pickup is touched.
        Begin("maybay_demo", "maybay_demo_2", "maybay_demo_3");
        Host.RunSeconds(1f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("dan_char"));
        Kill("maybay_demo");
        Host.RunSeconds(1f);
        Kill("maybay_demo_2");
        Host.RunSeconds(0.6f);
        // 0.6 s after the second wave dies, guide step 7 is expected, with time slowed to 0.2
        // until the box_nangcap pickup is taken.
        Assert.Equal(new[] { "7" }, Guide());
        Assert.Equal(0.2f, Time.timeScale);
        Assert.NotNull(GameObject.Find("tien(Clone)"));
        Assert.Equal(new Vector3(0, -5, 0), GameObject.Find("box_nangcap(Clone)").transform.position);

        Touch(GameObject.Find("box_nangcap(Clone)"));
        Host.RunSeconds(1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Guide());
        Assert.NotNull(GameObject.Find("maybay_demo_3(Clone)"));

        // Each later contact moves the guide on by one step: the rocket to 8, box_mau to 9 and
        // box_giap to 9_1.
        Touch(Rocket(20));
        Host.RunSeconds(1f);
        Assert.Equal(new[] { "8" }, Guide());
        Touch(GameObject.Find("box_mau(Clone)"));
        Host.RunSeconds(1f);
        Assert.Equal(new[] { "9" }, Guide());
        Touch(GameObject.Find("box_giap(Clone)"));
        Host.RunSeconds(1f);
        Assert.Equal(new[] { "9_1" }, Guide());
        GameObject sos = GameObject.Find("sos(Clone)");
        Assert.Equal(new Vector3(0, 21, 0), sos.transform.position);
        // By step 9_1 the sos zone is expected at (0,21,0), with sos_sinh_num counting a single
        // spawn.
        Assert.Equal(1, controll_game_demo.sos_sinh_num);

        Touch(sos);
        // Eight seconds inside the zone are expected to complete the rescue; the pickup test shows
        // its timer still reading between 10 and 99 after one second.
        Host.RunSeconds(8f);
        Assert.True(script_char_demo.check_cuu_sos);
        Assert.Equal(new[] { "9_2" }, Guide());
        GameObject bomb = GameObject.Find("click_nguyentu_demo");
        Assert.True(bomb.GetComponent<Collider2D>().enabled);
        // The tap hides the guide at once, but the nguyentu_0 instance is only expected after the
        // next frame.
        Host.Tap(bomb);
        Assert.Empty(Guide());
        Host.Frame();
        Assert.NotNull(GameObject.Find("nguyentu_0(Clone)"));
        Assert.False(At("game_over_main_demo/game_over").activeSelf);
        // The summary stays hidden right after the bomb and is expected to be up within five
        // seconds.
        Host.RunSeconds(5f);
        Assert.True(At("game_over_main_demo/game_over").activeSelf);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void TutorialShipFiresAndTakesItsPickups()
    {
        controll_game_demo game = Begin();
        Host.RunSeconds(1f);
        // The 10 comes from the dame_dan value Tutorial gives script_char_demo.
        Assert.Equal(10f, Shots().Last().GetComponent<script_dan>().dame);

        // Traced: a 30 bullet takes HP from 100 to 70, and box_mau adds 15, giving 85.
        Touch(EnemyBullet(30));
        Assert.Equal("70", Shown("HP_loading"));
        Touch(Thing("box_mau", "box_mau"));
        Assert.Equal("85", Shown("HP_loading"));
        Touch(Thing("box_nangcap", "box_nangcap"));
        // Shots fired 0.4 s after the box_nangcap pickup carry 15 damage, 5 more than the base 10.
        Host.RunSeconds(0.4f);
        Assert.Equal(15f, Shots().Last().GetComponent<script_dan>().dame);

        Touch(Thing("tien", "box_tien"));
        // Two frames let the coin's score reach the display: one coin gives score 2, an_tien 1 and
        // the sound_sao2 sound.
        Host.RunFrames(2);
        Assert.Equal(2, socre_timdiem.score);
        Assert.Equal(1, script_char_demo.an_tien);
        Assert.True(Sound("sound_sao2").isPlaying);

        // Instantiated straight from the controller's sos prefab, so the rescue can be tested
        // without playing through the tutorial steps.
        GameObject sos = Object.Instantiate(game.sos);
        GameObject rescue = sos.transform.Find("cuu_loading").gameObject;
        // A frame passes before the touch so that Unity starts the new instance's scripts first.
        Host.Frame();
        Touch(sos);
        Host.RunSeconds(1f);
        Assert.True(rescue.activeSelf);
        Assert.True(Sound("sound_sosbatdau").isPlaying);
        Assert.InRange(rescue.transform.Find("time_loading").GetComponent<loading>().time_life_loading, 10, 99);
        // Leaving the zone is simulated the same way entering is; the bar hides, the sound counter
        // returns to 0 and the timer resets to 0.
        GameObject.Find("control").SendMessage("OnTriggerExit2D", sos.GetComponent<Collider2D>());
        Assert.False(rescue.activeSelf);
        Assert.Equal(0, script_char_demo.check_soundSOS_SL);
        Assert.Equal(0, rescue.transform.Find("time_loading").GetComponent<loading>().time_life_loading);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void ShieldTakesEnemyFireContactAndRocketsBeforeHp()
    {
        Begin();
        Host.Frame();
        Touch(Thing("box_giap", "box_giap"));
        Touch(EnemyBullet(30));
        Touch(Thing("mb_b1", "box_quandich"));
        // With the shield up, HP stays at 100; the 190 is the shield energy left after the bullet
        // and the mb_b1 contact.
        Assert.Equal(new[] { 100, 190 }, new[] { script_char_demo.HP_char, script_char_demo.giap_nangluong });
        Touch(Rocket(150));
        // The 150 rocket takes exactly 150 energy (190 to 40) and no HP.
        Assert.Equal(new[] { 100, 40 }, new[] { script_char_demo.HP_char, script_char_demo.giap_nangluong });

        // Ten seconds drain the remaining energy to 0. The HUD then hides Giap_loading and shows
        // HP_loading again.
        Host.RunSeconds(10f);
        Assert.Equal(0, script_char_demo.giap_nangluong);
        Assert.False(At("HP_run/Giap_loading").activeSelf);
        Assert.True(At("HP_run/HP_loading").activeSelf);

        Touch(Thing("mb_b1", "box_quandich"));
        Touch(Thing("mb_a1", "box_quandich"));
        // Without a shield, traced: the mb_b1 and mb_a1 contacts together cost 10 (100 to 90), the
        // 30 bullet and 30 rocket cost their full damage (60, then 30), and a 150 rocket takes HP
        // only from 30 to 10.
        Assert.Equal(90, script_char_demo.HP_char);
        Touch(EnemyBullet(30));
        Assert.Equal(60, script_char_demo.HP_char);
        Touch(Rocket(30));
        Assert.Equal(30, script_char_demo.HP_char);
        Touch(Rocket(150));
        Assert.Equal(10, script_char_demo.HP_char);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void HelicopterFiresUnlessHeldAndFlightPathsAreRated()
    {
        controll_game_demo game = Begin();
        // The nong child of the helicopter is the firing point; shots are dan_dich instances
        // tagged box_dan, fired with tocdo_dan 0.5.
        GameObject helicopter = Lay.Prefab("tructhang_demo", "nong");
        scrip_dich_demo gun = helicopter.AddComponent<scrip_dich_demo>();
        gun.tocdo_dan = 0.5f;
        gun.loai_dan = new[] { Box("dan_dich", "box_dan") };
        gun.vitri_dan = new[] { helicopter.transform.Find("nong").gameObject };
        Object.Instantiate(helicopter);
        Host.RunSeconds(1.6f);
        int shots = GameObject.FindGameObjectsWithTag("box_dan").Length;
        // More than one shot must land in 1.6 s; once stoptime_demo is set, the count must not
        // grow over the next second.
        Assert.True(shots > 1);
        controll_game_demo.stoptime_demo = true;
        Host.RunSeconds(1f);
        Assert.Equal(shots, GameObject.FindGameObjectsWithTag("box_dan").Length);

        GameObject bounds = Thing("bien", "box_chandan");
        // Three of the four planes on path 1 are shot and the fourth enters bien, and tb_perfect
        // is expected at once; its sound follows after 1.6 s.
        scrip_dich_demo[] first = FlightPath(1, 4);
        foreach (scrip_dich_demo plane in first.Take(3)) plane.reduceHP(100);
        first[3].gameObject.SendMessage("OnTriggerEnter2D", bounds.GetComponent<Collider2D>());
        Assert.NotNull(GameObject.Find("tb_perfect(Clone)"));
        Host.RunSeconds(1.6f);
        Assert.True(Sound("dialogue_khen perfect").isPlaying);

        // On path 2, two of three planes enter bien and one is shot, and tb_nice is expected.
        scrip_dich_demo[] second = FlightPath(2, 3);
        second[0].gameObject.SendMessage("OnTriggerEnter2D", bounds.GetComponent<Collider2D>());
        second[1].gameObject.SendMessage("OnTriggerEnter2D", bounds.GetComponent<Collider2D>());
        second[2].reduceHP(100);
        Assert.NotNull(GameObject.Find("tb_nice(Clone)"));
        Host.RunSeconds(1.6f);
        Assert.True(Sound("dialogue_khen nice").isPlaying);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void TutorialShieldShowsOnTheHud()
    {
        Begin();
        Host.Frame();
        Touch(Thing("box_giap", "box_giap"));
        Host.Frame();
        // The fresh shield reads 100; mb_b1 contact takes it to 95 and a 50 rocket to 70.
        Assert.Equal("100", Shown("Giap_loading"));
        Touch(Thing("mb_b1", "box_quandich"));
        Assert.Equal("95", Shown("Giap_loading"));
        Touch(Rocket(50));
        Assert.Equal("70", Shown("Giap_loading"));

        Touch(Rocket(135));
        Touch(Thing("mb_b1", "box_quandich"));
        // The 135 rocket is expected to end the shield, since the next mb_b1 contact costs HP 10
        // (100 to 90).
        Assert.Equal(90, script_char_demo.HP_char);
        Touch(Rocket(45));
        Assert.Equal("50", Shown("HP_loading"));
        Touch(Thing("box_giap", "box_giap"));
        Touch(Rocket(200));
        // A fresh shield absorbs a whole 200 rocket, leaving HP at 50, and giap223 is hidden
        // afterwards.
        Assert.Equal(50, script_char_demo.HP_char);
        Assert.False(At("HP_run/congcu_hpChar/giap223").activeSelf);
        Touch(Thing("box_giap", "box_giap"));
        Touch(Rocket(195));
        Touch(Rocket(100));
        // Against a fresh shield, the 195 and 100 rockets leave energy 0 and HP 10, the same HP
        // the 150 rocket left from 30 in the shield test.
        Assert.Equal(new[] { 10, 0 }, new[] { script_char_demo.HP_char, script_char_demo.giap_nangluong });
    }

    [Fact]
    public void ShieldGlowKeepsItsColourAndFadesInOnEachPickup()
    {
        Begin();
        ParticleSystem glow = GameObject.Find("glow0").GetComponent<ParticleSystem>();
        // Green 0.6 and alpha 0.49 are the reference values: without a shield the alpha is
        // expected to fall to 0 while green stays 0.6. After two shield pickups 3.5 s apart, alpha
        // returns to 0.49.
        glow.startColor = new Color(0.2f, 0.6f, 1f, 0.49f);
        Host.RunSeconds(3.5f);
        Assert.Equal(0.6f, glow.startColor.g, 2);
        Assert.Equal(0f, glow.startColor.a);
        Touch(Thing("box_giap", "box_giap"));
        Host.RunSeconds(3.5f);
        Touch(Thing("box_giap", "box_giap"));
        Host.RunSeconds(3.5f);
        Assert.Equal(0.49f, glow.startColor.a, 2);
    }

    [Fact]
    public void SummaryShowsTheRunAndReplayRestartsTheTutorial()
    {
        controll_game_demo game = Begin("maybay_demo", "maybay_demo_2");
        Host.RunSeconds(1f);
        Kill("maybay_demo");
        Host.RunSeconds(1f);
        Kill("maybay_demo_2");
        Host.RunSeconds(0.6f);
        Touch(GameObject.Find("box_nangcap(Clone)"));
        // vaodemo10 is called directly to reach the summary without playing through the later
        // tutorial steps.
        game.vaodemo10();
        Host.RunSeconds(2.1f);
        GameObject ship = GameObject.Find("char_main (1)");
        // After 2.1 s the ship is expected to be shrunk to zero with its collider off, the pause
        // button disabled and bg_den fully opaque, while score_main_destroyed is still hidden.
        Assert.False(ship.GetComponent<Collider2D>().enabled);
        Assert.Equal(Vector3.zero, ship.transform.localScale);
        Assert.False(At("menu_main/setting_game_main1").GetComponent<Collider2D>().enabled);
        Assert.True(At("game_over/bg_den").GetComponent<SpriteRenderer>().color.a >= 1f);
        Assert.False(At("game_over/score_main_destroyed").activeSelf);

        Host.RunSeconds(6f);
        Assert.All(new[] { "bg_den/texxt_den1", "bg_den/vach_ngang", "Canvas_game/SCORE", "Canvas_game/FINALSCORE",
            "score_main_1", "score_main_coins", "score_main_rescued", "thanhduoi_main/thanhduoi_3", "ok_win/Canvas_COMPLETED" },
            part => Assert.True(At("game_over/" + part).activeSelf));
        // After six more seconds every listed summary part is on, and destroyed reads 100 after
        // the two waves.
        Assert.Equal(100, score_destroyed.score);
        Assert.True(Sound("sound_stage complete").isPlaying);
        Assert.True(At("game_over/ok_win/click_next_game_demo").GetComponent<Collider2D>().enabled);

        // Set to 1 so the replay tap can be seen to reset it to 0.
        loading.cuusos_ok = 1;
        Host.Tap(At("game_over/replay"));
        Assert.Equal(0, loading.cuusos_ok);
        Assert.True(At("loading_run").activeSelf);
        Host.RunFrames(5);
        // Unity's overloaded == reports a destroyed object as null, which shows that the old
        // controller went with the reload.
        Assert.True(game == null);
        Assert.Equal("main_demo", SceneManager.GetActiveScene().name);
        // The reloaded scene is laid again with Tutorial, which resets no statics, so reaching
        // step 7 shows the replay leaves them in a playable state.
        Tutorial("maybay_demo", "maybay_demo_2");
        Host.RunSeconds(1f);
        Kill("maybay_demo");
        Host.RunSeconds(1f);
        Kill("maybay_demo_2");
        Host.RunSeconds(0.6f);
        Assert.Equal(new[] { "7" }, Guide());
        Assert.Empty(World.errors);
    }

    [Fact]
    public void NextAndSkipLeaveTheTutorialForMain1ThroughTheLoadingScreen()
    {
        controll_game_demo game = Begin();
        // Both exits to main1 are checked with save_game_controll present in the scene.
        Lay.Script<controll_loading_game>("save_game_controll");
        game.vaodemo10();
        // Eight seconds after vaodemo10 the next button is expected to be enabled, as it was in
        // the summary test.
        Host.RunSeconds(8f);
        Host.Tap(At("game_over/ok_win/click_next_game_demo"));
        Assert.True(At("loading_run").activeSelf);
        Host.RunFrames(5);
        Assert.Equal("main1", SceneManager.GetActiveScene().name);

        Begin();
        Lay.Script<controll_loading_game>("save_game_controll");
        Host.Frame();
        Host.Tap(At("menu_main/click_skip_demo"));
        Assert.True(At("loading_run").activeSelf);
        Host.RunFrames(5);
        Assert.Equal("main1", SceneManager.GetActiveScene().name);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void PauseHoldsTheTutorialAndResumeOrEscapeRestartsFire()
    {
        Begin();
        Host.RunSeconds(1f);
        // Pause returns the shot count that stayed frozen while paused; Resumed compares the count
        // after resuming against it.
        int shots = Pause();
        Host.Tap(At("setting_controll/setting_click_all/setting_resume"));
        Resumed(shots);

        Begin();
        Host.RunSeconds(1f);
        shots = Pause();
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Resumed(shots);
        Assert.Empty(World.errors);
    }

    /// <summary>
    /// Opens the settings menu and checks the paused state: the gun sound is muted while the music
    /// keeps volume 1, the ship's collider and both drag scripts are off, and no shot is added over
    /// a second.
    /// </summary>
    static int Pause()
    {
        Host.Tap(At("menu_main/setting_game_main1"));
        Host.RunSeconds(1.5f);
        Assert.True(controll_game_demo.stoptime_demo);
        Assert.Equal(0f, Sound("sound_quanta sung nho").volume);
        Assert.Equal(1f, Sound("nhacnen").volume);
        GameObject ship = GameObject.Find("char_main (1)");
        Assert.False(ship.GetComponent<Collider2D>().enabled);
        Assert.False(ship.GetComponent<lb_drag>().enabled);
        Assert.False(ship.GetComponent<drag_demo>().enabled);
        int shots = Shots().Length;
        Host.RunSeconds(1f);
        Assert.Equal(shots, Shots().Length);
        return shots;
    }

    static void Resumed(int shots)
    {
        Assert.False(controll_game_demo.stoptime_demo);
        Assert.Equal(1f, Sound("sound_quanta sung nho").volume);
        GameObject ship = GameObject.Find("char_main (1)");
        Assert.True(ship.GetComponent<Collider2D>().enabled);
        Assert.True(ship.GetComponent<lb_drag>().enabled);
        Assert.True(ship.GetComponent<drag_demo>().enabled);
        // One shot is expected as soon as play resumes, and at least two more within the following
        // second.
        Assert.Equal(shots + 1, Shots().Length);
        Host.RunSeconds(1f);
        Assert.True(Shots().Length >= shots + 3);
    }

    /// <summary>A new main_demo with the statics an earlier run may have left reset.</summary>
    static controll_game_demo Begin(params string[] waves)
    {
        Lay.Scene("main_demo");
        // Static fields outlive the scene reload, so each is set back here; trangthai_dongbang
        // starts at 1, every other field at 0 or false.
        btnSound.sound_pau = false;
        click_main.check_stop = false;
        click_main.check_nguyentu = false;
        scrip_dich_demo.hien_tb_adddame = false;
        script_char_demo.check_andame = false;
        script_char_demo.check_cuu_sos = false;
        script_char_demo.check_soundSOS_SL = 0;
        script_char_demo.trangthai_dongbang = 1;
        script_char_demo.giap_nangluong = 0;
        script_char_demo.phantram_Giap = 0;
        script_char_demo.khien_maybay = 0;
        script_char_demo.an_tien = 0;
        script_char.phantram_Giap = 0;
        socre_timdiem.score = 0;
        // A new savedClass, so code reading SaveLoad.savedValue during the tutorial finds an empty
        // record.
        SaveLoad.savedValue = new savedClass();
        return Tutorial(waves);
    }

    /// <summary>Lays out main_demo's named objects; the waves are prefabs of three planes each.</summary>
    static controll_game_demo Tutorial(params string[] waves)
    {
        foreach (string sound in Sounds) Lay.Sound("sound_controll/" + sound);
        Lay.Obj("char_main");
        Lay.Obj("diem_mau1");
        Lay.Obj("diem_mau2");
        Lay.Obj("HP_run/congcu_hpChar/point_hp");
        Lay.Obj("HP_run/congcu_hpChar/mau22");
        Lay.Hidden("HP_run/congcu_hpChar/giap223");
        // Counters get num1 to num3 children; Giap_loading is deactivated before its script is
        // added, so the HUD starts on HP.
        GameObject hp = Counter("HP_run/HP_loading");
        Lay.Script<HP_loading>(hp, s => { s.newSprite = Digits; s.num1 = Num(hp, 1); s.num2 = Num(hp, 2); s.num3 = Num(hp, 3); });
        GameObject giap = Counter("HP_run/Giap_loading");
        giap.SetActive(false);
        Lay.Script<Giap_loading_scrip>(giap, s => { s.newSprite = Digits; s.num1 = Num(giap, 1); s.num2 = Num(giap, 2); s.num3 = Num(giap, 3); });

        GameObject ship = Lay.Obj("aaaa/char_main (1)");
        ship.transform.position = new Vector3(0, -10, 0);
        ship.AddComponent<Collider2D>();
        ship.AddComponent<lb_drag>();
        ship.AddComponent<drag_demo>();
        Lay.Hidden("aaaa/char_main (1)/vongtrongiap");
        // Four glow children, each with a ParticleSystem, are passed to the control script as obs;
        // the glow test reads glow0.
        GameObject[] glow = Enumerable.Range(0, 4).Select(i => Lay.Under(ship, "glow" + i)).ToArray();
        foreach (GameObject part in glow) part.AddComponent<ParticleSystem>();
        // Tagged dan_char, which Shots counts, and aimed at box_dich; dame_dan 10 is the base
        // damage the pickup test reads.
        GameObject bullet = Lay.Prefab("dan");
        bullet.tag = "dan_char";
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<script_dan>().dich_tag = "box_dich";
        Lay.Script<script_char_demo>("aaaa/char_main (1)/control", s => { s.dan = new[] { bullet }; s.obs = glow; s.dame_dan = 10; });

        GameObject score = Lay.Obj("score_main");
        // Seven place children, num1 to num7, for the score display, each with a SpriteRenderer
        // for a Digits sprite.
        GameObject[] places = Enumerable.Range(1, 7).Select(i => Lay.Under(score, "num" + i)).ToArray();
        foreach (GameObject place in places) place.AddComponent<SpriteRenderer>();
        Lay.Script<socre_timdiem>(score, s => { s.listSprite = Digits; s.num1 = places[0]; s.num2 = places[1];
            s.num3 = places[2]; s.num4 = places[3]; s.num5 = places[4]; s.num6 = places[5]; s.num7 = places[6]; });
        Lay.Hidden("cuu_mb/cuu_ok");
        Lay.Hidden("cuu_mb/cuu_loading1");
        Lay.Hidden("auto_text/Natsuki");
        // Each guide step is a child named after its step, so Guide returns these names;
        // Canvas_text is laid and then hidden.
        foreach (string step in new[] { "7", "8", "9", "9_1", "9_2" }) Lay.Obj("auto_text/Canvas_text/" + step);
        Lay.Hidden("auto_text/Canvas_text");
        Lay.Button("click_nguyentu_demo").GetComponent<Collider2D>().enabled = false;
        Lay.Obj("vuno_sieubom").AddComponent<Collider2D>().enabled = false;
        Lay.Obj("Main Camera").AddComponent<HighlightingEffect>();

        Lay.Button("menu_main/setting_game_main1");
        Lay.Script<back_mobile>("click_mobile");
        foreach (string part in new[] { "bg_den/duongngang", "setting_sound_options", "anm_saochay",
            "setting_click_all/click_sound_main1/setting_sound_sound", "setting_click_all/click_music_main1/setting_sound_music" })
            Lay.Obj("setting_controll/" + part);
        foreach (string button in new[] { "setting_replay", "setting_select", "setting_sound", "setting_music", "setting_more", "setting_resume" })
            Lay.Button("setting_controll/setting_click_all/" + button);
        // The menu parts are laid active, controll_setting_game is added, and only then are the
        // listed parts and every setting_click_all button hidden.
        Lay.Script<controll_setting_game>("setting_controll");
        foreach (string part in new[] { "bg_den", "setting_sound_options", "anm_saochay" }) Lay.Hidden("setting_controll/" + part);
        foreach (Transform button in At("setting_controll/setting_click_all").transform) button.gameObject.SetActive(false);

        // loading_run is shared: click_skip_demo and the summary's replay and next buttons all
        // hold it as loading_run. Its time_l counter is laid before loading_run is hidden.
        GameObject loading = Lay.Obj("loading_run");
        GameObject time = Counter("loading_run/time_l");
        Lay.Script<time_loading_run>(time, s => { s.newSprite = Digits; s.num1 = Num(time, 1); s.num2 = Num(time, 2); s.num3 = Num(time, 3); });
        loading.SetActive(false);
        Lay.Script<loading_run_scennes>(loading, s => { s.loadSlider = Lay.Under(loading, "slider"); s.icon = Lay.Under(loading, "icon"); s.time_l = time; });
        Lay.Button("menu_main/click_skip_demo").GetComponent<click_main>().loading_run = loading;
        Summary(loading);

        GameObject explosion = Lay.Prefab("no_bum");
        GameObject coin = Box("tien", "box_tien");
        return Lay.Script<controll_game_demo>("game_controll", s => {
            // Each wave name becomes a three-plane prefab, and every plane shares the one
            // explosion and coin prefab.
            s.bay_dep = waves.Select(name => Wave(name, explosion, coin)).ToArray();
            s.thong_bao = new[] { Lay.Prefab("tb_nice"), Lay.Prefab("tb_bravo"), Lay.Prefab("tb_perfect") };
            s.nguyentu = new[] { Lay.Prefab("nguyentu_0"), Lay.Prefab("nguyentu_1"), Lay.Prefab("nguyentu_2") };
            s.no_vacham = Lay.Prefab("no_vacham");
            s.no_tenlua = Lay.Prefab("no_tenlua");
            s.sos = Sos();
            s.box_nangcap = Box("box_nangcap", "box_nangcap");
            s.box_mau = Box("box_mau", "box_mau");
            s.box_giap = Box("box_giap", "box_giap");
        });
    }

    /// <summary>game_over_main_demo/game_over, hidden, with every part the summary turns on.</summary>
    static void Summary(GameObject loading)
    {
        GameObject over = Lay.Obj("game_over_main_demo/game_over");
        Lay.Under(over, "bg_den").AddComponent<SpriteRenderer>();
        foreach (string part in new[] { "bg_den/texxt_den1", "bg_den/donvi_phantram", "bg_den/donvi_cuu", "bg_den/donvi_del",
            "bg_den/vach_ngang", "Canvas_game/SCORE", "Canvas_game/COINS", "Canvas_game/RESCUED", "Canvas_game/DESTROYED",
            "Canvas_game/FINALSCORE", "score_main_1", "score_main_coins", "score_hien_sos", "score_main_rescued", "score_main_2",
            "thanhduoi_main/thanhduoi_1", "thanhduoi_main/thanhduoi_2", "thanhduoi_main/thanhduoi_3", "ok_win/Canvas_COMPLETED" })
            Lay.Under(over, part).SetActive(false);
        // score_main_destroyed is hidden before score_destroyed is added, matching the summary
        // test, which expects it off at first.
        GameObject destroyed = Counter("game_over_main_demo/game_over/score_main_destroyed");
        destroyed.SetActive(false);
        Lay.Script<score_destroyed>(destroyed, s => { s.listSprite = Digits; s.num1 = Num(destroyed, 1); s.num2 = Num(destroyed, 2); s.num3 = Num(destroyed, 3); });
        GameObject badge = Lay.Under(over, "ok_win/hsadgash_82");
        badge.AddComponent<Animator>();
        badge.AddComponent<SpriteRenderer>();
        badge.SetActive(false);
        // Replay and next start hidden with their colliders off and share the loading screen; the
        // tests expect both to be enabled once the summary is up.
        foreach (string path in new[] { "replay", "ok_win/click_next_game_demo" })
        {
            GameObject button = Lay.Button("game_over_main_demo/game_over/" + path);
            button.GetComponent<Collider2D>().enabled = false;
            button.GetComponent<click_main>().loading_run = loading;
            button.SetActive(false);
        }
        // game_over is hidden only after all its children exist; script_game_over_demo is then
        // added to the inactive object.
        over.SetActive(false);
        Lay.Script<script_game_over_demo>(over);
    }

    static GameObject Wave(string name, GameObject explosion, GameObject coin)
    {
        // Every plane gets 20 HP, so Kill's reduceHP(100) is enough to bring down each one.
        GameObject wave = Lay.Prefab(name, "mb_1", "mb_2", "mb_3");
        foreach (Transform plane in wave.transform)
        {
            scrip_dich_demo enemy = plane.gameObject.AddComponent<scrip_dich_demo>();
            enemy.HP_dich = 20;
            enemy.no_bum = explosion;
            enemy.tien = new[] { coin };
        }
        return wave;
    }

    static scrip_dich_demo[] FlightPath(int code, int planes)
    {
        // Traced: FlightPath(2, 3) lays duongbay2/mb_1 to mb_3, each with ma_dich 2 and
        // dieukien_die 3 and its own no_bum prefab.
        return Enumerable.Range(1, planes).Select(i => Lay.Script<scrip_dich_demo>("duongbay" + code + "/mb_" + i, s => {
            s.HP_dich = 20; s.ma_dich = code; s.dieukien_die = planes; s.no_bum = Lay.Prefab("no_bum"); })).ToArray();
    }

    /// <summary>The rescue zone as its prefab has it: the timer, its bar, the ally's faces.</summary>
    static GameObject Sos()
    {
        GameObject sos = Box("sos", "box_sos");
        foreach (string part in new[] { "cuu_loading/loading_liffe", "mb_dccuuIM/BIEUCAM_MAIN/BIEUCAM",
            "mb_dccuuIM/BIEUCAM_MAIN/BIEUCAM1", "mb_dccuuIM/BIEUCAM_MAIN/BIEUCAM2", "heart_sos" })
            Lay.Under(sos, part);
        // mb_dccuu and the cuu_loading bar start hidden; the pickup test expects cuu_loading to be
        // shown once the zone is entered.
        Lay.Under(sos, "mb_dccuu").SetActive(false);
        GameObject time = Lay.Under(sos, "cuu_loading/time_loading");
        time.AddComponent<SpriteRenderer>();
        time.AddComponent<LineRenderer>();
        foreach (string num in new[] { "num1", "num2", "num3" }) Lay.Under(time, num).AddComponent<SpriteRenderer>();
        loading timer = time.AddComponent<loading>();
        timer.newSprite = Digits;
        timer.num1 = Num(time, 1);
        timer.num2 = Num(time, 2);
        timer.num3 = Num(time, 3);
        Lay.Under(sos, "cuu_loading").SetActive(false);
        return sos;
    }

    static GameObject Box(string name, string tag)
    {
        // A tagged prefab with a collider; instances are later found by name plus "(Clone)".
        GameObject box = Lay.Prefab(name);
        box.tag = tag;
        box.AddComponent<Collider2D>();
        return box;
    }

    /// <summary>Something the ship touches: inactive, so only its tag, name and values count.</summary>
    static GameObject Thing(string name, string tag)
    {
        GameObject thing = Lay.Hidden(name);
        thing.tag = tag;
        thing.AddComponent<Collider2D>();
        return thing;
    }

    static GameObject EnemyBullet(float damage)
    {
        // Tagged box_dan, with its damage held on danControll.
        GameObject shot = Thing("dan_dich", "box_dan");
        shot.AddComponent<danControll>().dame = damage;
        return shot;
    }

    static GameObject Rocket(int damage)
    {
        // Named like a spawned rocket, with its damage on rocket_dich.dame_tenlua.
        GameObject rocket = Thing("tenlua_dich(Clone)", "box_rocket");
        rocket.AddComponent<rocket_dich>().dame_tenlua = damage;
        return rocket;
    }

    static GameObject Counter(string path)
    {
        // The object's three digit places, num1 to num3, each get a SpriteRenderer for a Digits
        // sprite.
        GameObject counter = Lay.Obj(path);
        counter.AddComponent<SpriteRenderer>();
        counter.AddComponent<LineRenderer>();
        foreach (string num in new[] { "num1", "num2", "num3" }) Lay.Under(counter, num).AddComponent<SpriteRenderer>();
        return counter;
    }

    static GameObject Num(GameObject counter, int place) { return counter.transform.Find("num" + place).gameObject; }

    /// <summary>The digits a HUD counter under HP_run shows.</summary>
    static string Shown(string counter)
    {
        GameObject display = At("HP_run/" + counter);
        // Inactive digit places are skipped; for example, with num1 inactive and num2 and num3
        // showing sprites 8 and 5, it returns "85".
        return string.Concat(Enumerable.Range(1, 3).Select(i => Num(display, i))
            .Where(num => num.activeSelf).Select(num => num.GetComponent<SpriteRenderer>().sprite.name));
    }

    /// <summary>The step texts shown, when the guide (Natsuki and Canvas_text) is up.</summary>
    static string[] Guide()
    {
        GameObject natsuki = At("auto_text/Natsuki");
        GameObject text = At("auto_text/Canvas_text");
        // Both Natsuki and Canvas_text must be active; otherwise no step counts as shown.
        if (!natsuki.activeSelf || !text.activeSelf) return new string[0];
        return text.transform.Cast<Transform>().Where(step => step.gameObject.activeSelf).Select(step => step.name).ToArray();
    }

    static void Kill(string wave)
    {
        // Finds the wave's instance by its "(Clone)" name and gives each plane 100 damage, five
        // times the 20 HP that Wave sets.
        foreach (Transform plane in GameObject.Find(wave + "(Clone)").transform) plane.GetComponent<scrip_dich_demo>().reduceHP(100);
    }

    static void Touch(GameObject thing)
    {
        // Contact is simulated by sending OnTriggerEnter2D to the active control object with the
        // other collider, so Thing objects can stay inactive.
        GameObject.Find("control").SendMessage("OnTriggerEnter2D", thing.GetComponent<Collider2D>());
    }

    static GameObject[] Shots() { return GameObject.FindGameObjectsWithTag("dan_char"); }

    static AudioSource Sound(string name) { return GameObject.Find(name).GetComponent<AudioSource>(); }

    /// <summary>The object at "root/child/...", inactive parts included; game_over is under game_over_main_demo.</summary>
    static GameObject At(string path)
    {
        // game_over itself is inactive, so the path starts from its parent game_over_main_demo.
        if (path.StartsWith("game_over/")) path = "game_over_main_demo/" + path;
        string[] parts = path.Split('/');
        // GameObject.Find only returns active objects, so the root must be active; Transform.Find
        // then reaches inactive children, which is how hidden summary parts are read.
        Transform t = GameObject.Find(parts[0]).transform;
        foreach (string part in parts.Skip(1)) t = t.Find(part);
        return t.gameObject;
    }
}
