/*
 * Keeps a Buying flag and stores sound on or off as PlayerPrefs int "Sound", read as on when
 * unset.
 */
using UnityEngine;

public static class Database
{
    public static bool Buying { get; set; }

    public static bool LoadSound()
    {
        return PlayerPrefs.GetInt("Sound", 1) == 1;
    }

    public static void SaveSound(bool sound)
    {
        PlayerPrefs.SetInt("Sound", sound ? 1 : 0);
    }
}
