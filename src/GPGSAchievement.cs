/*
 * Holds a shared table of achievement id strings, read through the static field without creating
 * an instance.
 */
using UnityEngine;

public class GPGSAchievement
{
    /// <summary>
    /// Twenty-six entries in order, so positions run from 0 to 25 and any other index throws; the
    /// array is public and writable, so any code can change its entries.
    /// </summary>
    public static string[] AchievementArray = new string[]
    {
        "YOUR_ACHIEVEMENT_ID_01",
        "YOUR_ACHIEVEMENT_ID_02",
        "YOUR_ACHIEVEMENT_ID_03",
        "YOUR_ACHIEVEMENT_ID_04",
        "YOUR_ACHIEVEMENT_ID_05",
        "YOUR_ACHIEVEMENT_ID_06",
        "YOUR_ACHIEVEMENT_ID_07",
        "YOUR_ACHIEVEMENT_ID_08",
        "YOUR_ACHIEVEMENT_ID_09",
        "YOUR_ACHIEVEMENT_ID_10",
        "YOUR_ACHIEVEMENT_ID_11",
        "YOUR_ACHIEVEMENT_ID_12",
        "YOUR_ACHIEVEMENT_ID_13",
        "YOUR_ACHIEVEMENT_ID_14",
        "YOUR_ACHIEVEMENT_ID_15",
        "YOUR_ACHIEVEMENT_ID_16",
        "YOUR_ACHIEVEMENT_ID_17",
        "YOUR_ACHIEVEMENT_ID_18",
        "YOUR_ACHIEVEMENT_ID_19",
        "YOUR_ACHIEVEMENT_ID_20",
        "YOUR_ACHIEVEMENT_ID_21",
        "YOUR_ACHIEVEMENT_ID_22",
        "YOUR_ACHIEVEMENT_ID_23",
        "YOUR_ACHIEVEMENT_ID_24",
        "YOUR_ACHIEVEMENT_ID_25",
        "YOUR_ACHIEVEMENT_ID_26",
    };
}
