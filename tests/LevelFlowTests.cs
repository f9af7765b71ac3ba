/*
 * Drives the main1 level through a simulated host and checks what players would see. Each test
 * builds its scene with Lay and the private builders at the end of the class, then sets the static
 * game state the scripts read. It then advances frames or seconds with Host and checks objects,
 * sounds, static counters and the save files. Builders must run after Lay.Scene, because Scene
 * empties the world and points DataPath at a fresh folder that Saved and SavedStars read. Many
 * builders reset statics because those outlive a test, and the assembly attribute in Lay runs the
 * tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests
{
    /// <summary>
    /// Ten separate Sprite instances indexed by digit, so a display that picks its sprite array's
    /// entry d can be checked against Digits[d].
    /// </summary>
    static readonly Sprite[] Digits = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();

    /// <summary>
    /// The HUD expects HP 47 as "47" with the hundreds digit hidden, shield 95 as "95", both bars
    /// drawn as lines to the ship, and the score counting up toward its target over several frames.
    /// </summary>
    [Fact]
    public void HudDrawsHitPointsShieldAndScoreOnDigitSprites()
    {
        Lay.Scene("main1");
        // The values are chosen so that every shown digit differs from its neighbours and a mix-up
        // between digit slots would fail.
        script_char.phantram_HP = 47;
        script_char.phantram_Giap = 95;
        socre_timdiem.score = 4065;
        GameObject ship = Lay.Obj("char_main");
        ship.transform.position = new Vector3(3, -10, 0);
        GameObject point = Lay.Obj("HP_run/congcu_hpChar/point_hp");
        point.transform.position = new Vector3(1, 2, 0);
        // One second later the test expects HP_run, the parent of the bars, to be within one unit
        // of this point.
        Lay.Obj("diem_mau1").transform.position = new Vector3(-8, 0, 0);
        Lay.Obj("diem_mau2");
        GameObject hpBar = Lay.Obj("HP_run/HP_loading");
        hpBar.AddComponent<LineRenderer>();
        GameObject[] hp = Nums(hpBar, 3);
        // Lay.Script sets num1..num3 before Awake, so the script finds its digit objects on its
        // first frame.
        HP_loading hpDisplay = Lay.Script<HP_loading>(hpBar, h => { h.newSprite = Digits; h.num1 = hp[0]; h.num2 = hp[1]; h.num3 = hp[2]; });
        GameObject shieldBar = Lay.Obj("HP_run/Giap_loading");
        shieldBar.AddComponent<LineRenderer>();
        GameObject[] shield = Nums(shieldBar, 3);
        Lay.Script<Giap_loading_scrip>(shieldBar, g => { g.newSprite = Digits; g.num1 = shield[0]; g.num2 = shield[1]; g.num3 = shield[2]; });
        socre_timdiem score = Score();

        Host.Frame();
        // With 47 the hundreds slot, num1, is expected to be switched off rather than show a zero.
        Assert.False(hp[0].activeSelf);
        Assert.Equal(new[] { Digits[4], Digits[7] }, new[] { Shown(hp[1]), Shown(hp[2]) });
        Assert.Equal(new[] { Digits[9], Digits[5] }, new[] { Shown(shield[1]), Shown(shield[2]) });
        // The ship moves after the first frame so the line checks below prove the lines follow the
        // ship each frame.
        ship.transform.position = new Vector3(-4, -6, 0);
        Host.Frame();
        // Line position 0 is expected at point_hp and position 1 at the ship, for both bars.
        Assert.Equal(point.transform.position, shieldBar.GetComponent<LineRenderer>().positions[0]);
        Assert.Equal(ship.transform.position, hpBar.GetComponent<LineRenderer>().positions[1]);
        Assert.Equal(ship.transform.position, shieldBar.GetComponent<LineRenderer>().positions[1]);
        Host.RunSeconds(1);
        Assert.InRange(Vector3.Distance(hpBar.transform.parent.position, new Vector3(-8, 0, 0)), 0f, 1f);
        // changeSprite is called directly without a frame: at 100 all three slots show, 1, 0, 0.
        script_char.phantram_HP = 100;
        hpDisplay.changeSprite();
        Assert.Equal(new[] { Digits[1], Digits[0], Digits[0] }, hp.Select(Shown));

        // From 4065 plus 10: one frame later the score is partway, between 4066 and 4074, and
        // after ten more frames it is exactly 4075.
        score.addScore(10);
        Host.Frame();
        Assert.InRange(socre_timdiem.score, 4066, 4074);
        Host.RunFrames(10);
        Assert.Equal(4075, socre_timdiem.score);
        // Seven slots with num1 as the highest place: 4075 is drawn as 0004075.
        Assert.Equal(new[] { 0, 0, 0, 4, 0, 7, 5 }.Select(d => Digits[d]),
            new[] { score.num1, score.num2, score.num3, score.num4, score.num5, score.num6, score.num7 }.Select(Shown));
    }

    /// <summary>
    /// Staying in one zone for 6 seconds is expected to complete one rescue, worth 20 points.
    /// </summary>
    [Fact]
    public void StayingInAnSosZoneRescuesTheAlly()
    {
        script_char ship = RescueScene();
        GameObject sos = Sos(0);
        // The rising signal is a child of the zone, so the test can check that it is destroyed
        // along with the rescue.
        GameObject signal = Lay.Under(sos, "sos_signal");
        Lay.Script<script_sos>(signal);
        Host.Frame();
        // The height is read after one frame, so the climb measured below starts from the signal's
        // settled position.
        float height = signal.transform.localPosition.y;

        // SendMessage invokes OnTriggerEnter2D on every script on the ship's object, as a physics
        // contact with the zone's collider would.
        ship.gameObject.SendMessage("OnTriggerEnter2D", sos.GetComponent<Collider2D>());
        Assert.True(Sound("sound_sosdangcuu").isPlaying);
        Assert.True(sos.transform.Find("cuu_loading").gameObject.activeSelf);
        Host.RunSeconds(1);
        // After one second the signal is expected to have climbed 8 local units, compared to three
        // decimals.
        Assert.Equal(height + 8f, signal.transform.localPosition.y, 3);
        Host.RunSeconds(5);

        Assert.Equal(1, loading.cuusos_ok);
        Assert.Equal(20, socre_timdiem.score);
        Assert.True(Sound("sound_dongdoikeusaugiaicuu").isPlaying);
        Assert.False(Sound("sound_sosdangcuu").isPlaying);
        Assert.False(sos.GetComponent<Collider2D>().enabled);
        Assert.True(sos.transform.Find("mb_dccuu").gameObject.activeSelf);
        Assert.False(sos.transform.Find("cuu_loading").gameObject.activeSelf);
        // A destroyed object compares equal to null here, so this checks that the signal was
        // destroyed, not merely hidden.
        Assert.True(signal == null);
    }

    /// <summary>
    /// Leaving early must count nothing and clear the progress bar, and two zones held at once must
    /// each count separately.
    /// </summary>
    [Fact]
    public void RescueCountsOnlyFinishedStaysAndEachOverlappingZone()
    {
        script_char ship = RescueScene();
        GameObject first = Sos(-3);
        GameObject second = Sos(3);
        Host.Frame();

        ship.gameObject.SendMessage("OnTriggerEnter2D", first.GetComponent<Collider2D>());
        Host.RunSeconds(2);
        // Exit after 2 seconds: even 6 more seconds must not finish that rescue, so the stay has
        // to be unbroken.
        ship.gameObject.SendMessage("OnTriggerExit2D", first.GetComponent<Collider2D>());
        Host.RunSeconds(6);
        Assert.Equal(0, loading.cuusos_ok);
        Assert.Equal(0, socre_timdiem.score);
        Assert.False(Sound("sound_sosdangcuu").isPlaying);
        // The progress bar's x scale is expected back at 0 once the stay is broken.
        Assert.Equal(0f, first.transform.Find("cuu_loading/loading_liffe").localScale.x);

        ship.gameObject.SendMessage("OnTriggerEnter2D", first.GetComponent<Collider2D>());
        Host.RunSeconds(1.5f);
        ship.gameObject.SendMessage("OnTriggerEnter2D", second.GetComponent<Collider2D>());
        // The first zone has now been held 4.9 seconds and the second 3.4, and exactly one rescue
        // is expected, with the rescue sound still playing for the other.
        Host.RunSeconds(3.4f);
        Assert.Equal(1, loading.cuusos_ok);
        Assert.True(Sound("sound_sosdangcuu").isPlaying);
        Host.RunSeconds(6);
        Assert.Equal(2, loading.cuusos_ok);
        // Two rescues at 20 points each give 40.
        Assert.Equal(40, socre_timdiem.score);
        Assert.False(Sound("sound_sosdangcuu").isPlaying);
    }

    /// <summary>
    /// Pausing must freeze time, scrolling and firing and lock the plane; resuming, by a tap or by
    /// Escape, must undo all of it.
    /// </summary>
    [Fact]
    public void PauseStopsTheLevelAndResumeRestartsItByTapOrBackKey()
    {
        Lay.Scene("main1");
        Map_controll.Map_stop = false;
        Ship();
        PausePanel();
        GameObject tile = Lay.Obj("bg_tile");
        tile.AddComponent<SpriteRenderer>();
        tile.transform.position = new Vector3(0, 50, 0);
        // The tile starts high with speed 5, so movement shows as a falling y.
        Lay.Script<Map_controll>(tile, m => { m.speed = 5; });
        GameObject plane = GameObject.Find("char_main (1)");
        // One second of play lets the ship fire before the pause, so the bullet count has a
        // baseline.
        Host.RunSeconds(1);

        Host.Tap(GameObject.Find("setting_game_main1"));
        int fired = Count("dan(Clone)");
        float y = tile.transform.position.y;
        // Two seconds pass at time scale 0; the unchanged tile y and bullet count show that
        // nothing advanced.
        Host.RunSeconds(2);
        GameObject resume = GameObject.Find("setting_resume");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(resume.GetComponent<Collider2D>().enabled);
        Assert.False(plane.GetComponent<Collider2D>().enabled);
        Assert.False(plane.GetComponent<lb_drag>().enabled);
        Assert.Equal(y, tile.transform.position.y);
        Assert.Equal(fired, Count("dan(Clone)"));

        Host.Tap(resume);
        Host.RunSeconds(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(resume.activeSelf);
        Assert.True(GameObject.Find("setting_game_main1").GetComponent<Collider2D>().enabled);
        Assert.True(GameObject.Find("click_sieubom").GetComponent<Collider2D>().enabled);
        Assert.True(plane.GetComponent<Collider2D>().enabled);
        // After resuming, the tile must have moved down and new dan clones must exist.
        Assert.True(tile.transform.position.y < y);
        Assert.True(Count("dan(Clone)") > fired);

        Host.PressKey(KeyCode.Escape);
        // At 0.8 seconds after Escape the panel's buttons are still not tappable; by 2.0 seconds
        // they are, so the panel only opens for taps after a delay within that range.
        Host.RunSeconds(0.8f);
        GameObject update = GameObject.Find("setting_update");
        Assert.False(update.GetComponent<Collider2D>().enabled);
        Host.RunSeconds(1.2f);
        Assert.True(update.GetComponent<Collider2D>().enabled);
        fired = Count("dan(Clone)");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(resume.activeSelf);
        Assert.False(plane.GetComponent<Collider2D>().enabled);
        // A second Escape while paused is expected to resume the level, like the resume button.
        Host.PressKey(KeyCode.Escape);
        Host.RunSeconds(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(click_main.check_stop);
        Assert.True(plane.GetComponent<Collider2D>().enabled);
        Assert.True(Count("dan(Clone)") > fired);
    }

    /// <summary>
    /// Replay must show the loading screen, request one ad, clear the run counters and reload
    /// main1. Abandon must go to main_map with the menu music.
    /// </summary>
    [Fact]
    public void ReplayReloadsTheLevelThroughTheLoadingScreenAndAbandonGoesToTheMap()
    {
        GameObject screen = LeavingScene();
        GameObject replay = Lay.Button("replay_over");
        replay.GetComponent<click_main>().loading_run = screen;
        // The map level is 2 while lever_game is 4; after replay lever_game is expected to be 2,
        // taken from the map level.
        controll_dk_map.LV_thisMap = 2;
        controll_game.lever_game = 4;
        // The request count is read first, so the check below proves that exactly one request came
        // from the tap.
        int ads = GoogleMobileAdsDemoScript.requests;

        Host.Tap(replay);
        Assert.True(screen.activeSelf);
        Assert.Equal(ads + 1, GoogleMobileAdsDemoScript.requests);
        // LeavingScene set these counters to 3, 9, 20 and 4; replay must reset them all to zero.
        Assert.Equal(new[] { 0, 0, 0, 0 }, RunCounters());
        Assert.False(time_game.stoptime);
        Assert.Equal(2, controll_game.lever_game);
        Host.RunFrames(5);
        Assert.Equal("main1", SceneManager.GetActiveScene().name);
        // The button belonged to the old scene, so the reload must have destroyed it.
        Assert.True(replay == null);

        LeavingScene();
        AudioClip menuTune = new AudioClip();
        // The clip on sound_MainmenuBGM is expected to end up on the music source after the scene
        // change.
        Lay.Sound("sound_controll/sound_MainmenuBGM").clip = menuTune;
        Lay.Sound("sound_controll/nhacnen");
        Host.Tap(Lay.Button("click_abandon"));
        Host.Frame();
        Assert.Equal("main_map", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { 0, 0, 0, 0 }, RunCounters());
        // The test expects the music source under an object found as sound_controll_1 once
        // main_map is active.
        AudioSource music = GameObject.Find("sound_controll_1").transform.Find("nhacnen").GetComponent<AudioSource>();
        Assert.Same(menuTune, music.clip);
        Assert.True(music.isPlaying);
    }

    /// <summary>
    /// Next game must raise the level by one in both statics and in the save file. After stage 5 it
    /// must run the ending, whose button leads to select_dokho.
    /// </summary>
    [Fact]
    public void NextGameRaisesTheLevelAndAfterStageFiveRunsTheEnding()
    {
        GameObject screen = LeavingScene();
        GameObject next = Lay.Button("ok_win/click_next_game");
        next.GetComponent<click_main>().loading_run = screen;
        controll_dk_map.LV_thisMap = controll_game.lever_game = 2;

        Host.Tap(next);
        Assert.Equal(3, controll_game.lever_game);
        Assert.Equal(3, controll_dk_map.LV_thisMap);
        // Saved reads save_MBBG.txt, so the new level must be written to disk at the tap, not
        // later.
        Assert.Equal(3, Saved().level);
        Assert.Equal(new[] { 0, 0, 0, 0 }, RunCounters());
        Host.RunFrames(5);
        Assert.Equal("main1", SceneManager.GetActiveScene().name);
        Assert.True(next == null);

        LeavingScene();
        // At stage 5 the tap must start the ending sequence instead of loading the next stage.
        controll_dk_map.LV_thisMap = controll_game.lever_game = 5;
        Lay.Button("setting_game_main1");
        Lay.Obj("click_sieubom").AddComponent<Collider2D>();
        Lay.Sound("sound_small text showup");
        Lay.Script<script_game_over>(Lay.Hidden("game_over_main/game_over"));
        Lay.Obj("setting_controll_map5/bg_den_m5/duongngang").SetActive(false);
        Lay.Hidden("setting_controll_map5/bg_den_m5");
        GameObject goodGame = Lay.Button("setting_controll_map5/click_goodgame");
        // The ending's button starts hidden and disabled, so the asserts below prove that the
        // sequence turned it on.
        goodGame.GetComponent<Collider2D>().enabled = false;
        goodGame.SetActive(false);
        Lay.Script<controll_setting_map5>("setting_controll_map5").enabled = false;
        foreach (string text in new[] { "Text", "Text2", "Text3" }) Lay.Hidden("Canvas_abc/" + text);

        Host.Tap(Lay.Button("ok_win/click_next_game"));
        // Five seconds is the time allowed for the ending to disable the plane, show its text and
        // enable the button.
        Host.RunSeconds(5);
        Assert.False(GameObject.Find("char_main (1)").GetComponent<Collider2D>().enabled);
        Assert.True(GameObject.Find("Text3") != null);
        Assert.True(GameObject.Find("duongngang") != null);
        Assert.True(goodGame.GetComponent<Collider2D>().enabled);
        Host.Tap(goodGame);
        Host.Frame();
        Assert.Equal("select_dokho", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// A replay started from the pause panel during a boss fight, with stoptime set, must restore
    /// time and clear the rescue count, and the new level's clock must run.
    /// </summary>
    [Fact]
    public void SettingReplayDuringABossFightStartsTheNewLevelsClock()
    {
        Lay.Scene("main1");
        Ship();
        PausePanel();
        GameObject screen = LoadingScreen();
        // The replay button sits hidden under setting_click_all, so it is reached through
        // Transform.Find on the panel, not by a global name search.
        GameObject.Find("setting_controll").transform.Find("setting_click_all/setting_replay").GetComponent<click_main>().loading_run = screen;
        controll_game.lever_game = 1;
        // stoptime set and cuusos_ok at 2 stand for a boss fight in progress; both must not
        // survive the reload.
        time_game.stoptime = true;
        loading.cuusos_ok = 2;
        Host.Frame();

        Host.Tap(GameObject.Find("setting_game_main1"));
        Host.RunSeconds(2);
        Host.Tap(GameObject.Find("setting_replay"));
        Host.RunFrames(5);
        Assert.Equal("main1", SceneManager.GetActiveScene().name);
        Assert.True(screen == null);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, loading.cuusos_ok);

        // The clock script is added after the reload; 2.1 seconds later it is expected to have
        // ticked two whole seconds, giving time_time_sinh 2 and time_life 148.
        Lay.Script<time_game>("time_life");
        Host.RunSeconds(2.1f);
        Assert.Equal(2, time_game.time_time_sinh);
        Assert.Equal(148, time_game.time_life);
    }

    /// <summary>
    /// The shop opened from the pause panel or from the results panel must apply and save the
    /// bought upgrade. Closing it must return to the panel it came from.
    /// </summary>
    [Fact]
    public void UpgradesBoughtInsideALevelGoOnTheShipAndAreSaved()
    {
        Lay.Scene("main1");
        Ship();
        PausePanel();
        GameControll(1);
        // The gun part starts hidden; it must be shown once the upgrade is applied.
        Lay.Hidden("char_main/phukien_main/pk_danchinh");
        Lay.Sound("sound_controll/sound_MainmenuBGM");
        GameObject[] points = Nums(Lay.Hidden("NANGCAP_MAIN1/score_main222"), 7);
        Lay.Script<score_mainNang>("NANGCAP_MAIN1/score_main222", s =>
        {
            s.listSprite = Digits;
            s.num1 = points[0]; s.num2 = points[1]; s.num3 = points[2]; s.num4 = points[3];
            s.num5 = points[4]; s.num6 = points[5]; s.num7 = points[6];
        });
        Host.Frame();
        Host.Tap(GameObject.Find("setting_game_main1"));
        Host.RunSeconds(2);

        // Opening the shop must switch to menu music and lock the pause button.
        Host.Tap(GameObject.Find("setting_update"));
        Assert.True(GameObject.Find("bg_nc") != null);
        Assert.True(Sound("sound_MainmenuBGM").isPlaying);
        Assert.False(Sound("nhacnen").isPlaying);
        Assert.False(GameObject.Find("setting_game_main1").GetComponent<Collider2D>().enabled);
        // The upgrade level is set directly, in place of a purchase, before the shop is closed.
        script_char.bien_nangcap_danchinh = 1;
        Host.Tap(GameObject.Find("click_nangcap_main_tst"));
        Host.Frame();

        Assert.True(GameObject.Find("bg_nc") == null);
        Assert.True(GameObject.Find("pk_danchinh") != null);
        Assert.Equal(1, Saved().nangcap_DameDan);
        // Level 1 of this upgrade switches the main gun to dan2, so dan2 clones prove that the
        // change reached the ship.
        Assert.True(Count("dan2(Clone)") > 0);
        Assert.False(click_main.check_stop);
        Assert.True(GameObject.Find("setting_game_main1").GetComponent<Collider2D>().enabled);
        Assert.True(Sound("nhacnen").isPlaying);
        Assert.False(Sound("sound_MainmenuBGM").isPlaying);

        GameObject results = GameObject.Find("game_over_main").transform.Find("game_over").gameObject;
        GameObject fromResults = Lay.Button("game_over_main/game_over/update_over");
        results.SetActive(true);
        // Opening the shop from the results panel is expected to shrink the panel to zero scale,
        // not hide it.
        Host.Tap(fromResults);
        Assert.Equal(Vector3.zero, results.transform.localScale);
        Assert.True(GameObject.Find("bg_nc") != null);
        Host.Tap(GameObject.Find("click_nangcap_main_tst"));
        // Closing the shop restores the results panel's scale, and the pause button stays locked
        // because the results panel is still up.
        Assert.Equal(new Vector3(1, 1, 1), results.transform.localScale);
        Assert.False(GameObject.Find("setting_game_main1").GetComponent<Collider2D>().enabled);
    }

    /// <summary>
    /// The results panel must reveal its lines one after another and offer the next stage on a win
    /// and abandon and replay on a loss.
    /// </summary>
    [Fact]
    public void ResultsRevealTheRunInTurnAndOfferTheNextStageOnlyOnAWin()
    {
        // The expected 75 and 62 on the panel match 3 of 4 and 5 of 8 as whole percents.
        socre_timdiem.score = 1234;
        script_char.an_tien = 3;
        code_roi_free.soluong_tien_roi = 4;
        controll_game.maybay_sinh = 8;
        controll_game.maybay_die = 5;
        loading.cuusos_ok = 3;
        time_game.solan_sinhsos = 4;
        controll_game.lever_game = 1;
        // These flags are reset because they carry over between tests.
        score_AnCoins.check_tb_ancoin = score_destroyed.check_tb_destroyed = score_SOSRescued.check_tb_cuuSos = false;
        GameObject over = GameOver(true);
        Host.RunSeconds(1);
        // One second in, the dark backdrop's alpha is expected to be about 0.5.
        Assert.Equal(0.5, over.transform.Find("bg_den").GetComponent<SpriteRenderer>().color.a, 1);
        Host.RunSeconds(2.3f);
        Assert.True(GameObject.Find("SCORE") != null);
        // At 3.3 seconds SCORE is showing but the coins line is not yet, which proves the lines
        // are revealed in turn.
        Assert.True(GameObject.Find("score_main_coins") == null);
        Host.RunSeconds(6);

        // Panel reads num2..num3 of a three-slot line, so 75 shows in the low two slots.
        Assert.Equal(new[] { Digits[7], Digits[5] }, Panel(over, "score_main_coins", 2, 3));
        Assert.Equal(new[] { Digits[6], Digits[2] }, Panel(over, "score_main_destroyed", 2, 3));
        Assert.Equal(new[] { Digits[3] }, Panel(over, "score_main_rescued", 2, 2));
        Assert.Equal(new[] { Digits[1], Digits[0] }, Panel(over, "score_hien_sos", 1, 2));
        Assert.Equal("1234", over.transform.Find("score_main_1").GetComponent<Text>().text);
        Assert.True(GameObject.Find("click_next_game").GetComponent<Collider2D>().enabled);
        Assert.True(GameObject.Find("click_abandon") == null);
        Assert.True(Sound("sound_stage complete").isPlaying);

        // A second GameOver starts a new scene with win false and checks the loss buttons after 12
        // seconds.
        GameOver(false);
        Host.RunSeconds(12);
        Assert.True(GameObject.Find("click_next_game") == null);
        Assert.True(GameObject.Find("click_abandon").GetComponent<Collider2D>().enabled);
        Assert.True(GameObject.Find("replay_over").GetComponent<Collider2D>().enabled);
        Assert.True(Sound("sound_stage failed").isPlaying);
    }

    /// <summary>
    /// Stars at stage 5 are judged against the coins actually dropped: 14 of 20 earns only the
    /// first star, and all 20 earn the second as well.
    /// </summary>
    [Fact]
    public void StageFiveCoinStarsCountEachDroppedCoinOnce()
    {
        Lay.Scene("main1");
        SaveLoad.savedValue = new savedClass();
        controll_dk_map.LV_thisMap = 5;
        controll_game.the_loai = 0;
        controll_game game = GameControll(5);
        Host.Frame();

        // The test expects exactly 20 coin clones from this call.
        game.xuathien_tien(Vector3.zero, 20, 8, 7);
        Assert.Equal(20, Count("tien(Clone)"));
        script_char.an_tien = 14;
        // The save is called directly instead of through a boss's death, so the coin count set
        // just before is the only input that changes.
        GameObject.Find("save_game_controll").GetComponent<controll_loading_game>().save_game_boss_die();
        Assert.Equal(new[] { 1, 0 }, SavedStars().Take(2));
        script_char.an_tien = 20;
        GameObject.Find("save_game_controll").GetComponent<controll_loading_game>().save_game_boss_die();
        Assert.Equal(new[] { 1, 1 }, SavedStars().Take(2));
    }

    // ---- scene parts ----

    static GameObject[] Nums(GameObject parent, int count)
    {
        // Children are made in order num1..numN, so index 0 is num1, and each gets a
        // SpriteRenderer for the display to set.
        return Enumerable.Range(1, count).Select(i =>
        {
            GameObject digit = Lay.Under(parent, "num" + i);
            digit.AddComponent<SpriteRenderer>();
            return digit;
        }).ToArray();
    }

    static Sprite Shown(GameObject digit) { return digit.GetComponent<SpriteRenderer>().sprite; }

    static socre_timdiem Score()
    {
        GameObject[] n = Nums(Lay.Obj("score_main"), 7);
        return Lay.Script<socre_timdiem>("score_main", s =>
        {
            s.listSprite = Digits;
            s.num1 = n[0]; s.num2 = n[1]; s.num3 = n[2]; s.num4 = n[3]; s.num5 = n[4]; s.num6 = n[5]; s.num7 = n[6];
        });
    }

    /// <summary>
    /// Finds by object name, so each sound name must be unique in the scene.
    /// </summary>
    static AudioSource Sound(string name) { return GameObject.Find(name).GetComponent<AudioSource>(); }

    /// <summary>
    /// Counts objects in the world that are still live with this exact name, such as the clones a
    /// script spawns.
    /// </summary>
    static int Count(string name) { return World.objects.Count(o => o.name == name && o.live); }

    static savedClass Saved()
    {
        // DataPath is fresh per Lay.Scene call, so this file can only have been written by the
        // current test.
        return JsonUtility.FromJson<savedClass>(File.ReadAllText(Path.Combine(Host.DataPath, "save_MBBG.txt")));
    }

    static int[] SavedStars()
    {
        // Returns the dk array of the first saved level item; the stage-5 test reads its first two
        // entries as stars.
        return JsonUtility.FromJson<levelListClass>(File.ReadAllText(Path.Combine(Host.DataPath, "save_level.txt"))).items[0].dk;
    }

    static int[] RunCounters()
    {
        // The order is cuusos_ok, an_tien, maybay_sinh, solan_sinhsos; tests compare against all
        // zeros after leaving a level.
        return new[] { loading.cuusos_ok, script_char.an_tien, controll_game.maybay_sinh, time_game.solan_sinhsos };
    }

    /// <summary>The player's plane: its collider and drag, which pause and results switch off.</summary>
    static GameObject Plane()
    {
        // Tests look the plane up by the name "char_main (1)", so this name must stay unique.
        GameObject plane = Lay.Obj("aaaa/char_main (1)");
        plane.AddComponent<Collider2D>();
        plane.AddComponent<lb_drag>();
        return plane;
    }

    /// <summary>The ship with no upgrades bought: only the main gun fires, dan at level 0, dan2 at 1.</summary>
    static script_char Ship()
    {
        // Clears the upgrade levels and pause flags left by earlier tests, so the ship starts
        // without upgrades and unpaused.
        SaveLoad.savedValue = new savedClass();
        script_char.bien_nangcap_danchinh = script_char.bien_nangcap_dancanh = script_char.bien_nangcap_laze = 0;
        script_char.bien_nangcap_tenlua = script_char.bien_nangcap_bankinh = script_char.bien_nangcap_HP = 0;
        script_char.khoadan_main1 = btnSound.sound_pau = btnSound.musicPause = click_main.check_stop = false;
        GameObject plane = Plane();
        Lay.Sound("sound_quanta sung nho");
        Lay.Obj("HP_run/HP_loading").AddComponent<LineRenderer>();
        Lay.Obj("HP_run/Giap_loading").AddComponent<LineRenderer>();
        // Four particle systems under vongtrongiap are passed to the script as obs.
        GameObject[] glow = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject part = Lay.Under(plane, "vongtrongiap/glow" + i);
            part.AddComponent<ParticleSystem>();
            return part;
        }).ToArray();
        // The order matters: dan is index 0 and dan2 index 1, matching the gun upgrade level.
        GameObject[] bullets = new[] { "dan", "dan2" }.Select(name =>
        {
            GameObject bullet = Lay.Prefab(name);
            bullet.AddComponent<Rigidbody2D>();
            bullet.AddComponent<script_dan>();
            return bullet;
        }).ToArray();
        // Inspector fields are set before Awake, so script_char sees its bullets and glow on its
        // first frame.
        return Lay.Script<script_char>("aaaa/char_main (1)/char_main/control", s => { s.dan = bullets; s.obs = glow; });
    }

    /// <summary>The pause panel (setting_controll) with its buttons hidden, and what it switches.</summary>
    static void PausePanel()
    {
        Lay.Sound("sound_click_button");
        Lay.Button("setting_game_main1");
        Lay.Obj("click_sieubom").AddComponent<Collider2D>();
        Lay.Script<back_mobile>("click_mobile");
        Lay.Hidden("NANGCAP_MAIN1/bg_nc");
        Lay.Hidden("game_over_main/game_over");
        Lay.Button("menu_main/click_nangcap_main_tst").SetActive(false);
        Lay.Button("menu_main/setting_game_main1NC").SetActive(false);
        Lay.Script<controll_setting_game>("setting_controll");
        // duongngang is made before bg_den is hidden.
        Lay.Obj("setting_controll/bg_den/duongngang");
        Lay.Hidden("setting_controll/bg_den");
        Lay.Hidden("setting_controll/setting_sound_options");
        Lay.Hidden("setting_controll/anm_saochay");
        // These icon paths create click_sound_main1 and click_music_main1 first, and Lay.Button in
        // the loop then adds its collider and click_main to those same objects.
        Lay.Obj("setting_controll/setting_click_all/click_sound_main1/setting_sound_sound");
        Lay.Obj("setting_controll/setting_click_all/click_music_main1/setting_sound_music");
        foreach (string name in new[] { "click_sound_main1", "click_music_main1", "setting_replay", "setting_select",
            "setting_sound", "setting_music", "setting_update", "setting_more", "setting_resume" })
        {
            // Each button starts hidden and untappable; the pause tests expect the panel to enable
            // them after its opening delay.
            GameObject button = Lay.Button("setting_controll/setting_click_all/" + name);
            button.GetComponent<Collider2D>().enabled = false;
            button.SetActive(false);
        }
    }

    /// <summary>The loading screen the restart buttons show while main1 loads again.</summary>
    static GameObject LoadingScreen()
    {
        GameObject screen = Lay.Obj("loading_run");
        GameObject counter = Lay.Under(screen, "time_l");
        GameObject[] n = Nums(counter, 3);
        Lay.Script<time_loading_run>(counter, t => { t.newSprite = Digits; t.num1 = n[0]; t.num2 = n[1]; t.num3 = n[2]; });
        Lay.Script<loading_run_scennes>(screen, l => { l.loadSlider = Lay.Under(screen, "slider"); l.icon = Lay.Under(screen, "icon"); l.time_l = counter; });
        // Hidden at first, so a restart tap is what shows it.
        screen.SetActive(false);
        return screen;
    }

    /// <summary>Main1 at the end of a played run, with the saver the leaving buttons call.</summary>
    static GameObject LeavingScene()
    {
        Lay.Scene("main1");
        SaveLoad.savedValue = new savedClass();
        SaveLoad.savedLevel = new List<levelClass>();
        controll_game.levClass = null;
        // Nonzero counters and set flags, so the leaving tests can prove that both buttons reset
        // them.
        loading.cuusos_ok = 3;
        script_char.an_tien = 9;
        controll_game.maybay_sinh = 20;
        time_game.solan_sinhsos = 4;
        time_game.stoptime = click_main.check_stop = true;
        Lay.Script<controll_loading_game>("save_game_controll");
        Lay.Sound("sound_click_button");
        Plane();
        return LoadingScreen();
    }

    /// <summary>game_controll for a stage: the saver, the stage's tiles, music, a cloud and a coin.</summary>
    static controll_game GameControll(int level)
    {
        controll_game.lever_game = level;
        controll_game.levClass = null;
        SaveLoad.savedLevel = new List<levelClass>();
        // Clears the static upgrade flags left by earlier tests.
        Array.Clear(controll_game.da_nangcap, 0, controll_game.da_nangcap.Length);
        loading.cuusos_ok = time_game.solan_sinhsos = 0;
        script_char.HP_char_save = false;
        Lay.Script<controll_loading_game>("save_game_controll");
        Lay.Sound("sound_controll/nhacnen");
        Lay.Sound("sound_controll/nhacnen_" + level);
        GameObject tile = Lay.Prefab("bg");
        // One tile prefab is reused for all three slots, since only its presence matters here.
        GameObject[] tiles = { tile, tile, tile };
        GameObject cloud = Lay.Prefab("may");
        GameObject coin = Lay.Prefab("tien");
        return Lay.Script<controll_game>("game_controll", g =>
        {
            g.listSprite_bgtren = g.listSprite_bggiua = g.listSprite_bgduoi = tiles;
            g.May = new[] { cloud };
            g.phanthuong = new[] { coin };
        });
    }

    /// <summary>An SOS signal (box_sos) with its rescue timer, as controll_game.sos spawns it.</summary>
    static GameObject Sos(float x)
    {
        // Named and tagged like a spawned SOS zone.
        GameObject sos = new GameObject("main_sos(Clone)");
        sos.tag = "box_sos";
        sos.transform.position = new Vector3(x, 5, 0);
        sos.AddComponent<Collider2D>();
        Lay.Under(sos, "heart_sos");
        Lay.Under(sos, "mb_dccuu").SetActive(false);
        foreach (string face in new[] { "BIEUCAM", "BIEUCAM1", "BIEUCAM2" }) Lay.Under(sos, "mb_dccuuIM/BIEUCAM_MAIN/" + face);
        GameObject timer = Lay.Under(sos, "cuu_loading/time_loading");
        Lay.Under(sos, "cuu_loading/loading_liffe");
        timer.AddComponent<LineRenderer>();
        GameObject[] n = Nums(timer, 3);
        Lay.Script<loading>(timer, l => { l.newSprite = Digits; l.num1 = n[0]; l.num2 = n[1]; l.num3 = n[2]; });
        // The timer's parent, cuu_loading, starts hidden; entering the zone is expected to show
        // it.
        timer.transform.parent.gameObject.SetActive(false);
        return sos;
    }

    static script_char RescueScene()
    {
        Lay.Scene("main1");
        // Clears the rescue sound counter and the score carried over from other tests, since the
        // rescue checks expect exact values.
        script_char.check_soundSOS_SL = 0;
        loading.cuusos_ok = 0;
        socre_timdiem.score = 0;
        script_char ship = Ship();
        Score();
        Lay.Hidden("cuu_mb/cuu_ok");
        Lay.Hidden("cuu_mb/cuu_loading1");
        foreach (string name in new[] { "sound_sosbatdau", "sound_sosdangcuu", "sound_sosok", "sound_dongdoikeusaugiaicuu",
            "dialogue_sau khi giai cuu dong doi", "sound_vao cuu dong doi" }) Lay.Sound(name);
        return ship;
    }

    /// <summary>The results panel (game_over) opened as a boss's death or the ship's death opens it.</summary>
    static GameObject GameOver(bool win)
    {
        Lay.Scene("main1");
        btnSound.sound_pau = false;
        Plane();
        Lay.Button("setting_game_main1");
        Lay.Obj("click_sieubom").AddComponent<Collider2D>();
        foreach (string name in new[] { "sound_small text showup", "sound_stage failed", "sound_stage complete", "nhacnen" }) Lay.Sound(name);
        GameObject over = Lay.Obj("game_over_main/game_over");
        Lay.Under(over, "bg_den").AddComponent<SpriteRenderer>();
        // Every part of the panel starts hidden, so the reveal test can see each part appear.
        foreach (string part in new[] { "bg_den/texxt_den1", "bg_den/donvi_phantram", "bg_den/donvi_cuu", "bg_den/donvi_del",
            "bg_den/vach_ngang", "Canvas_game/SCORE", "Canvas_game/COINS", "Canvas_game/RESCUED", "Canvas_game/DESTROYED",
            "Canvas_game/FINALSCORE", "thanhduoi_main/thanhduoi_1", "thanhduoi_main/thanhduoi_2", "thanhduoi_main/thanhduoi_3",
            "score_main_2", "ok_over/Canvas_NOTCOMPLETED", "ok_win/Canvas_COMPLETED" }) Lay.Under(over, part).SetActive(false);
        foreach (string button in new[] { "update_over", "replay_over", "replay_win", "ok_over/click_abandon", "ok_win/click_next_game" })
        {
            GameObject go = Lay.Under(over, button);
            // Buttons start disabled and hidden; the result is expected to enable the matching
            // set.
            go.AddComponent<Collider2D>().enabled = false;
            go.AddComponent<click_main>();
            go.SetActive(false);
        }
        foreach (string star in new[] { "ok_over/hsadgash_823", "ok_win/hsadgash_82" })
        {
            GameObject go = Lay.Under(over, star);
            go.AddComponent<Animator>();
            go.AddComponent<SpriteRenderer>();
            go.SetActive(false);
        }
        GameObject[] coins = Nums(Lay.Hidden("game_over_main/game_over/score_main_coins"), 3);
        Lay.Script<score_AnCoins>(coins[0].transform.parent.gameObject, s => { s.listSprite = Digits; s.num1 = coins[0]; s.num2 = coins[1]; s.num3 = coins[2]; });
        GameObject[] killed = Nums(Lay.Hidden("game_over_main/game_over/score_main_destroyed"), 3);
        Lay.Script<score_destroyed>(killed[0].transform.parent.gameObject, s => { s.listSprite = Digits; s.num1 = killed[0]; s.num2 = killed[1]; s.num3 = killed[2]; });
        GameObject[] saved = Nums(Lay.Hidden("game_over_main/game_over/score_main_rescued"), 2);
        Lay.Script<score_SOSRescued>(saved[0].transform.parent.gameObject, s => { s.listSprite = Digits; s.num1 = saved[0]; s.num2 = saved[1]; });
        GameObject[] signals = Nums(Lay.Hidden("game_over_main/game_over/score_hien_sos"), 2);
        Lay.Script<score_sos_co>(signals[0].transform.parent.gameObject, s => { s.listSprite = Digits; s.num1 = signals[0]; s.num2 = signals[1]; });
        GameObject total = Lay.Hidden("game_over_main/game_over/score_main_1");
        total.AddComponent<Text>();
        Lay.Script<uiNumRun>(total);
        // over is hidden before the script is added and shown after, so script_game_over starts on
        // that final SetActive(true) with win already set.
        over.SetActive(false);
        Lay.Script<script_game_over>(over, s => { s.win = win; });
        over.SetActive(true);
        return over;
    }

    /// <summary>The sprites of digits first..last (num1 is the hundreds or tens) under a results line.</summary>
    static Sprite[] Panel(GameObject over, string line, int first, int last)
    {
        // Takes last - first + 1 slots from first: first 2 and last 3 give num2 and num3.
        return Enumerable.Range(first, last - first + 1).Select(i => Shown(over.transform.Find(line + "/num" + i).gameObject)).ToArray();
    }
}
