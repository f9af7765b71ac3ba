/*
 * Keeps game progress in two static fields and writes each to its own JSON text file under
 * Application.persistentDataPath: savedValue, a savedClass of level, score, star and upgrade
 * counts, through saveFile and loadFile, and savedLevel, a list of levelClass records, through
 * saveLevel and loadLevel. JsonUtility writes objects rather than a bare list, so saveLevel wraps
 * the list in levelListClass and loadLevel unwraps it. The load methods do nothing when the file
 * is missing, so the static fields keep whatever they held.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;


[System.Serializable]
public class savedClass
{
    public int level;
    public int level_qua_map1;
    public int level_qua_map2;
    public int level_qua_map3;
    public int score_game;
    public int nangcap_HP;
    public int nangcap_DameDan;
    public int nangcap_dancanh;
    public int nangcap_laze;
    public int nangcap_khien;
    public int nangcap_tenlua;
    public int nangcap_suchut;
    public int nangcap_sieubom;
    public int star;
}
//phuong an 2  - luu trữ theo level và sao.
[System.Serializable]
public class levelClass
{
    public int level_map;
    public int[] dk = new int[4]; //[0] - điểm số, [1] - tiêu diệt máy bay, [2] diệt rác, [3] giết boss.
    public int type; // 0 là k có sao, 1 là sao đồng, 2 là sao bạc,3 là sao vàng.
    public bool hero_boss_die;//xem có triệu hồi boss k;
}

[System.Serializable]
public class levelListClass
{
    /// <summary>
    /// As the only field, it makes the file read {"items":[...]}; levelClass must stay Serializable
    /// for its entries to be written.
    /// </summary>
    public List<levelClass> items;
}

public class SaveLoad
{
    /// <summary>
    /// Null until loadFile reads a file or other code assigns it; loadFile replaces the whole
    /// object, and any field missing from the JSON gets its default.
    /// </summary>
    public static savedClass savedValue;

    /// <summary>
    /// Starts as an empty list, but loadLevel can set it to null.
    /// </summary>
    public static List<levelClass> savedLevel = new List<levelClass>();

    static void SetEnvironmentVariables()
    {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
    }

    public void saveFile()
    {
        SetEnvironmentVariables();
        string destination = Application.persistentDataPath + ("/save_MBBG.txt");
        if (File.Exists(Application.persistentDataPath + ("/save_MBBG.txt")))
            File.Delete(Application.persistentDataPath + ("/save_MBBG.txt"));

        File.WriteAllText(Application.persistentDataPath + ("/save_MBBG.txt"), JsonUtility.ToJson(SaveLoad.savedValue));
    }



    public void loadFile()
    {
        SetEnvironmentVariables();
        string destination = Application.persistentDataPath + ("/save_MBBG.txt");
        if (File.Exists(Application.persistentDataPath + ("/save_MBBG.txt")))
        {
            string json = File.ReadAllText(Application.persistentDataPath + ("/save_MBBG.txt"));
            SaveLoad.savedValue = JsonUtility.FromJson<savedClass>(json);
        }
    }

    public void saveLevel()
    {
        SetEnvironmentVariables();
        string destination = Application.persistentDataPath + ("/save_level.txt");
        if (File.Exists(Application.persistentDataPath + ("/save_level.txt")))
            File.Delete(Application.persistentDataPath + ("/save_level.txt"));

        levelListClass list = new levelListClass();
        // items refers to savedLevel itself, not a copy.
        list.items = SaveLoad.savedLevel;
        File.WriteAllText(Application.persistentDataPath + ("/save_level.txt"), JsonUtility.ToJson(list));
    }



    public void loadLevel()
    {
        SetEnvironmentVariables();
        string destination = Application.persistentDataPath + ("/save_level.txt");
        if (File.Exists(Application.persistentDataPath + ("/save_level.txt")))
        {
            string json = File.ReadAllText(Application.persistentDataPath + ("/save_level.txt"));
            levelListClass list = JsonUtility.FromJson<levelListClass>(json);
            // If FromJson yields null, savedLevel becomes null rather than an empty list, so code
            // reading it after a load must allow for null.
            SaveLoad.savedLevel = list != null ? list.items : null;
        }
    }
}
