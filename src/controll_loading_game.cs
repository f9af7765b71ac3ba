/*
 * Keeps the save data and the game's static state in step across scene loads. On the first Awake
 * it reads the save through SaveLoad and copies the score and eight upgrade values into
 * socre_timdiem and script_char; the save_ methods copy them back before writing. The two
 * end-of-run methods turn the run's coin and plane counts into percentages, set up to four 0/1
 * flags in controll_game.levClass.dk, merge them into the matching record in SaveLoad.savedLevel
 * and raise the stored progress. save_start trims duplicate records for the current map and type,
 * which the SingleOrDefault lookups depend on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

public class controll_loading_game : MonoBehaviour {
    /// <summary>
    /// DontDestroyOnLoad keeps this object across scene loads. The null check means disk is read
    /// only while SaveLoad.savedValue is unset, so an instance created later in the same process
    /// keeps the values already in memory. Unlike load_nangcap, this path leaves
    /// controll_game.lever_game unchanged.
    /// </summary>
    void Awake(){
        DontDestroyOnLoad(gameObject);
        if (SaveLoad.savedValue == null)
        {
            SaveLoad saveLoad = new SaveLoad();
            saveLoad.loadFile();
            saveLoad.loadLevel();
            // loadFile and loadLevel both run before this test. If savedValue is still null
            // afterwards, the score and upgrade values keep their defaults and an empty savedClass
            // is created, so every save method below has an object to write into.
            if (SaveLoad.savedValue != null)
            {
                socre_timdiem.score = SaveLoad.savedValue.score_game;
                script_char.bien_nangcap_danchinh = SaveLoad.savedValue.nangcap_DameDan;
                script_char.bien_nangcap_dancanh = SaveLoad.savedValue.nangcap_dancanh;
                script_char.bien_nangcap_HP = SaveLoad.savedValue.nangcap_HP;
                script_char.bien_nangcap_khien = SaveLoad.savedValue.nangcap_khien;
                script_char.bien_nangcap_laze = SaveLoad.savedValue.nangcap_laze;
                script_char.bien_nangcap_sieubom = SaveLoad.savedValue.nangcap_sieubom;
                script_char.bien_nangcap_tenlua = SaveLoad.savedValue.nangcap_tenlua;
                // The saved nangcap_suchut field feeds bien_nangcap_bankinh, and save_nangcap
                // writes it back through the same pair, so the pairing has to change on both sides
                // together.
                script_char.bien_nangcap_bankinh = SaveLoad.savedValue.nangcap_suchut;
            }
            else
            {
                SaveLoad.savedValue = new savedClass();
            }
        }
    }
    public void load_game(){
    }
    /// <summary>
    /// Calls only loadFile, not loadLevel. When savedValue is non-null afterwards, it overwrites
    /// the level, the score and all eight upgrade values in memory with what savedValue then holds.
    /// </summary>
    public void load_nangcap(){
        SaveLoad saveLoad = new SaveLoad();
        saveLoad.loadFile();
        if (SaveLoad.savedValue != null)
        {
            controll_game.lever_game = SaveLoad.savedValue.level;
            socre_timdiem.score = SaveLoad.savedValue.score_game;
            script_char.bien_nangcap_danchinh = SaveLoad.savedValue.nangcap_DameDan;
            script_char.bien_nangcap_dancanh = SaveLoad.savedValue.nangcap_dancanh;
            script_char.bien_nangcap_HP = SaveLoad.savedValue.nangcap_HP;
            script_char.bien_nangcap_khien = SaveLoad.savedValue.nangcap_khien;
            script_char.bien_nangcap_laze = SaveLoad.savedValue.nangcap_laze;
            script_char.bien_nangcap_bankinh = SaveLoad.savedValue.nangcap_suchut;
            script_char.bien_nangcap_sieubom = SaveLoad.savedValue.nangcap_sieubom;
            script_char.bien_nangcap_tenlua = SaveLoad.savedValue.nangcap_tenlua;
        }
    }
    /// <summary>
    /// Called when the boss dies. Flags are evaluated only for game type 0, and only when
    /// controll_game.lever_game equals the map being played. Other types go straight to the merge
    /// and progress steps with whatever levClass already holds.
    /// </summary>
    public void save_game_boss_die(){
        // This is the percent of spawned coins picked up, truncated by the int cast. Three of 4
        // gives 75 and earns only dk[0]; 4 of 4 gives 100 and earns dk[0] and dk[1].
        float phan_an_tien = ((float)script_char.an_tien / (float)controll_game.tien_sinh_ra) * 100;
        int phan_an_tinh_tien = (int) phan_an_tien;
        float phan_maybay_sinh_ra_char_die = ((float)controll_game.maybay_die / (float)controll_game.maybay_sinh) * 100;
        int phan_maybay_die = (int)phan_maybay_sinh_ra_char_die;


        if (controll_game.the_loai ==  0)
        {
            if (controll_game.lever_game == controll_dk_map.LV_thisMap)
            {
                    // Map 5 is judged on the coin percentage and every other map on the percentage
                    // of spawned planes destroyed. In both cases 70 or more sets dk[0], and
                    // exactly 100 also sets dk[1].
                    if (controll_dk_map.LV_thisMap == 5)
                    {
                        if (phan_an_tinh_tien >= 70)
                        {
                            controll_game.levClass.dk[0] = 1;
                        }
                        if (phan_an_tinh_tien == 100)
                        {
                            controll_game.levClass.dk[1] = 1;
                        }
                    }
                if (controll_dk_map.LV_thisMap != 5)
                {
                    if (phan_maybay_die >= 70)
                    {
                        controll_game.levClass.dk[0] = 1;
                    }
                    if (phan_maybay_die == 100)
                    {
                        controll_game.levClass.dk[1] = 1;
                    }
                }
                // dk[2] is earned when loading.cuusos_ok equals time_game.solan_sinhsos, which
                // includes both being 0. dk[3] is earned when script_char.HP_char_save is true.
                if (loading.cuusos_ok == time_game.solan_sinhsos)
                {
                    controll_game.levClass.dk[2] = 1;
                }
                if (script_char.HP_char_save == true)
                {
                    controll_game.levClass.dk[3] = 1;
                }
            }
            // Set on every type-0 boss kill, even when lever_game differs from the map, so it does
            // not depend on the flag checks above.
            controll_game.levClass.hero_boss_die = true;
        }
        // SingleOrDefault throws when two records share this map and type, which is why save_start
        // removes duplicates. The same query runs twice, once to test and once to fetch.
        if (SaveLoad.savedLevel.SingleOrDefault(s => s != null && s.level_map == controll_dk_map.LV_thisMap && s.type == controll_game.the_loai) != null)
        {
            var col = SaveLoad.savedLevel.SingleOrDefault(s => s != null && s.level_map == controll_dk_map.LV_thisMap && s.type == controll_game.the_loai);
            // The merge only turns flags on. A stored record of [1,0,0,1] merged with this run's
            // [0,1,0,0] becomes [1,1,0,1], so a later run never loses flags already earned.
            col.dk[0] = controll_game.levClass.dk[0] == 1 ? 1 : col.dk[0];
            col.dk[1] = controll_game.levClass.dk[1] == 1 ? 1 : col.dk[1];
            col.dk[2] = controll_game.levClass.dk[2] == 1 ? 1 : col.dk[2];
            col.dk[3] = controll_game.levClass.dk[3] == 1 ? 1 : col.dk[3];
        }
        else
        {
            // The list stores the levClass reference itself, not a copy, so later changes to
            // controll_game.levClass in this session also change the stored record.
            if (controll_game.levClass == null)
            {
                controll_game.levClass = new levelClass();
                controll_game.levClass.level_map = controll_dk_map.LV_thisMap;
                controll_game.levClass.type = controll_game.the_loai;
            }
            SaveLoad.savedLevel.Add(controll_game.levClass);
        }
        SaveLoad saveLoad = new SaveLoad();
        if (SaveLoad.savedValue == null)
        {
            SaveLoad.savedValue = new savedClass();
        }
        
        // Progress is raised only when at least one flag is set. Game types 0, 1 and 2 each keep
        // their furthest level in level_qua_map1, 2 and 3, and the value only grows: a stored 4
        // with lever_game 3 stays 4.
        if (controll_game.levClass.dk[0] == 1 || controll_game.levClass.dk[1] == 1 || controll_game.levClass.dk[2] == 1 || controll_game.levClass.dk[3] == 1)
        {
            if (controll_game.the_loai == 0) {
                if (SaveLoad.savedValue.level_qua_map1 < controll_game.lever_game)
                {
                    SaveLoad.savedValue.level_qua_map1 = controll_game.lever_game;
                }
                else if (SaveLoad.savedValue.level_qua_map1 >= controll_game.lever_game)
                {

                }
            }
            if (controll_game.the_loai == 1)
            {
                if (SaveLoad.savedValue.level_qua_map2 < controll_game.lever_game)
                {
                    SaveLoad.savedValue.level_qua_map2 = controll_game.lever_game;
                }
                else if (SaveLoad.savedValue.level_qua_map2 >= controll_game.lever_game)
                {

                }
            }
            if (controll_game.the_loai == 2)
            {
                if (SaveLoad.savedValue.level_qua_map3 < controll_game.lever_game)
                {
                    SaveLoad.savedValue.level_qua_map3 = controll_game.lever_game;
                }
                else if (SaveLoad.savedValue.level_qua_map3 >= controll_game.lever_game)
                {

                }
            }
        }
        // Only saveLevel is called here, whereas save_nangcap calls saveFile and save_start calls
        // both.
        SaveLoad.savedValue.score_game = socre_timdiem.score;
        saveLoad.saveLevel();
        Debug.Log(1234);
    }
    /// <summary>
    /// Called when the player dies. It computes the same percentages and can turn on dk[0] and
    /// dk[1] under the same thresholds. It never sets dk[2], dk[3] or hero_boss_die, and it raises
    /// savedValue.level instead of a level_qua_map field.
    /// </summary>
    public void save_game_char_die(){
        float phan_an_tien = ((float)script_char.an_tien / (float)controll_game.tien_sinh_ra) * 100;
        int phan_an_tinh_tien = (int)phan_an_tien;
        float phan_maybay_sinh_ra_char_die = ((float)controll_game.maybay_die / (float)controll_game.maybay_sinh) * 100;
        int phan_maybay_die = (int)phan_maybay_sinh_ra_char_die;


        if (controll_game.the_loai == 0)
        {
            if (controll_game.lever_game == controll_dk_map.LV_thisMap)
            {
                    if (controll_dk_map.LV_thisMap == 5)
                    {
                        // On a miss the flag keeps its current value, so a flag earned earlier in
                        // the same session stays 1.
                        if (phan_an_tinh_tien >= 70)
                        {
                            controll_game.levClass.dk[0] = 1;
                        }
                        else if (controll_game.levClass.dk[0] == 0)
                        {
                            controll_game.levClass.dk[0] = 0;
                        }
                        if (phan_an_tinh_tien == 100)
                        {
                            controll_game.levClass.dk[1] = 1;
                        }
                        else if (controll_game.levClass.dk[1] == 0)
                        {
                            controll_game.levClass.dk[1] = 0;
                        }
                    }
                if (controll_dk_map.LV_thisMap != 5 && controll_game.levClass != null)
                {
                    if (phan_maybay_die >= 70)
                    {
                        controll_game.levClass.dk[0] = 1;
                    }
                    else if (controll_game.levClass.dk[0] == 0)
                    {
                        controll_game.levClass.dk[0] = 0;
                    }
                    if (phan_maybay_die == 100)
                    {
                        controll_game.levClass.dk[1] = 1;
                    }
                    else if (controll_game.levClass.dk[1] == 0)
                    {
                        controll_game.levClass.dk[1] = 0;
                    }
                }
                if (controll_game.levClass.dk[2] == 0)
                {
                    controll_game.levClass.dk[2] = 0;
                }
                if (controll_game.levClass.dk[3] == 0)
                {
                    controll_game.levClass.dk[3] = 0;
                }
            }
            if(controll_game.levClass != null){
                if (controll_game.levClass.hero_boss_die == false)
                {
                    controll_game.levClass.hero_boss_die = false;
                }
            }
            
        }
        // This is the same duplicate-sensitive lookup and on-only merge as in save_game_boss_die.
        if (SaveLoad.savedLevel.SingleOrDefault(s => s != null && s.level_map == controll_dk_map.LV_thisMap && s.type == controll_game.the_loai) != null)
        {
            var col = SaveLoad.savedLevel.SingleOrDefault(s => s != null && s.level_map == controll_dk_map.LV_thisMap && s.type == controll_game.the_loai);
            col.dk[0] = controll_game.levClass.dk[0] == 1 ? 1 : col.dk[0];
            col.dk[1] = controll_game.levClass.dk[1] == 1 ? 1 : col.dk[1];
            col.dk[2] = controll_game.levClass.dk[2] == 1 ? 1 : col.dk[2];
            col.dk[3] = controll_game.levClass.dk[3] == 1 ? 1 : col.dk[3];
        }
        else
        {
            if (controll_game.levClass == null)
            {
                controll_game.levClass = new levelClass();
                controll_game.levClass.level_map = controll_dk_map.LV_thisMap;
                controll_game.levClass.type = controll_game.the_loai;
            }
            SaveLoad.savedLevel.Add(controll_game.levClass);
        }
        SaveLoad saveLoad = new SaveLoad();
        if (SaveLoad.savedValue == null)
        {
            SaveLoad.savedValue = new savedClass();
        }
        // Unlike the boss-kill path, progress here does not depend on any flag. savedValue.level
        // becomes the larger of its stored value and lever_game.
        if (SaveLoad.savedValue.level < controll_game.lever_game)
        {
            SaveLoad.savedValue.level = controll_game.lever_game;
        }
        SaveLoad.savedValue.score_game = socre_timdiem.score;
        saveLoad.saveLevel();
    }
    /// <summary>
    /// Writes the score and the eight upgrade values back through the same field pairs that Awake
    /// and load_nangcap read, then calls saveFile only.
    /// </summary>
    public void save_nangcap(){
        SaveLoad saveLoad = new SaveLoad();
        if (SaveLoad.savedValue == null)
        {
            SaveLoad.savedValue = new savedClass();
        }
        SaveLoad.savedValue.score_game = socre_timdiem.score;
        SaveLoad.savedValue.nangcap_DameDan = script_char.bien_nangcap_danchinh;
        SaveLoad.savedValue.nangcap_dancanh = script_char.bien_nangcap_dancanh;
        SaveLoad.savedValue.nangcap_HP = script_char.bien_nangcap_HP;
        SaveLoad.savedValue.nangcap_khien = script_char.bien_nangcap_khien;
        SaveLoad.savedValue.nangcap_laze = script_char.bien_nangcap_laze;
        SaveLoad.savedValue.nangcap_suchut = script_char.bien_nangcap_bankinh;
        SaveLoad.savedValue.nangcap_sieubom = script_char.bien_nangcap_sieubom;
        SaveLoad.savedValue.nangcap_tenlua = script_char.bien_nangcap_tenlua;
        saveLoad.saveFile();
    }
    /// <summary>
    /// Called at stage start. It raises savedValue.level to lever_game, then registers one record
    /// for the current map and type in savedLevel so the end-of-run merges can find it. It writes
    /// through both saveLevel and saveFile.
    /// </summary>
    public void save_start() {
        SaveLoad saveLoad = new SaveLoad();
        if (SaveLoad.savedValue == null)
        {
            SaveLoad.savedValue = new savedClass();
            SaveLoad.savedValue.level = controll_game.lever_game;
        }
        else if (SaveLoad.savedValue.level < controll_game.lever_game)
        {
            SaveLoad.savedValue.level = controll_game.lever_game;
        }
        if (SaveLoad.savedValue == null)
        {
            SaveLoad.savedValue = new savedClass();
        }
        if (SaveLoad.savedValue.level < controll_game.lever_game)
        {
            SaveLoad.savedValue.level = controll_game.lever_game;
        }
        // If savedLevel is null, no record is registered, but both writes still run.
        if (SaveLoad.savedLevel != null)
        {
            if (SaveLoad.savedLevel.Count != 0)
            {
                List<levelClass> sameMapRecords = SaveLoad.savedLevel.Where(s => s != null && s.level_map == controll_dk_map.LV_thisMap && s.type == controll_game.the_loai).ToList();
                // When duplicates exist all but the last are removed, so the SingleOrDefault below
                // finds at most one.
                for (int i = 0; i < sameMapRecords.Count - 1; i++) {
                    SaveLoad.savedLevel.Remove(sameMapRecords[i]);
                }
                var col = SaveLoad.savedLevel.SingleOrDefault(s => s != null && s.level_map == controll_dk_map.LV_thisMap && s.type == controll_game.the_loai);
                // When no record exists yet, the current levClass is added by reference, after
                // being created for this map and type if it was null.
                if (col == null)
                {
                    if (controll_game.levClass == null)
                    {
                        controll_game.levClass = new levelClass();
                        controll_game.levClass.level_map = controll_dk_map.LV_thisMap;
                        controll_game.levClass.type = controll_game.the_loai;
                    }
                    SaveLoad.savedLevel.Add(controll_game.levClass);
                }
            }
            else
            {
                if (controll_game.levClass == null)
                {
                    controll_game.levClass = new levelClass();
                    controll_game.levClass.level_map = controll_dk_map.LV_thisMap;
                    controll_game.levClass.type = controll_game.the_loai;
                }
                SaveLoad.savedLevel.Add(controll_game.levClass);
            }
        }
        saveLoad.saveLevel();
        saveLoad.saveFile();
    }
    /// <summary>
    /// Writes only the current score into savedValue and calls saveLevel; no other field is
    /// changed.
    /// </summary>
    public void saver_demo(){
        SaveLoad saveLoad = new SaveLoad();
        if (SaveLoad.savedValue == null)
        {
            SaveLoad.savedValue = new savedClass();
        }
        SaveLoad.savedValue.score_game = socre_timdiem.score;
        saveLoad.saveLevel();
    }
    public void saver_outgame(){
    }
}
