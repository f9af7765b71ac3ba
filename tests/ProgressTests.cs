/*
 * Checks progress: which difficulties and stages unlock from saved records, the stage objectives
 * panel, upgrade prices, levels and warnings, the seven-digit point displays, and saving. Saving
 * covers star grading and records that a fresh load reads back. The sprite arrays are built once
 * and act as identity markers, so asserts compare references, and Shown turns a display back into
 * digits by each sprite's index in Numbers. Map, Shop and Difficulties lay out a whole scene and
 * run its first frame. Upgrades writes the eight static upgrade levels in a fixed order that Shop
 * and the save fact share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
    /// <summary>
    /// Numbers[i] stands for digit i, and Shown depends on this order.
    /// </summary>
    static readonly Sprite[] Numbers = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
    /// <summary>
    /// Every stage gets the same art array, and the asserts expect stages 1, 2 and 3 to take
    /// Art[3], Art[2] and Art[1].
    /// </summary>
    static readonly Sprite[] Art = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
    /// <summary>
    /// Done and NotDone hold one icon per objective, chosen by the matching entry of the record's
    /// dk.
    /// </summary>
    static readonly Sprite[] Done = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
    static readonly Sprite[] NotDone = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
    /// <summary>
    /// Bars and Buttons are parallel: Bars[i] is the level bar of Buttons[i], and Shop builds them
    /// pair by pair.
    /// </summary>
    static readonly string[] Bars = { "HP", "Dan", "dancanh", "khien", "laze", "suchut", "tenlua", "sieubom" };
    static readonly string[] Buttons = { "click_nangcap_HP_char", "click_nangcap_dan", "click_nangcap_dancanh",
        "click_nangcap_khien_nangluong", "click_nangcap_laze", "click_nangcap_suchut_item", "click_nangcap_tenlua",
        "click_nangcap_sieu_bom" };
    /// <summary>
    /// The object name of the warning sound played when the points cannot buy anything.
    /// </summary>
    const string NoPoints = "dialogue_tb khong du tien de Upgrade bat cu thu gi";

    [Fact]
    public void DifficultyButtonsUnlockFromTheSavedStages()
    {
        // No records unlock only the first difficulty, and an easy stage-5 record unlocks the
        // second. A second-difficulty stage-5 record unlocks the third, and further
        // third-difficulty records change nothing.
        Assert.Equal(new[] { true, false, false }, Difficulties());
        Assert.Equal(new[] { true, true, false }, Difficulties(new levelClass { level_map = 5, type = 0 }));
        Assert.Equal(new[] { true, true, true }, Difficulties(
            new levelClass { level_map = 5, type = 0 }, new levelClass { level_map = 5, type = 1 }));
        Assert.Equal(new[] { true, true, true }, Difficulties(new levelClass { level_map = 5, type = 0 },
            new levelClass { level_map = 5, type = 1 }, new levelClass { level_map = 5, type = 2 },
            new levelClass { level_map = 3, type = 2 }));
    }

    [Fact]
    public void StageSelectUnlocksTheSavedStagesWithTheirArtAndMarks()
    {
        Map();

        // Stages 1 to 3 unlock and stage 4 stays locked with no art, while stage 3 gets its moi
        // mark.
        Assert.Equal(new[] { true, true, true, false }, Stages().Select(s => s.GetComponent<Collider2D>().enabled));
        Assert.Equal(new[] { Art[3], Art[2], Art[1], null }, Stages().Select(s => s.GetComponent<SpriteRenderer>().sprite));
        Assert.True(Stages()[2].transform.Find("moi").gameObject.activeSelf);
        // The marks follow dk on the first difficulty: stage 1's 1,1,1,1 gives 1234 and stage 2's
        // 1,0,1,0 gives 13. Stage 3 shows none because its only record is on the second
        // difficulty.
        Assert.Equal(new[] { "1234", "13", "", "" }, Stages().Select(s => string.Concat(Enumerable.Range(1, 4)
            .Where(i => s.transform.Find("hoanthanh/" + i + "/ok").gameObject.activeSelf))));

        // Calling lan2_new again must keep the same unlocked stages.
        GameObject.Find("controll_map").GetComponent<controll_selecl_map>().lan2_new();
        Assert.Equal(new[] { true, true, true, false }, Stages().Select(s => s.GetComponent<Collider2D>().enabled));
        // Tapping stage 3 and then stage 2 must leave stage 3 clickable.
        Host.Tap(Stages()[2]);
        Host.Tap(Stages()[1]);
        Assert.True(Stages()[2].GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void TappingAStageSlidesInItsObjectivesOneByOne()
    {
        Map();
        Transform panel = GameObject.Find("Canvas_hien_dk_main").transform.Find("Canvas_hien_dk2");
        AudioSource dialogue = GameObject.Find("dialogue_stage_2").GetComponent<AudioSource>();

        // Tapping stage 2 shows the dark background at once.
        Host.Tap(Stages()[1]);
        Assert.True(GameObject.Find("bg_den_main").transform.Find("bg_den").gameObject.activeSelf);
        Host.RunSeconds(3.1f);

        // By 3.1 s bg_den_main has slid from y 10 to the origin, stage 2 is stored as both
        // lever_game and LV_thisMap, and the panel is at scale 0.1967213 with only the first
        // objective shown.
        Assert.Equal(Vector3.zero, GameObject.Find("bg_den_main").transform.position);
        Assert.Equal(2, controll_game.lever_game);
        Assert.Equal(2, controll_dk_map.LV_thisMap);
        Assert.Equal(new Vector3(0.1967213f, 0.1967213f, 0.1967213f), panel.localScale);
        Assert.Equal(new[] { true, false, false, false }, Objectives(panel).Select(o => o.gameObject.activeSelf));
        Host.RunSeconds(1.5f);
        // By 4.6 s the icons follow stage 2's dk of 1,0,1,0: Done, NotDone, Done, NotDone.
        Assert.Equal(new[] { Done[0], NotDone[1], Done[2], NotDone[3] },
            Objectives(panel).Select(o => o.Find("icon").GetComponent<SpriteRenderer>().sprite));
        // The stage's dialogue is silent at 4.6 s and playing by 5.6 s.
        Assert.False(dialogue.isPlaying);
        Host.RunSeconds(1);
        Assert.True(dialogue.isPlaying);
    }

    [Fact]
    public void BuyingAnUpgradeSpendsItsPriceAndShowsTheNextOne()
    {
        Shop(1000, 0, 0, 0, 0, 0, 0, 0, 0);
        GameObject hp = GameObject.Find("click_nangcap_HP_char");
        // At HP level 0 the price label reads 400.
        Assert.Equal("400", Shown(Label(hp)));

        // Buying with 1000 points leaves 600. HP goes to 50 with two segments lit, the score
        // display pads to 0000600, and the next price is 650.
        Host.Tap(hp);
        Host.RunFrames(80);

        Assert.Equal(600, socre_timdiem.score);
        Assert.Equal(50, script_char.bien_nangcap_HP);
        Assert.Equal(2, Lit("HP"));
        Assert.Equal("0000600", Shown(GameObject.Find("score_main222")));
        Assert.Equal("650", Shown(Label(hp)));
        Assert.True(GameObject.Find("sound_click_button").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EveryUpgradeIsPricedFromItsSavedLevelAfterAPurchase()
    {
        // After one purchase of each upgrade, dk_update holds the next price, and the labels show
        // the same numbers.
        Shop(10000, 50, 1, 1, 4, 1, 1, 1, 10);
        foreach (string button in Buttons) Host.Tap(GameObject.Find(button));
        Host.RunFrames(80);
        int[] next = { 900, 1300, 1000, 1100, 1200, 600, 1700, 2500 };
        Assert.Equal(next, Buttons.Select(b => GameObject.Find(b).GetComponent<click_nangcap>().dk_update));
        Assert.Equal(next.Select(p => p.ToString()), Buttons.Select(b => Shown(Label(GameObject.Find(b)))));

        // Rebuilding the shop from the new static levels must show the same prices, so each price
        // depends only on the saved level.
        Shop(10000, script_char.bien_nangcap_HP, script_char.bien_nangcap_danchinh, script_char.bien_nangcap_dancanh,
            script_char.bien_nangcap_khien, script_char.bien_nangcap_laze, script_char.bien_nangcap_bankinh,
            script_char.bien_nangcap_tenlua, script_char.bien_nangcap_sieubom);
        Assert.Equal(next.Select(p => p.ToString()), Buttons.Select(b => Shown(Label(GameObject.Find(b)))));
    }

    [Fact]
    public void AnUpgradeNeedsThePointsAndLocksAtItsLastLevel()
    {
        Shop(1500, 200, 4, 5, 0, 0, 0, 0, 0);
        GameObject hp = GameObject.Find("click_nangcap_HP_char");
        GameObject dan = GameObject.Find("click_nangcap_dan");
        GameObject dancanh = GameObject.Find("click_nangcap_dancanh");

        // The main gun at level 4 costs 2000, so 1500 points buy nothing: score, level and label
        // stay, and the button stays clickable.
        Host.Tap(dan);
        Host.RunSeconds(1.1f);
        Assert.Equal(1500, socre_timdiem.score);
        Assert.Equal(4, script_char.bien_nangcap_danchinh);
        Assert.Equal("2000", Shown(Label(dan)));
        Assert.True(dan.GetComponent<Collider2D>().enabled);

        // HP at 200 moves to 250, which is its last level, so the button locks and only the single
        // max dialogue plays.
        Host.Tap(hp);
        Host.RunSeconds(1.1f);
        Assert.Equal(250, script_char.bien_nangcap_HP);
        Assert.False(hp.GetComponent<Collider2D>().enabled);
        Assert.True(GameObject.Find("dialogue_nangcap_max1").GetComponent<AudioSource>().isPlaying);
        Assert.False(GameObject.Find("dialogue_nangcap_maxall").GetComponent<AudioSource>().isPlaying);

        // With tong_solan preset to 40, locking the side guns must play the all-maxed dialogue,
        // which the HP lock did not with the counter reset by Shop.
        click_nangcap.tong_solan = 40;
        Host.Tap(dancanh);
        Host.RunSeconds(1.1f);
        Assert.False(dancanh.GetComponent<Collider2D>().enabled);
        Assert.True(GameObject.Find("dialogue_nangcap_maxall").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void UpgradeScreenLightsTheSavedLevelsAndWarnsWithoutPoints()
    {
        Shop(599, 100, 0, 5, 8, 1, 3, 4, 20);
        // In each pair, lit segments plus solan make 7. For example, HP at 100 lights 3 and keeps
        // 4, and dancanh at 5 lights 6 and keeps 1.
        Assert.Equal(new[] { 3, 1, 6, 3, 2, 4, 5, 3 }, Bars.Select(Lit));
        Assert.Equal(new[] { 4, 6, 1, 4, 5, 3, 2, 4 },
            Buttons.Select(b => GameObject.Find(b).GetComponent<click_nangcap>().solan));
        AudioSource warning = GameObject.Find(NoPoints).GetComponent<AudioSource>();
        // With 599 points the warning is silent at 2.9 s and playing by 3.0 s. With 600 points it
        // stays silent past 3.1 s.
        Host.RunSeconds(2.9f);
        Assert.False(warning.isPlaying);
        Host.RunSeconds(0.1f);
        Assert.True(warning.isPlaying);

        Shop(600, 100, 0, 5, 8, 1, 3, 4, 20);
        Host.RunSeconds(3.1f);
        Assert.False(GameObject.Find(NoPoints).GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MapAndShopScreensDrawTheSavedPointsAndTheCoinTotal()
    {
        Lay.Scene("main_map");
        SaveLoad.savedValue = new savedClass { score_game = 4321 };
        GameObject map = Lay.Script<score_mainMap>("score_main_map", Digits).gameObject;
        Host.Frame();
        // The map display shows score_game zero-padded to seven digits, so 4321 reads 0004321.
        Assert.Equal("0004321", Shown(map));

        Lay.Scene("main_nangcap");
        SaveLoad.savedValue = new savedClass { score_game = 56 };
        GameObject shop = Lay.Script<score_mainNang>("score_main222", Digits).gameObject;
        Host.Frame();
        Assert.Equal("0000056", Shown(shop));

        Lay.Scene("main1");
        // The coin display must reach 100 plus 130, or 230, but not on the first frame, only after
        // 70 more frames.
        score_coin_formap.score = 100;
        script_char.tien_for_map = 130;
        GameObject coins = Lay.Script<score_coin_formap>("coin_map", Digits).gameObject;
        Host.Frame();
        Assert.NotEqual("0000230", Shown(coins));
        Host.RunFrames(70);
        Assert.Equal("0000230", Shown(coins));
    }

    [Fact]
    public void SavingWritesBothFilesThatTheNextLaunchReadsBack()
    {
        Lay.Scene("main_map");
        SaveLoad.savedValue = new savedClass { level = 2, level_qua_map1 = 2 };
        SaveLoad.savedLevel = new List<levelClass>();
        controll_loading_game save = Lay.Script<controll_loading_game>("save_game_controll");
        socre_timdiem.score = 2500;
        Upgrades(1, 2, 3, 4, 5, 6, 7, 8);
        controll_game.lever_game = controll_dk_map.LV_thisMap = 3;
        controll_game.the_loai = 1;
        // With levClass null, save_start must create the record for stage 3 on difficulty 1 by
        // itself.
        controll_game.levClass = null;

        save.save_nangcap();
        save.save_start();

        // Every static is wiped and the scene reset, so only the two save files can restore the
        // values.
        socre_timdiem.score = 0;
        Upgrades(0, 0, 0, 0, 0, 0, 0, 0);
        SaveLoad.savedValue = null;
        SaveLoad.savedLevel = new List<levelClass>();
        Host.Reset("main");
        Lay.Script<controll_loading_game>("save_game_controll");

        Assert.Equal(2500, socre_timdiem.score);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new[] {
            script_char.bien_nangcap_HP, script_char.bien_nangcap_danchinh, script_char.bien_nangcap_dancanh,
            script_char.bien_nangcap_khien, script_char.bien_nangcap_laze, script_char.bien_nangcap_bankinh,
            script_char.bien_nangcap_tenlua, script_char.bien_nangcap_sieubom });
        // The saved level is the started stage 3, while level_qua_map1 keeps 2.
        Assert.Equal(new[] { 3, 2 }, new[] { SaveLoad.savedValue.level, SaveLoad.savedValue.level_qua_map1 });
        levelClass record = Assert.Single(SaveLoad.savedLevel);
        Assert.Equal(new[] { 3, 1 }, new[] { record.level_map, record.type });
    }

    [Fact]
    public void StartingAStageKeepsOneRecordPerStageAndDifficulty()
    {
        Lay.Scene("main_map");
        SaveLoad.savedValue = new savedClass { level = 3 };
        levelClass easy = new levelClass { level_map = 2, dk = new[] { 1, 0, 0, 0 } };
        SaveLoad.savedLevel = new List<levelClass> { new levelClass { level_map = 2 }, easy };
        controll_loading_game save = Lay.Script<controll_loading_game>("save_game_controll");
        controll_game.lever_game = controll_dk_map.LV_thisMap = 2;

        controll_game.the_loai = 0;
        // Starting stage 2 on difficulty 0 with easy as the current record leaves easy as the only
        // record, dropping the other stage-2, type-0 record. The stored level stays 3 rather than
        // dropping to 2.
        controll_game.levClass = easy;
        save.save_start();
        Assert.Equal(new[] { easy }, SaveLoad.savedLevel);
        Assert.Equal(3, SaveLoad.savedValue.level);

        controll_game.the_loai = 1;
        controll_game.levClass = new levelClass { level_map = 2, type = 1 };
        // Starting the same stage on difficulty 1 twice adds one record, not two.
        save.save_start();
        save.save_start();
        Assert.Equal(new[] { 0, 1 }, SaveLoad.savedLevel.Select(r => r.type));

        // Loading from the file restores the records in order, with their dk intact.
        SaveLoad.savedLevel = null;
        new SaveLoad().loadLevel();
        Assert.Equal(new[] { 1, 0, 0, 0 }, SaveLoad.savedLevel[0].dk);
        Assert.Equal(new[] { 0, 1 }, SaveLoad.savedLevel.Select(r => r.type));
    }

    [Fact]
    public void StarsAreGradedFromTheRunAndAddedToTheStoredRecord()
    {
        Lay.Scene("main1");
        SaveLoad.savedValue = new savedClass { level = 2, level_qua_map1 = 1 };
        levelClass stage2 = new levelClass { level_map = 2, dk = new[] { 0, 1, 0, 0 } };
        levelClass stage3 = new levelClass { level_map = 3 };
        levelClass stage4 = new levelClass { level_map = 4 };
        levelClass stage5 = new levelClass { level_map = 5 };
        SaveLoad.savedLevel = new List<levelClass> { stage2, stage4, stage5 };
        controll_loading_game save = Lay.Script<controll_loading_game>("save_game_controll");

        // A stage-3 run with 6 of 10 planes, no coins and 1 of 2 SOS earns no stars. The new
        // record is added and level_qua_map1 stays 1.
        Played(3, stage3, 6, 0, 1, false);
        save.save_game_boss_die();
        Assert.Equal(new[] { 0, 0, 0, 0 }, stage3.dk);
        Assert.Contains(stage3, SaveLoad.savedLevel);
        Assert.Equal(1, SaveLoad.savedValue.level_qua_map1);

        // The stage-2 run uses a fresh record, yet the stored stage2 is what changes: its 0,1,0,0
        // becomes 1,1,1,0, so held stars are kept and new ones are added.
        Played(2, new levelClass { level_map = 2 }, 7, 0, 2, false);
        save.save_game_boss_die();
        Assert.Equal(new[] { 1, 1, 1, 0 }, stage2.dk);
        Assert.Equal(2, SaveLoad.savedValue.level_qua_map1);

        // Stage 5 earns all four stars and raises level_qua_map1 to 5.
        Played(5, stage5, 0, 10, 2, true);
        save.save_game_boss_die();
        Assert.Equal(new[] { 1, 1, 1, 1 }, stage5.dk);
        Assert.Equal(5, SaveLoad.savedValue.level_qua_map1);

        // A stage-4 run ending in the plane's death still grades 1,1,0,0 and leaves level 4 and
        // level_qua_map1 5.
        Played(4, stage4, 10, 0, 2, true);
        save.save_game_char_die();
        Assert.Equal(new[] { 1, 1, 0, 0 }, stage4.dk);
        Assert.Equal(new[] { 4, 5 }, new[] { SaveLoad.savedValue.level, SaveLoad.savedValue.level_qua_map1 });

        SaveLoad.savedLevel = null;
        new SaveLoad().loadLevel();
        // After reloading, the records come back in list order, with stage 3 appended last.
        Assert.Equal(new[] { "2:1110", "4:1100", "5:1111", "3:0000" },
            SaveLoad.savedLevel.Select(r => r.level_map + ":" + string.Concat(r.dk)));
    }

    /// <summary>The three difficulty buttons, locked, after controll_dokho's Start: which are unlocked.</summary>
    static bool[] Difficulties(params levelClass[] records)
    {
        Lay.Scene("select_dokho");
        SaveLoad.savedLevel = records.ToList();
        for (int i = 1; i <= 3; i++)
        {
            // Each button starts locked with a grey anh. A button counts as unlocked only when its
            // collider is enabled and anh is pure white.
            Lay.Obj("NUT_DOKHO" + i).AddComponent<Collider2D>().enabled = false;
            Lay.Obj("NUT_DOKHO" + i + "/anh").AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }
        Lay.Script<controll_dokho>("controll_map_dokho");
        Host.Frame();
        return Enumerable.Range(1, 3).Select(i => GameObject.Find("NUT_DOKHO" + i)).Select(b =>
            b.GetComponent<Collider2D>().enabled
            && b.transform.Find("anh").GetComponent<SpriteRenderer>().color.Equals(Color.white)).ToArray();
    }

    /// <summary>
    /// The easy map with stages 1 to 4 (each marking its objectives under its own "hoanthanh"), after Start:
    /// stages 1 and 2 cleared with stars, and a record of stage 3 on the second difficulty only.
    /// </summary>
    static void Map()
    {
        Lay.Scene("main_map");
        btnSound.sound_pau = false;
        controll_dk_map.check_click1 = false;
        controll_game.the_loai = 0;
        controll_game.lever_game = controll_dk_map.LV_thisMap = 0;
        // Two stages are cleared, and the only stage-3 record belongs to the second difficulty.
        SaveLoad.savedValue = new savedClass { level = 2, level_qua_map1 = 2 };
        SaveLoad.savedLevel = new List<levelClass> {
            new levelClass { level_map = 1, dk = new[] { 1, 1, 1, 1 }, hero_boss_die = true },
            new levelClass { level_map = 2, dk = new[] { 1, 0, 1, 0 }, hero_boss_die = true },
            new levelClass { level_map = 3, type = 1, dk = new[] { 1, 1, 1, 1 }, hero_boss_die = true } };
        Lay.Script<controll_selecl_map>("controll_map", s => { s.bieutuong = Done; s.bieutuong_ko = NotDone; });
        foreach (string part in new[] { "bg_den", "score_main_map", "click_start", "click_upgrade" })
            Lay.Hidden("bg_den_main/" + part);
        // bg_den_main starts at y 10 so the slide to the origin can be seen.
        Lay.Obj("bg_den_main").transform.position = new Vector3(0, 10, 0);
        foreach (string path in new[] { "ten_lv/1", "ten_lv/2", "duong_lv_main", "bieu_tuong_main", "Canvas_hien_dk_main/Canvas_hien_dk1" })
            Lay.Obj(path);
        foreach (string sound in new[] { "sound_click_button", "sound_small text showup done", "dialogue_stage_2" })
            Lay.Sound(sound);
        for (int i = 1; i <= 4; i++)
        {
            GameObject objective = Lay.Obj("Canvas_hien_dk_main/Canvas_hien_dk2/" + i);
            objective.AddComponent<Text>().text = "muc tieu";
            objective.AddComponent<uiTextRun>();
            Lay.Under(objective, "icon").AddComponent<SpriteRenderer>();
        }
        for (int stage = 1; stage <= 4; stage++)
        {
            GameObject button = Lay.Obj("click_map_main/" + stage);
            button.AddComponent<Collider2D>().enabled = false;
            button.AddComponent<SpriteRenderer>();
            Lay.Hidden("click_map_main/" + stage + "/moi");
            for (int i = 1; i <= 4; i++) Lay.Hidden("click_map_main/" + stage + "/hoanthanh/" + i + "/ok");
            // A per-iteration copy gives each callback its own stage number, since a lambda
            // captures the loop variable itself.
            int number = stage;
            Lay.Script<controll_dk_map>(button, s =>
            {
                s.LV_thisMap_bienthai = number;
                s.so_dk_lv = new[] { 1, 2, 3, 4 };
                s.ok_dk = new bool[4];
                s.HoanThanh_NV = button.transform.Find("hoanthanh").gameObject;
                s.anh_lv = Art;
            });
        }
        Host.Frame();
    }

    static GameObject[] Stages()
    {
        Transform stages = GameObject.Find("click_map_main").transform;
        return Enumerable.Range(1, 4).Select(i => stages.Find(i.ToString()).gameObject).ToArray();
    }

    static Transform[] Objectives(Transform panel)
    {
        return Enumerable.Range(1, 4).Select(i => panel.Find(i.ToString())).ToArray();
    }

    /// <summary>
    /// The upgrade screen after its first frame, with the points and the saved levels (HP, main gun, side guns,
    /// shield, laser, magnet, missiles, super bomb) restored as a launch restores them.
    /// </summary>
    static void Shop(int points, params int[] levels)
    {
        Lay.Scene("main_nangcap");
        btnSound.sound_pau = false;
        // tong_solan is shared across purchases and facts, so each shop starts it at 0.
        click_nangcap.tong_solan = 0;
        socre_timdiem.score = points;
        // score_game is set as well as the live score, so the display and the upgrade logic start
        // from the same points.
        SaveLoad.savedValue = new savedClass { score_game = points };
        Upgrades(levels);
        Lay.Obj("BlueHexagonZone2").AddComponent<ParticleSystem>();
        foreach (string sound in new[] { "sound_click_button", "dialogue_nangcap_max1", "dialogue_nangcap_maxall", NoPoints })
            Lay.Sound(sound);
        Lay.Script<score_mainNang>("score_main222", Digits);
        for (int i = 0; i < Bars.Length; i++)
        {
            // Every bar gets six hidden segments with an Animator, and Lit counts the active ones.
            for (int segment = 1; segment <= 6; segment++)
                Lay.Hidden("nangcap_main/" + Bars[i] + "/" + segment + "/sang").AddComponent<Animator>();
            GameObject button = Lay.Obj("click/" + Buttons[i]);
            button.AddComponent<Collider2D>();
            // Each button's price label is a seven-digit display under gia_nc/score_nc.
            Lay.Script<score_dknang>(Lay.Under(button, "gia_nc/score_nc"), Digits);
            Lay.Script<click_nangcap>(button);
        }
        Lay.Script<controll_nangcap>("controll_nc");
        Host.Frame();
    }

    static void Upgrades(params int[] levels)
    {
        // The order must match the one in Shop's summary: HP, main gun, side guns, shield, laser,
        // magnet, missiles, super bomb.
        script_char.bien_nangcap_HP = levels[0];
        script_char.bien_nangcap_danchinh = levels[1];
        script_char.bien_nangcap_dancanh = levels[2];
        script_char.bien_nangcap_khien = levels[3];
        script_char.bien_nangcap_laze = levels[4];
        script_char.bien_nangcap_bankinh = levels[5];
        script_char.bien_nangcap_tenlua = levels[6];
        script_char.bien_nangcap_sieubom = levels[7];
    }

    static int Lit(string bar)
    {
        Transform segments = GameObject.Find("nangcap_main").transform.Find(bar);
        return Enumerable.Range(1, 6).Count(i => segments.Find(i + "/sang").gameObject.activeSelf);
    }

    static GameObject Label(GameObject button)
    {
        return button.transform.Find("gia_nc").Find("score_nc").gameObject;
    }

    /// <summary>Gives a digit display its seven digit objects num1..num7 and the digit sprites.</summary>
    static void Digits(MonoBehaviour display)
    {
        for (int i = 1; i <= 7; i++)
        {
            GameObject num = Lay.Under(display.gameObject, "num" + i);
            num.AddComponent<SpriteRenderer>();
            // GetField with only a name finds public instance fields, so every display type must
            // declare public num1 to num7 and listSprite, or this throws.
            display.GetType().GetField("num" + i).SetValue(display, num);
        }
        display.GetType().GetField("listSprite").SetValue(display, Numbers);
    }

    /// <summary>The digits a display shows, shown digit objects only.</summary>
    static string Shown(GameObject display)
    {
        // Hidden digit objects are skipped, and a sprite outside Numbers would show as -1.
        return string.Concat(Enumerable.Range(1, 7).Select(i => display.transform.Find("num" + i).gameObject)
            .Where(num => num.activeSelf).Select(num => Array.IndexOf(Numbers, num.GetComponent<SpriteRenderer>().sprite)));
    }

    /// <summary>The counters of a run of the stage on the first difficulty: of 10 planes, 10 coins and 2 SOS.</summary>
    static void Played(int stage, levelClass record, int planesShot, int coinsTaken, int sosRescued, bool fullHealth)
    {
        controll_game.the_loai = 0;
        controll_game.lever_game = controll_dk_map.LV_thisMap = stage;
        controll_game.levClass = record;
        // Ten planes and ten coins are spawned. planesShot and coinsTaken say how many of each the
        // run got.
        controll_game.maybay_sinh = 10;
        controll_game.maybay_die = planesShot;
        controll_game.tien_sinh_ra = 10;
        script_char.an_tien = coinsTaken;
        // Two SOS are spawned and sosRescued were rescued. fullHealth sets HP_char_save.
        time_game.solan_sinhsos = 2;
        loading.cuusos_ok = sosRescued;
        script_char.HP_char_save = fullHealth;
    }
}
