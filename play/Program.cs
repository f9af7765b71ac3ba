// The start: does what the engine does when the game launches. It builds the first scene, main,
// with the objects that scene's scripts look up, runs frames, taps the menu's play button and
// prints what happened.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Builds main's objects and only then runs the first frames, taps play and runs two more
    /// frames, printing the restored state in between; it always returns 0.
    /// </summary>
    static int Main()
    {
        Host.Reset("main");
        new GameObject("save_game_controll").AddComponent<controll_loading_game>();
        GameObject sound_controll = new GameObject("sound_controll");
        // nhacnen gets no clip here, and its clip name is printed below only while it is playing.
        AudioSource nhacnen = Source("nhacnen", sound_controll);
        Source("sound_MainmenuBGM", sound_controll).clip = new AudioClip { name = "MainmenuBGM" };
        sound_controll.AddComponent<controll_main>();
        new GameObject("sound_click_button").AddComponent<AudioSource>();
        GameObject play = new GameObject("play");
        play.AddComponent<CircleCollider2D>();
        play.AddComponent<click_main>();

        // RunSeconds rounds the seconds to a whole number of frames of World.FrameSeconds each.
        Host.RunSeconds(1f);
        Console.WriteLine("save folder: " + Application.persistentDataPath);
        Console.WriteLine("score restored: " + socre_timdiem.score);
        Console.WriteLine("upgrades restored: HP " + script_char.bien_nangcap_HP + ", gun " + script_char.bien_nangcap_danchinh
            + ", wing guns " + script_char.bien_nangcap_dancanh + ", laser " + script_char.bien_nangcap_laze
            + ", shield " + script_char.bien_nangcap_khien + ", rockets " + script_char.bien_nangcap_tenlua
            + ", magnet " + script_char.bien_nangcap_bankinh + ", super bomb " + script_char.bien_nangcap_sieubom);
        Console.WriteLine("menu music playing: " + (nhacnen.isPlaying ? "yes (" + nhacnen.clip.name + ")" : "no"));

        // Tap sends OnMouseDown only while play is live and has an enabled Collider2D, which is
        // why the CircleCollider2D is added above. LoadScene takes effect at the end of a frame,
        // so frames run before the active scene's name is read.
        Host.Tap(play);
        Host.RunFrames(2);
        Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().name);
        return 0;
    }

    /// <summary>
    /// Makes a named child of parent that carries an AudioSource, so each sound can be found by its
    /// own name under sound_controll.
    /// </summary>
    static AudioSource Source(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<AudioSource>();
    }
}
