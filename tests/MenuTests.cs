/*
 * Drives the menu scenes through their controller scripts as xUnit facts. Each fact builds only
 * the named objects it needs through Lay, then advances the scene with Host frames, timed runs,
 * taps and Escape presses. It asserts on the active scene, collider and active states, sprite
 * alpha, audio playback, the save file under Host.DataPath and static fields. Static fields such
 * as controll_main.check_sound_map, btnSound.musicPause and sound_pau, and SaveLoad.savedValue and
 * savedLevel outlive a fact, so facts set the ones they read first and some put them back at the
 * end. The helpers at the bottom build the recurring pieces: a tapped button with its click sound,
 * a collider in a chosen state, the sound switches, typed texts, a closed settings overlay, and
 * lookups of its pieces.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The names and paths given to Lay are the same ones the asserts later look up with
/// GameObject.Find and Transform.Find, so renaming one side breaks the other.
/// </summary>
public class MenuTests
{
    [Fact]
    public void MenuButtonsWalkTheScreensCarryingTheMusic()
    {
        // Main starts with its background music already playing and the map-sound flag cleared, so
        // the asserts after the play tap can show that the tap sets the flag and the music keeps
        // playing under the sound_controll_1 holder.
        Lay.Scene("main");
        Lay.Sound("sound_controll/nhacnen").Play();
        controll_main.check_sound_map = false;

        // Tap returns the button so its collider can be checked before the next frame: play must
        // lock itself during the tap, while the scene change only shows after Host.Frame.
        GameObject play = Tap("play");
        Assert.False(play.GetComponent<Collider2D>().enabled);
        Host.Frame();
        Assert.Equal("select_dokho", SceneManager.GetActiveScene().name);
        Assert.True(controll_main.check_sound_map);
        Assert.True(GameObject.Find("sound_controll_1").transform.Find("nhacnen").GetComponent<AudioSource>().isPlaying);

        // Each pass rebuilds select_dokho with a sound_controll object, then checks that
        // NUT_DOKHO1, 2 and 3 set the_loai to 0, 1 and 2, load main_map and leave a
        // sound_controll_1 behind.
        foreach ((string button, int type) in new[] { ("NUT_DOKHO1", 0), ("NUT_DOKHO2", 1), ("NUT_DOKHO3", 2) })
        {
            Lay.Scene("select_dokho");
            Lay.Obj("sound_controll");
            GameObject difficulty = Tap(button);
            Assert.False(difficulty.GetComponent<Collider2D>().enabled);
            Host.Frame();
            Assert.Equal(type, controll_game.the_loai);
            Assert.Equal("main_map", SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("sound_controll_1"));
        }

        Lay.Scene("main_map");
        // save keeps a reference to the save_game_controll object, so the final assert can see
        // whether leaving for main destroyed it.
        SaveLoad.savedValue = null;
        GameObject save = Lay.Script<controll_loading_game>("save_game_controll").gameObject;
        // The ad request counter is read before the tap, so the assert can require exactly one new
        // request, however many earlier facts made.
        int ads = GoogleMobileAdsDemoScript.requests;
        Tap("click_upgrade");
        Host.Frame();
        Assert.Equal("main_nangcap", SceneManager.GetActiveScene().name);
        Assert.Equal(ads + 1, GoogleMobileAdsDemoScript.requests);

        // The static score is set while in main_nangcap, and leaving through setting_back_nangcap
        // must write it into save_MBBG.txt as score_game.
        socre_timdiem.score = 77;
        Tap("setting_back_nangcap");
        Host.Frame();
        Assert.Equal("main_map", SceneManager.GetActiveScene().name);
        Assert.Contains("\"score_game\":77", File.ReadAllText(Path.Combine(Host.DataPath, "save_MBBG.txt")));

        // check_click1 starts true so the back_map tap can be seen clearing it on the way to
        // select_dokho.
        controll_dk_map.check_click1 = true;
        Tap("back_map");
        Host.Frame();
        Assert.Equal("select_dokho", SceneManager.GetActiveScene().name);
        Assert.False(controll_dk_map.check_click1);

        // back_dokho is tapped with its collider disabled and the scene must not change, so taps
        // on a locked button are ignored. Once enabled, the same button goes to main and destroys
        // save, which Unity's overloaded == then reports as null.
        GameObject dead = Tap("back_dokho", false);
        Host.Frame();
        Assert.Equal("select_dokho", SceneManager.GetActiveScene().name);
        dead.GetComponent<Collider2D>().enabled = true;
        Host.Tap(dead);
        Host.Frame();
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        Assert.True(save == null);
    }

    [Fact]
    public void EachMenuSceneTakesOverTheMusicAndPlaysItsPromptAfterASecond()
    {
        // select_dokho is entered with check_sound_map true and two holders: the scene's own
        // sound_controll and a carried sound_controll_1 with playing music and its own prompt.
        btnSound.sound_pau = false;
        Lay.Scene("select_dokho");
        controll_main.check_sound_map = true;
        Lay.Sound("sound_controll/sound_Select Difficult");
        Lay.Sound("sound_controll_1/nhacnen").Play();
        AudioSource carried = Lay.Sound("sound_controll_1/sound_Select Difficult");
        Lay.Script<controll_main>("controll_main");
        Host.Frame();
        // After one frame the carried holder must answer to the name sound_controll and no
        // sound_controll_1 may remain, so the scene plays its prompt from the carried object.
        Assert.Same(carried.transform.parent.gameObject, GameObject.Find("sound_controll"));
        Assert.Null(GameObject.Find("sound_controll_1"));
        // The prompt is silent at 0.9 s and playing by 1.0 s, which pins its delay to one second,
        // and the carried music keeps playing throughout.
        Host.RunSeconds(0.9f);
        Assert.False(carried.isPlaying);
        Host.RunSeconds(0.1f);
        Assert.True(carried.isPlaying);
        Assert.True(GameObject.Find("nhacnen").GetComponent<AudioSource>().isPlaying);

        // With the flag cleared, main_map and main_nangcap use their own holder: by 1.1 s nhacnen
        // must have taken the clip of sound_MainmenuBGM, and both it and the scene's prompt must
        // be playing.
        foreach ((string scene, string prompt) in new[] { ("main_map", "sound_Select Stage"), ("main_nangcap", "sound_upgrade") })
        {
            Lay.Scene(scene);
            controll_main.check_sound_map = false;
            AudioSource menu = Lay.Sound("sound_controll/sound_MainmenuBGM");
            // A fresh clip lets Assert.Same prove that nhacnen's clip came from sound_MainmenuBGM.
            menu.clip = new AudioClip();
            AudioSource nhacnen = Lay.Sound("sound_controll/nhacnen");
            AudioSource voice = Lay.Sound("sound_controll/" + prompt);
            Lay.Script<controll_main>("controll_main");
            Host.RunSeconds(1.1f);
            Assert.Same(menu.clip, nhacnen.clip);
            Assert.True(nhacnen.isPlaying);
            Assert.True(voice.isPlaying);
        }
    }

    [Fact]
    public void MusicAndSoundSwitchesFlipAndTheKnobFollowsTheSavedState()
    {
        btnSound.musicPause = false;
        btnSound.sound_pau = false;
        Lay.Scene("main");
        // Two distinct sprites let the asserts tell whether each knob shows musicOn or musicoff.
        Sprite on = new Sprite(), off = new Sprite();
        AudioSource nhacnen = Lay.Sound("nhacnen");
        (GameObject music, GameObject sound, Transform musicKnob, Transform soundKnob) = Switches(on, off);
        // With both flags cleared, the switches start with music playing and the knob at x 0.61.
        // The off position is the mirrored -0.61.
        Assert.True(nhacnen.isPlaying);
        Assert.Equal(0.61f, musicKnob.localPosition.x);

        // Each tap on the music switch flips musicPause, stops or restarts nhacnen, and swaps the
        // knob's sprite and side.
        Host.Tap(music);
        Assert.True(btnSound.musicPause);
        Assert.False(nhacnen.isPlaying);
        Assert.Same(off, musicKnob.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(-0.61f, musicKnob.localPosition.x);
        Host.Tap(music);
        Assert.False(btnSound.musicPause);
        Assert.True(nhacnen.isPlaying);
        Assert.Same(on, musicKnob.GetComponent<SpriteRenderer>().sprite);

        // The sound switch flips sound_pau and its own knob. Music is then switched off again so
        // that both flags are set when the scene changes.
        Host.Tap(sound);
        Assert.True(btnSound.sound_pau);
        Assert.Same(off, soundKnob.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(-0.61f, soundKnob.localPosition.x);
        Host.Tap(music);

        // With sound_pau set, a button tap in another scene must leave the click sound silent.
        Lay.Scene("main_map");
        AudioSource click = Lay.Sound("sound_click_button");
        Host.Tap(Lay.Button("back_map"));
        Assert.False(click.isPlaying);

        // Back in main, music that was just started must stop, and both knobs must sit at -0.61,
        // because the switches rebuild their state from the static flags rather than from the
        // objects.
        Lay.Scene("main");
        nhacnen = Lay.Sound("nhacnen");
        nhacnen.Play();
        (music, sound, musicKnob, soundKnob) = Switches(on, off);
        Assert.False(nhacnen.isPlaying);
        Assert.Equal(-0.61f, musicKnob.localPosition.x);
        Assert.Equal(-0.61f, soundKnob.localPosition.x);
        // The flags are put back so later facts start with sound and music on.
        btnSound.musicPause = false;
        btnSound.sound_pau = false;
    }

    [Fact]
    public void MainSettingsOverlayFadesInPieceByPieceAndGivesTheMenuBack()
    {
        btnSound.sound_pau = false;
        Lay.Scene("main");
        AudioSource click = Lay.Sound("sound_click_button");
        Overlay("setting_controll_main", "setting_exxit_main", "setting_more_main", "setting_resume_main");
        // The overlay controller starts disabled so the assert can show that the settings button
        // is what enables it.
        Lay.Script<controll_setting_main>("setting_controll_main", s => s.enabled = false);
        Collider2D[] menu = { Collider("botton/play"), Collider("botton/click_upgrade"), Collider("about") };

        Tap("click_setting_main");
        Assert.True(click.isPlaying);
        Assert.All(menu, c => Assert.False(c.enabled));
        Assert.True(GameObject.Find("setting_controll_main").GetComponent<controll_setting_main>().enabled);
        // The opening is staged: by 0.12 s the dark background is shown, by 0.42 s the sound
        // options, and by 0.62 s the resume button, though it is not yet clickable. By 0.82 s the
        // buttons take taps and every piece is fully opaque.
        Host.RunSeconds(0.12f);
        Assert.True(Piece("bg_den").activeSelf);
        Assert.False(Piece("setting_sound_options").activeSelf);
        Host.RunSeconds(0.3f);
        Assert.True(Piece("setting_sound_options").activeSelf);
        Assert.False(Piece("setting_click_all/setting_resume_main").activeSelf);
        Host.RunSeconds(0.2f);
        GameObject resume = Piece("setting_click_all/setting_resume_main");
        Assert.True(resume.activeSelf);
        Assert.False(resume.GetComponent<Collider2D>().enabled);
        Host.RunSeconds(0.2f);
        Assert.True(resume.GetComponent<Collider2D>().enabled);
        Assert.True(Piece("setting_click_all/setting_exxit_main").GetComponent<Collider2D>().enabled);
        Assert.Equal(1f, Piece("bg_den/duongngang").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, Piece("setting_click_all/click_music_main1/setting_sound_music").GetComponent<SpriteRenderer>().color.a);
        Assert.All(new[] { "bg_den", "setting_sound_options", "setting_click_all/setting_resume_main", "setting_click_all/setting_exxit_main" },
            part => Assert.Equal(1f, Piece(part).GetComponent<SpriteRenderer>().color.a));

        // Resume hides the background and locks itself during the tap. Within 0.1 s the other
        // pieces are hidden, and the menu colliders and the settings button are enabled again.
        Host.Tap(resume);
        Assert.False(Piece("bg_den").activeSelf);
        Assert.False(resume.GetComponent<Collider2D>().enabled);
        Host.RunSeconds(0.1f);
        Assert.False(resume.activeSelf);
        Assert.False(Piece("setting_sound_options").activeSelf);
        Assert.All(menu, c => Assert.True(c.enabled));
        Assert.True(GameObject.Find("click_setting_main").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void SettingsInSelectDokhoCloseBackToTheUnlockedDifficultiesOnly()
    {
        Lay.Scene("select_dokho");
        // One saved easy record at level_map 5 unlocks the second difficulty only, and the third
        // stays locked.
        SaveLoad.savedLevel = new List<levelClass> { new levelClass { type = 0, level_map = 5 } };
        Lay.Sound("sound_click_button");
        Lay.Obj("save_game_controll");
        Overlay("setting_controll_main", "setting_exxit_main", "setting_more_main", "setting_resume_main");
        Lay.Script<controll_setting_main>("setting_controll_main", s => s.enabled = false);
        // The difficulty buttons start locked with a faint chu label at alpha 0.3, so
        // controll_dokho's first frame must decide which of them to unlock.
        Collider2D[] difficulties = new[] { "NUT_DOKHO1", "NUT_DOKHO2", "NUT_DOKHO3" }.Select(n => Collider("muc_do/" + n, false)).ToArray();
        foreach (Collider2D c in difficulties) Lay.Under(c.gameObject, "chu").AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
        Collider2D back = Collider("back_dokho");
        Lay.Script<controll_dokho>("controll_map_dokho");
        Host.Frame();
        Assert.Equal(new[] { true, true, false }, difficulties.Select(c => c.enabled));

        // Opening settings must lock all difficulties and the back button.
        GameObject setting = Tap("setting_dokho");
        Assert.All(difficulties, c => Assert.False(c.enabled));
        Assert.False(back.enabled);
        // Even after 0.9 s, the exit button laid out in this overlay stays hidden in select_dokho.
        Host.RunSeconds(0.9f);
        Assert.False(Piece("setting_click_all/setting_exxit_main").activeSelf);
        // Resume must re-enable only the unlocked difficulties (true, true, false), not all three,
        // along with back and the settings button.
        Host.Tap(Piece("setting_click_all/setting_resume_main"));
        Host.RunSeconds(0.1f);
        Assert.Equal(new[] { true, true, false }, difficulties.Select(c => c.enabled));
        Assert.True(back.enabled);
        Assert.True(setting.GetComponent<Collider2D>().enabled);
        Assert.False(Piece("bg_den").activeSelf);
        SaveLoad.savedLevel = new List<levelClass>();
    }

    [Fact]
    public void MapSettingsOverlayOpensAndItsResumeGivesBackTheOpenStages()
    {
        Lay.Scene("main_map");
        SaveLoad.savedValue = new savedClass { level = 2 };
        SaveLoad.savedLevel = new List<levelClass>();
        controll_game.the_loai = 0;
        Lay.Sound("sound_click_button");
        Overlay("setting_controll_nc", "setting_select", "setting_more", "setting_resume_map");
        Lay.Script<controll_setting_nangcap>("setting_controll_nc", s => s.enabled = false);
        Lay.Script<controll_selecl_map>("controll_map");
        // Stages 1 to 4 start locked. With savedValue.level 2, no stage records and the first
        // difficulty, resume must bring back stage 1 only.
        Collider2D[] stages = new[] { "1", "2", "3", "4" }.Select(n => Collider("click_map_main/" + n, false)).ToArray();
        Lay.Script<controll_dk_map>("click_map_main/1", s => s.ok_dk = new bool[0]);
        Collider2D[] buttons = { Collider("back_map"), Collider("bg_den_main/click_start"), Collider("bg_den_main/click_upgrade") };
        Host.Frame();

        GameObject setting = Tap("setting_game_map");
        Assert.All(buttons, c => Assert.False(c.enabled));
        Assert.All(stages, c => Assert.False(c.enabled));
        Host.RunSeconds(0.9f);
        GameObject resume = Piece("setting_controll_nc", "setting_click_all/setting_resume_map");
        Assert.True(resume.GetComponent<Collider2D>().enabled);
        // On the map the overlay shows setting_more and keeps setting_select hidden.
        Assert.True(Piece("setting_controll_nc", "setting_click_all/setting_more").activeSelf);
        Assert.False(Piece("setting_controll_nc", "setting_click_all/setting_select").activeSelf);

        Host.Tap(resume);
        // The stages are restored during the resume tap itself, before the 0.1 s close finishes.
        Assert.Equal(new[] { true, false, false, false }, stages.Select(c => c.enabled));
        Host.RunSeconds(0.1f);
        Assert.False(Piece("setting_controll_nc", "bg_den").activeSelf);
        Assert.False(resume.activeSelf);
        Assert.Equal(new[] { true, false, false, false }, stages.Select(c => c.enabled));
        Assert.All(buttons, c => Assert.True(c.enabled));
        Assert.True(setting.GetComponent<Collider2D>().enabled);

        // In main_nangcap the same controller type does show setting_select, and resume re-enables
        // setting_back_nangcap even though it was locked before the overlay opened.
        Lay.Scene("main_nangcap");
        Lay.Sound("sound_click_button");
        Overlay("setting_controll_nc", "setting_select", "setting_more", "setting_resume_nc");
        Lay.Script<controll_setting_nangcap>("setting_controll_nc", s => s.enabled = false);
        Collider2D back = Collider("setting_back_nangcap", false);
        setting = Tap("setting_game_nangcap");
        Host.RunSeconds(0.9f);
        Assert.True(Piece("setting_controll_nc", "setting_click_all/setting_select").GetComponent<Collider2D>().enabled);
        Host.Tap(Piece("setting_controll_nc", "setting_click_all/setting_resume_nc"));
        Host.RunSeconds(0.1f);
        Assert.False(Piece("setting_controll_nc", "setting_sound_options").activeSelf);
        Assert.True(back.enabled);
        Assert.True(setting.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void AboutScreenTypesItsTextsThenItsResumeReturnsToMain()
    {
        btnSound.sound_pau = false;
        // check_tat_about starts true and the map-sound flag false, so the asserts after resume
        // can show which of them the about screen changes.
        auto_text_about.check_tat_about = true;
        controll_main.check_sound_map = false;
        Lay.Scene("main");
        Lay.Sound("sound_click_button");
        Lay.Sound("sound_controll/nhacnen");
        Collider2D play = Collider("botton/play");
        Collider2D setting = Collider("click_setting_main");
        Lay.Hidden("setting_about/bg_den_about").AddComponent<SpriteRenderer>();
        GameObject resume = Lay.Hidden("setting_about/setting_resume_about");
        resume.AddComponent<SpriteRenderer>();
        // Lay.Button gives the resume object a collider, which starts disabled so the typing
        // sequence must unlock it.
        Lay.Button("setting_about/setting_resume_about").GetComponent<Collider2D>().enabled = false;
        Lay.Hidden("setting_about/Canvas_about");
        Text[] texts = new[] { "Sky fight", "by us" }.Select(t => TypedText("setting_about/Canvas_about/" + t, t)).ToArray();
        // auto_text_about starts disabled so the about tap is what drives the sequence.
        Lay.Script<auto_text_about>("setting_about", s => s.enabled = false);

        // The about tap must lock itself, play and the settings button.
        GameObject about = Tap("about");
        Assert.False(about.GetComponent<Collider2D>().enabled);
        Assert.False(play.enabled);
        Assert.False(setting.enabled);
        // Timeline: by 0.2 s the dark background is shown. By 0.4 s the first text is shown, the
        // second is not, and resume is still hidden.
        Host.RunSeconds(0.2f);
        GameObject bg = Lay.Obj("setting_about/bg_den_about");
        Assert.True(bg.activeSelf);
        Assert.False(texts[0].gameObject.activeSelf);
        Host.RunSeconds(0.2f);
        Assert.True(texts[0].gameObject.activeSelf);
        Assert.False(texts[1].gameObject.activeSelf);
        Assert.False(resume.activeSelf);
        // By 1.7 s both texts read as the upper case of their strings, and resume is shown,
        // clickable and opaque.
        Host.RunSeconds(1.3f);
        Assert.Equal(new[] { "SKY FIGHT", "BY US" }, texts.Select(t => t.text));
        Assert.True(resume.activeSelf);
        Assert.True(resume.GetComponent<Collider2D>().enabled);
        Assert.Equal(1f, resume.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, bg.GetComponent<SpriteRenderer>().color.a);

        // Resume destroys the about panel and keeps music under sound_controll_1 with the
        // map-sound flag set. World.errors must stay empty, so nothing logged an error.
        Host.Tap(resume);
        Host.Frame();
        Assert.Null(GameObject.Find("setting_about"));
        Assert.NotNull(GameObject.Find("sound_controll_1"));
        Assert.True(controll_main.check_sound_map);
        Assert.True(auto_text_about.check_tat_about);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void EscapeInMainOpensTheExitDialogWhoseYesQuitsAndNoReturns()
    {
        Lay.Scene("main");
        controll_main.check_sound_map = false;
        Lay.Sound("sound_click_button");
        Lay.Obj("sound_controll");
        Lay.Hidden("setting_controll_main/bg_den");
        Lay.Hidden("setting_about/bg_den_about");
        // The dialog background, its line, the star animation and both answers are laid out
        // inactive, so each assert can tell when the dialog brings a piece in.
        GameObject dialog = Lay.Hidden("setting_controll_EXIT/bg_den_m5");
        Lay.Hidden("setting_controll_EXIT/bg_den_m5/duongngang").AddComponent<SpriteRenderer>();
        Lay.Hidden("setting_controll_EXIT/anm_saochay_op");
        GameObject yes = Collider("setting_controll_EXIT/click_YES", false).gameObject;
        GameObject no = Collider("setting_controll_EXIT/click_NO", false).gameObject;
        foreach (GameObject part in new[] { dialog, yes, no }) part.AddComponent<SpriteRenderer>();
        // YES and NO start inactive as well as locked.
        yes.SetActive(false);
        no.SetActive(false);
        Lay.Obj("Canvas_abc");
        Lay.Hidden("Canvas_abc/Text");
        Text question = TypedText("Canvas_abc/Text1", "Exit?");
        Lay.Script<CONTROLL_EXITGAME>("setting_controll_EXIT", s => s.enabled = false);
        Lay.Script<back_mobile>("click_mobile");

        // Escape is handled by back_mobile. With no panel open in main, it must open the exit
        // dialog.
        Host.PressKey(KeyCode.Escape);
        Host.RunSeconds(0.2f);
        Assert.True(dialog.activeSelf);
        Assert.False(yes.activeSelf);
        // By 3.4 s the question reads EXIT? and the line is shown, but the answers stay hidden. By
        // 3.6 s both answers take taps, and by 3.8 s every piece is opaque.
        Host.RunSeconds(3.2f);
        Assert.True(Lay.Obj("Canvas_abc/Text").activeSelf);
        Assert.Equal("EXIT?", question.text);
        Assert.True(Lay.Obj("setting_controll_EXIT/bg_den_m5/duongngang").activeSelf);
        Assert.False(yes.activeSelf);
        Host.RunSeconds(0.2f);
        Assert.True(yes.GetComponent<Collider2D>().enabled);
        Assert.True(no.GetComponent<Collider2D>().enabled);
        Host.RunSeconds(0.2f);
        Assert.All(new[] { dialog, yes, no }, part => Assert.Equal(1f, part.GetComponent<SpriteRenderer>().color.a));

        // YES sets World.quitting. The flag is cleared so the settings exit button can be shown to
        // quit as well.
        Host.Tap(yes);
        Assert.True(World.quitting);
        World.quitting = false;
        Host.Tap(Lay.Button("setting_exxit_main"));
        Assert.True(World.quitting);

        // NO returns to main without the dialog and keeps the music holder and the map-sound flag,
        // as the about resume does.
        Host.Tap(no);
        Host.Frame();
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("setting_controll_EXIT"));
        Assert.NotNull(GameObject.Find("sound_controll_1"));
        Assert.True(controll_main.check_sound_map);
    }

    [Fact]
    public void RateLikeAndMoreOpenTheirPages()
    {
        Lay.Scene("main");
        GameObject rateButton = Lay.Obj("rate"), likeButton = Lay.Obj("like"), moreButton = Lay.Obj("more1");
        foreach (GameObject go in new[] { rateButton, likeButton, moreButton }) go.AddComponent<Collider2D>();
        rateButton.AddComponent<rate>();
        likeButton.AddComponent<like>();
        moreButton.AddComponent<more1>();
        Host.Frame();
        Host.Tap(rateButton);
        Host.Tap(likeButton);
        Host.Tap(moreButton);
        // Each button must open its page once, in tap order, as World.openedUrls records them.
        Assert.Equal(new[] {
            "https://play.google.com/store/apps/details?id=com.dortetix.Sky.Fight",
            "https://www.facebook.com/examplegamestudio/?fref=ts",
            "http://redirect.example/com.dortetix.SkyFight&device=UNITY_ANDROID" }, World.openedUrls);
    }

    [Fact]
    public void BackButtonLeavesEachMenuSceneForTheOneBefore()
    {
        // From select_dokho, Escape goes to main and destroys the save object, keeping the music
        // holder.
        GameObject save = BackButtonScene("select_dokho");
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        Assert.True(save == null);
        Assert.NotNull(GameObject.Find("sound_controll_1"));

        BackButtonScene("main_map");
        controll_dk_map.check_click1 = true;
        // From main_map, Escape goes to select_dokho, clears check_click1 and puts Time.timeScale
        // back from 0.5 to 1.
        Time.timeScale = 0.5f;
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("select_dokho", SceneManager.GetActiveScene().name);
        Assert.False(controll_dk_map.check_click1);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(GameObject.Find("sound_controll_1"));

        BackButtonScene("main_nangcap");
        // From main_nangcap, Escape goes to main_map and writes the current score to
        // save_MBBG.txt, as setting_back_nangcap does.
        socre_timdiem.score = 55;
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("main_map", SceneManager.GetActiveScene().name);
        Assert.Contains("\"score_game\":55", File.ReadAllText(Path.Combine(Host.DataPath, "save_MBBG.txt")));
        Assert.NotNull(GameObject.Find("sound_controll_1"));
    }

    [Fact]
    public void BackButtonInMainClosesTheOpenPanelFirst()
    {
        Lay.Scene("main");
        Lay.Sound("sound_click_button");
        Overlay("setting_controll_main", "setting_exxit_main", "setting_more_main", "setting_resume_main");
        Lay.Script<controll_setting_main>("setting_controll_main");
        // The settings panel is opened by hand, with its background and more button shown, and the
        // menu locked.
        Piece("bg_den").SetActive(true);
        GameObject more = Piece("setting_click_all/setting_more_main");
        more.SetActive(true);
        more.GetComponent<Collider2D>().enabled = true;
        Collider2D[] menu = { Collider("click_setting_main", false), Collider("botton/play", false), Collider("about", false) };
        Lay.Hidden("setting_about/bg_den_about");
        GameObject exit = Lay.Hidden("setting_controll_EXIT/bg_den_m5");
        Lay.Script<back_mobile>("click_mobile");

        // Escape must close the open panel and unlock the menu without opening the exit dialog.
        Host.PressKey(KeyCode.Escape);
        Host.RunSeconds(0.2f);
        Assert.False(Piece("bg_den").activeSelf);
        Assert.False(more.activeSelf);
        Assert.False(more.GetComponent<Collider2D>().enabled);
        Assert.All(menu, c => Assert.True(c.enabled));
        Assert.False(exit.activeSelf);

        // With the about panel open, Escape must destroy it and keep the music, again leaving the
        // exit dialog closed.
        Lay.Obj("setting_about/bg_den_about").SetActive(true);
        Lay.Obj("sound_controll");
        controll_main.check_sound_map = false;
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Null(GameObject.Find("setting_about"));
        Assert.NotNull(GameObject.Find("sound_controll_1"));
        Assert.True(controll_main.check_sound_map);
        Assert.False(exit.activeSelf);
        Assert.Empty(World.errors);
    }

    [Fact]
    public void StartOnTheMapShowsTheLoadingPercentAndLoadsTheLevel()
    {
        // Stage 1 on the first difficulty loads main_demo, while stage 3 on that difficulty and
        // stage 1 on the third load main1.
        foreach ((int stage, int type, string level) in new[] { (3, 0, "main1"), (1, 0, "main_demo"), (1, 2, "main1") })
        {
            Lay.Scene("main_map");
            SaveLoad.savedValue = new savedClass { level = 1 };
            SaveLoad.savedLevel = new List<levelClass>();
            controll_dk_map.LV_thisMap = stage;
            controll_game.lever_game = stage;
            controll_game.the_loai = type;
            Lay.Script<controll_loading_game>("save_game_controll");
            Lay.Sound("sound_click_button");
            Lay.Obj("sound_controll");
            // Ten distinct sprites stand for the digits 0 to 9, so the assert can tell which digit
            // each num object shows.
            Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
            SpriteRenderer[] num = new[] { "num1", "num2", "num3" }.Select(n => Lay.Obj("loading/time/" + n).AddComponent<SpriteRenderer>()).ToArray();
            Lay.Script<time_loading_run>("loading/time", s => { s.newSprite = digits; s.num1 = num[0].gameObject; s.num2 = num[1].gameObject; s.num3 = num[2].gameObject; });
            GameObject loading = Lay.Obj("loading");
            GameObject slider = Lay.Obj("loading/slider"), icon = Lay.Obj("loading/icon"), time = Lay.Obj("loading/time");
            Lay.Script<loading_run_scennes>(loading, s => { s.loadSlider = slider; s.icon = icon; s.time_l = time; });
            loading.SetActive(false);
            GameObject start = Lay.Button("bg_den_main/click_start");
            start.GetComponent<click_main>().loading_run = loading;

            // The start tap shows the loading panel and writes the chosen stage into the save file
            // as level.
            Host.Tap(start);
            Assert.True(loading.activeSelf);
            Assert.Contains("\"level\":" + stage, File.ReadAllText(Path.Combine(Host.DataPath, "save_MBBG.txt")));
            Host.Frame();
            // After one frame the display reads 30, with num2 on digit 3, num3 on digit 0 and num1
            // hidden. sound_controll is gone and the level has not loaded yet. The level only
            // loads within two more frames.
            Assert.Same(digits[3], num[1].sprite);
            Assert.Same(digits[0], num[2].sprite);
            Assert.False(num[0].gameObject.activeSelf);
            Assert.Null(GameObject.Find("sound_controll"));
            Assert.Equal("main_map", SceneManager.GetActiveScene().name);
            Host.RunFrames(2);
            Assert.Equal(level, SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>A menu scene with its settings panels closed, the kept save object and the back button.</summary>
    static GameObject BackButtonScene(string scene)
    {
        // Both settings backgrounds are laid out hidden, so back_mobile finds no panel open and
        // leaves the scene.
        Lay.Scene(scene);
        SaveLoad.savedValue = null;
        Lay.Sound("sound_click_button");
        Lay.Obj("sound_controll");
        Lay.Hidden("setting_controll_main/bg_den");
        Lay.Hidden("setting_controll_nc/bg_den");
        Lay.Script<back_mobile>("click_mobile");
        // The caller gets the save object so it can check whether leaving destroyed it.
        return Lay.Script<controll_loading_game>("save_game_controll").gameObject;
    }

    static GameObject Tap(string path, bool enabled = true)
    {
        // The click sound is added only when missing, so several taps in one scene share one
        // source.
        if (GameObject.Find("sound_click_button") == null) Lay.Sound("sound_click_button");
        GameObject button = Lay.Button(path);
        // The collider state is set before the tap, which lets a caller tap a locked button on
        // purpose.
        button.GetComponent<Collider2D>().enabled = enabled;
        Host.Tap(button);
        return button;
    }

    static Collider2D Collider(string path, bool enabled = true)
    {
        Collider2D collider = Lay.Button(path).GetComponent<Collider2D>();
        // A collider is returned with a chosen state so asserts can later see a script flip it.
        collider.enabled = enabled;
        return collider;
    }

    /// <summary>The music and sound switches under setting_click_all, with their knobs.</summary>
    static (GameObject, GameObject, Transform, Transform) Switches(Sprite on, Sprite off)
    {
        // The knobs live under the click_* objects, apart from the tapped switches, and the
        // asserts read the knobs' sprite and x position.
        Transform musicKnob = Lay.Obj("setting_click_all/click_music_main1/setting_sound_music").transform;
        Transform soundKnob = Lay.Obj("setting_click_all/click_sound_main1/setting_sound_sound").transform;
        musicKnob.gameObject.AddComponent<SpriteRenderer>();
        soundKnob.gameObject.AddComponent<SpriteRenderer>();
        GameObject[] switches = new[] { "setting_music", "setting_sound" }.Select(name => Lay.Obj("setting_click_all/" + name)).ToArray();
        foreach (GameObject go in switches)
        {
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<Collider2D>();
            // Both switches get the same on and off sprites.
            Lay.Script<btnSound>(go, s => { s.musicOn = on; s.musicoff = off; });
        }
        // The tuple order is music switch, sound switch, music knob, sound knob.
        return (switches[0], switches[1], musicKnob, soundKnob);
    }

    static Text TypedText(string path, string text)
    {
        // The text starts hidden with uiTextRun attached, so the owning panel must show it. The
        // asserts expect it to end as the upper case of text.
        GameObject go = Lay.Hidden(path);
        go.AddComponent<Text>().text = text;
        go.AddComponent<uiTextRun>();
        return go.GetComponent<Text>();
    }

    /// <summary>A closed settings overlay: background, options, and its buttons hidden and locked.</summary>
    static void Overlay(string panel, params string[] buttons)
    {
        // Every background, option and switch piece is laid out hidden with a sprite renderer, so
        // alpha asserts have something to read.
        foreach (string part in new[] { "bg_den", "bg_den/duongngang", "setting_sound_options", "anm_saochay",
            "setting_click_all/click_sound_main1", "setting_click_all/click_sound_main1/setting_sound_sound",
            "setting_click_all/click_music_main1", "setting_click_all/click_music_main1/setting_sound_music" })
            Lay.Hidden(panel + "/" + part).AddComponent<SpriteRenderer>();
        // The caller's buttons plus the two switches each get an inactive, locked collider, so
        // opening the overlay must both show and unlock them.
        foreach (string button in buttons.Concat(new[] { "setting_sound", "setting_music" }))
        {
            Collider(panel + "/setting_click_all/" + button, false).gameObject.SetActive(false);
            Lay.Obj(panel + "/setting_click_all/" + button).AddComponent<SpriteRenderer>();
        }
    }

    /// <summary>
    /// The main settings panel is the default panel for piece lookups.
    /// </summary>
    static GameObject Piece(string path) { return Piece("setting_controll_main", path); }

    /// <summary>
    /// A piece is looked up under its panel because names such as bg_den occur under more than one
    /// panel.
    /// </summary>
    static GameObject Piece(string panel, string path) { return Lay.Under(GameObject.Find(panel), path); }
}
