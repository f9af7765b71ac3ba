/*
 * Checks that laying the save_game_controll script on a fresh main scene loads a written save file
 * into the static score and upgrade fields. It then expects SaveLoad.savedValue to be filled, with
 * a score of 0, on a second fresh scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartupTests
{
    [Fact]
    public void SaveGameControllRestoresProgressAtAwake()
    {
        Lay.Scene("main");
        Directory.CreateDirectory(Host.DataPath);
        // The eight upgrade values are the distinct numbers 1 to 8, so any key read into the wrong
        // static field changes the order and fails the array comparison below.
        File.WriteAllText(Path.Combine(Host.DataPath, "save_MBBG.txt"),
            "{\"score_game\":1234,\"nangcap_HP\":1,\"nangcap_DameDan\":2,\"nangcap_dancanh\":3,\"nangcap_laze\":4," +
            "\"nangcap_khien\":5,\"nangcap_tenlua\":6,\"nangcap_suchut\":7,\"nangcap_sieubom\":8}");
        // Cleared so the expected values can only come from the load the script performs when it
        // is laid.
        SaveLoad.savedValue = null;

        Lay.Script<controll_loading_game>("save_game_controll");

        Assert.Equal(1234, socre_timdiem.score);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new[] {
            script_char.bien_nangcap_HP, script_char.bien_nangcap_danchinh, script_char.bien_nangcap_dancanh,
            script_char.bien_nangcap_laze, script_char.bien_nangcap_khien, script_char.bien_nangcap_tenlua,
            script_char.bien_nangcap_bankinh, script_char.bien_nangcap_sieubom });

        // On the second fresh scene savedValue starts null again, so the NotNull check shows the
        // script itself created the record.
        Lay.Scene("main");
        SaveLoad.savedValue = null;
        Lay.Script<controll_loading_game>("save_game_controll");
        Assert.NotNull(SaveLoad.savedValue);
        Assert.Equal(0, SaveLoad.savedValue.score_game);
    }
}
