/*
 * Holds game-wide state as statics: an in-memory level number with its tier, counters and flags
 * stored in PlayerPrefs, and per-level high scores and stars. The stored properties and methods
 * read and write PlayerPrefs directly on each access, with no cached copy, so every caller sees
 * the latest saved value. A missing PlayerPrefs key reads as 0, so new players start with zero
 * counts, audio off and comic unseen.
 */
using UnityEngine;

/// <summary>
/// 
/// info: this is a global script, and contains references to static variables.
/// 
/// </summary>
/// 
public class GLOBAL : MonoBehaviour {


    #region VARIABLES and PROPERTIES
    /// <summary>
    /// Current level, kept only in memory, so it resets each run; ITier is derived from it on every
    /// read.
    /// </summary>
    public static int iLevel;
    public static int ITier
    {

        // Groups levels in bands of ten. For example, iLevel 15 gives tier 2 and iLevel 31 gives
        // tier 4. Level 0 or a negative level falls into tier 1.
        get
        {
            if (iLevel < 11)
            {
                return 1;
            }
            else if(iLevel > 10 && iLevel < 21)
            {
                return 2;
            }
            else if (iLevel > 20 && iLevel < 31)
            {
                return 3;
            }
            else if (iLevel > 30)
            {
                return 4;
            }

            return 0;
        }
    }

    public static int IGummixEaten
    {
        get
        {
            // Reads 0 until the key has been saved once.
            return PlayerPrefs.GetInt("IGummixEaten");

        }
        set
        {
            int gummixEaten = PlayerPrefs.GetInt("IGummixEaten") + 1;
            PlayerPrefs.SetInt("IGummixEaten", gummixEaten);
        }


    }

    public static int ITotalKMs
    {
        get
        {
            return PlayerPrefs.GetInt("TotalKMs");

        }
        set
        {
            int totalKms = PlayerPrefs.GetInt("TotalKMs") + 1;
            PlayerPrefs.SetInt("TotalKMs", totalKms);
        }
    }

    public static bool bAudio
    {
        get
        {
            // Stored as 0 or 1. Any other stored value, or no key at all, reads as false.
            switch (PlayerPrefs.GetInt("bAudio"))
            {
                case 0:
                    return false;
                case 1:
                    return true;
            }
            return false;

        }
        set
        {
            switch (value)
            {
                case false:
                    PlayerPrefs.SetInt("bAudio", 0);
                    break;
                case true:
                    PlayerPrefs.SetInt("bAudio", 1);
                    break;
            }

        }
    }

    /// <summary>
    /// These two flags, unlike the ones around them, are not persisted and reset with each run.
    /// </summary>
    public static bool bTutorial;
    public static bool bStoryEnd;

    public static bool bShowedComic
    {
        get
        {
            switch (PlayerPrefs.GetInt("bShowedComic"))
            {
                case 0:
                    return false;
                case 1:
                    return true;
            }
            return false;

        }
        set
        {
            switch (value)
            {
                case false:
                    PlayerPrefs.SetInt("bShowedComic", 0);
                    break;
                case true:
                    PlayerPrefs.SetInt("bShowedComic", 1);
                    break;
            }

        }
    }


    public static bool bFacebookReauthorized;
    #endregion
    #region Score, star, cash methods
    public static void SetHighScore(int level, int score)
    {
        // The key is built from the level, so level 3 uses "HighScore_Level3". The new score
        // overwrites the old one without comparing them.
        PlayerPrefs.SetInt("HighScore_Level" + level, score);
    }

    public static int GetHighScore(int level)
    {
        int score = PlayerPrefs.GetInt("HighScore_Level" + level);
        return score;

    }

    public static void SetStars(int level, int score)
    {
        PlayerPrefs.SetInt("HighStars_Level" + level, score);
    }

    public static int GetStars(int level)
    {
        int score = PlayerPrefs.GetInt("HighStars_Level" + level);
        return score;

    }

    public static int GetTotalStars()
    {
        int collectionStars = 0;
            // Sums levels 0 through 40 (41 keys). A level with no stored stars adds 0.
            for(int i = 0; i < 41; i++)
            {
                collectionStars += GetStars(i);
            }
   

        return collectionStars;
    }

    public static int GetTotalGameScore()
    {
        int collectionScore = 0;
        // Sums levels 1 through 40. A level with no stored score adds 0.
        for (int i = 1; i < 41; i++)
        {
            collectionScore += GetHighScore(i);
        }


        return collectionScore;
    }

    #endregion

}
