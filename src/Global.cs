/*
 * Keeps the game's saved settings, progress, inventory and survival stats in Unity's PlayerPrefs
 * store, behind static properties of one static class. Every getter reads its key fresh from
 * PlayerPrefs, and every setter writes it straight back, so no value is cached here and code
 * anywhere sees the latest write. A key that was never set reads as 0 (or 0f), so a fresh install
 * starts with every counter, flag and stat at zero. Most properties map to a key spelled like the
 * property, but a few map to a differently named or shared key. The one field at the end is held
 * in memory only and is not saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static and never instantiated, so access looks like Global.GOLD; as with all PlayerPrefs calls,
/// these properties are meant to be used from Unity's main thread.
/// </summary>
public static class Global
{

    /// <summary>
    /// Int flags like this hold whatever number callers store; nothing here limits the value to 0
    /// or 1, and an unset key gives 0.
    /// </summary>
    public static int ads
    {
        set
        {
            // PlayerPrefs keeps the write in memory, and Unity stores it to disk on
            // PlayerPrefs.Save or on a normal application quit.
            PlayerPrefs.SetInt("ads", value);
        }
        get
        {
            // GetInt with no default argument returns 0 when the key is missing, which is the
            // starting value for every int property in this class.
            return PlayerPrefs.GetInt("ads");
        }
    }

    public static int Firebase
    {
        set
        {
            PlayerPrefs.SetInt("Firebase", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Firebase");
        }
    }

    /// <summary>
    /// Kept under "FishCnt", a different key from FISH below, so the two counts are stored and
    /// changed independently.
    /// </summary>
    public static int FishCnt
    {
        set
        {
            PlayerPrefs.SetInt("FishCnt", value);
        }
        get
        {
            return PlayerPrefs.GetInt("FishCnt");
        }
    }


    /// <summary>
    /// Reads and writes the "GOLD_PURCHAISING" key, the same key used by GOLD_PURCHAISING, so
    /// setting either property changes what the other returns; for example, SECOND_GUN = 1 makes
    /// GOLD_PURCHAISING read 1.
    /// </summary>
    public static int SECOND_GUN
    {
        set
        {
            PlayerPrefs.SetInt("GOLD_PURCHAISING", value);
        }
        get
        {
            return PlayerPrefs.GetInt("GOLD_PURCHAISING");
        }
    }

    public static int OPEN_LEVELS
    {
        set
        {
            PlayerPrefs.SetInt("OPEN_LEVELS", value);
        }
        get
        {
            return PlayerPrefs.GetInt("OPEN_LEVELS");
        }
    }

    public static int ENDLESS_AMO
    {
        set
        {
            PlayerPrefs.SetInt("ENDLESS_AMO", value);
        }
        get
        {
            return PlayerPrefs.GetInt("ENDLESS_AMO");
        }
    }


    public static int ENDLESS_BAIT
    {
        set
        {
            PlayerPrefs.SetInt("ENDLESS_BAIT", value);
        }
        get
        {
            return PlayerPrefs.GetInt("ENDLESS_BAIT");
        }
    }
    public static int ENDLESS_AMO_DIS
    {
        set
        {
            PlayerPrefs.SetInt("ENDLESS_AMO_DIS", value);
        }
        get
        {
            return PlayerPrefs.GetInt("ENDLESS_AMO_DIS");
        }
    }


    public static int ENDLESS_BAIT_DIS
    {
        set
        {
            PlayerPrefs.SetInt("ENDLESS_BAIT_DIS", value);
        }
        get
        {
            return PlayerPrefs.GetInt("ENDLESS_BAIT_DIS");
        }
    }
    /// <summary>
    /// Stored as an int and read back as written; 0 until something sets it.
    /// </summary>
    public static int isInterReq
    {
        set
        {
            PlayerPrefs.SetInt("isInterReq", value);
        }
        get
        {
            return PlayerPrefs.GetInt("isInterReq");
        }
    }


    /// <summary>
    /// Shares its key with SECOND_GUN above, so both names are views of one stored number.
    /// </summary>
    public static int GOLD_PURCHAISING
    {
        set
        {
            PlayerPrefs.SetInt("GOLD_PURCHAISING", value);
        }
        get
        {
            return PlayerPrefs.GetInt("GOLD_PURCHAISING");
        }
    }

    /// <summary>
    /// A compound update such as GOLD += 50 runs the getter and then the setter, which is two
    /// PlayerPrefs calls; starting from 100, it reads 100 and writes 150. The int arithmetic is
    /// unchecked by default, so a sum beyond int.MaxValue wraps negative instead of throwing.
    /// </summary>
    public static int GOLD
    {
        set
        {
            PlayerPrefs.SetInt("GOLD", value);
        }
        get
        {
            return PlayerPrefs.GetInt("GOLD");
        }
    }

    public static int NeedHelp
    {
        set
        {
            PlayerPrefs.SetInt("NeedHelp", value);
        }
        get
        {
            return PlayerPrefs.GetInt("NeedHelp");
        }
    }

    public static int AllowLevel
    {
        set
        {
            PlayerPrefs.SetInt("AllowLevel", value);
        }
        get
        {
            return PlayerPrefs.GetInt("AllowLevel");
        }
    }

    /// <summary>
    /// Distinct from OPEN_LEVELS and AllowLevel; each of the three is its own key with its own
    /// value.
    /// </summary>
    public static int level
    {
        set
        {
            PlayerPrefs.SetInt("level", value);
        }
        get
        {
            return PlayerPrefs.GetInt("level");
        }
    }



    public static int gamelenght
    {
        set
        {
            PlayerPrefs.SetInt("gamelenght", value);
        }
        get
        {
            return PlayerPrefs.GetInt("gamelenght");
        }
    }


    public static int hrad
    {
        set
        {
            PlayerPrefs.SetInt("hrad", value);
        }
        get
        {
            return PlayerPrefs.GetInt("hrad");
        }
    }




    /// <summary>
    /// A plain stored int; any meaning of 0 versus nonzero comes from callers.
    /// </summary>
    public static int loadSavedGame
    {
        set
        {
            PlayerPrefs.SetInt("loadSavedGame", value);
        }
        get
        {
            return PlayerPrefs.GetInt("loadSavedGame");
        }
    }


    public static int rating
    {
        set
        {
            PlayerPrefs.SetInt("rating", value);
        }
        get
        {
            return PlayerPrefs.GetInt("rating");
        }
    }
    

    public static int MONEY
    {
        set
        {
            PlayerPrefs.SetInt("MONEY", value);
        }
        get
        {
            return PlayerPrefs.GetInt("MONEY");
        }
    }

    public static int SCORE
    {
        set
        {
            PlayerPrefs.SetInt("SCORE", value);
        }
        get
        {
            return PlayerPrefs.GetInt("SCORE");
        }
    }

    public static int diff
    {
        set
        {
            PlayerPrefs.SetInt("diff", value);
        }
        get
        {
            return PlayerPrefs.GetInt("diff");
        }
    }


    /// <summary>
    /// The property name ends in 1, but the key is "GRAF", so any code that reads "GRAF" directly
    /// from PlayerPrefs sees the same value.
    /// </summary>
    public static int GRAF1
    {
        set
        {
            PlayerPrefs.SetInt("GRAF", value);
        }
        get
        {
            return PlayerPrefs.GetInt("GRAF");
        }
    }


    /// <summary>
    /// The saved position is split over three float keys, so storing a Vector3 takes three separate
    /// setter calls, and reading one back takes three getter calls. GetFloat returns 0f for a
    /// missing key, so an unsaved position reads as the origin.
    /// </summary>
    public static float POSX
    {
        set
        {
            PlayerPrefs.SetFloat("POSX", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("POSX");
        }
    }
    public static float POSY
    {
        set
        {
            PlayerPrefs.SetFloat("POSY", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("POSY");
        }
    }
    public static float POSZ
    {
        set
        {
            PlayerPrefs.SetFloat("POSZ", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("POSZ");
        }
    }

    /// <summary>
    /// The survival stats HEALTH, COLD and HUNGRY are floats with no clamping here; a value such as
    /// -5f or 250f is stored and returned unchanged.
    /// </summary>
    public static float HEALTH
    {
        set
        {
            PlayerPrefs.SetFloat("HEALTH", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("HEALTH");
        }
    }

    public static float COLD
    {
        set
        {
            PlayerPrefs.SetFloat("COLD", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("COLD");
        }
    }

    public static float HUNGRY
    {
        set
        {
            PlayerPrefs.SetFloat("HUNGRY", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("HUNGRY");
        }
    }


    /// <summary>
    /// The game clock is split into seconds and hours kept as floats and days kept as an int under
    /// GTIME_DAY, so fractional seconds and hours survive a save while days stay whole.
    /// </summary>
    public static float GTIME_SEC
    {
        set
        {
            PlayerPrefs.SetFloat("GTIME_SEC", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("GTIME_SEC");
        }
    }


    public static float GTIME_HOUR
    {
        set
        {
            PlayerPrefs.SetFloat("GTIME_HOUR", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("GTIME_HOUR");
        }
    }


    /// <summary>
    /// Uses SetInt and GetInt, unlike the two float time keys above, so callers converting between
    /// them must cast.
    /// </summary>
    public static int GTIME_DAY
    {
        set
        {
            PlayerPrefs.SetInt("GTIME_DAY", value);
        }
        get
        {
            return PlayerPrefs.GetInt("GTIME_DAY");
        }
    }

    
    

    /// <summary>
    /// BULLET and CLIP are separate int keys; this class does not keep them consistent with each
    /// other.
    /// </summary>
    public static int BULLET
    {
        set
        {
            PlayerPrefs.SetInt("BULLET", value);
        }
        get
        {
            return PlayerPrefs.GetInt("BULLET");
        }
    }

    public static int CLIP
    {
        set
        {
            PlayerPrefs.SetInt("CLIP", value);
        }
        get
        {
            return PlayerPrefs.GetInt("CLIP");
        }
    }

    /// <summary>
    /// Stored as a float, unlike FISH below, so fractional amounts are kept.
    /// </summary>
    public static float TREE
    {
        set
        {
            PlayerPrefs.SetFloat("TREE", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("TREE");
        }
    }

    public static int FISH
    {
        set
        {
            PlayerPrefs.SetInt("FISH", value);
        }
        get
        {
            return PlayerPrefs.GetInt("FISH");
        }
    }

    public static float MEAT
    {
        set
        {
            PlayerPrefs.SetFloat("MEAT", value);
        }
        get
        {
            return PlayerPrefs.GetFloat("MEAT");
        }
    }

    /// <summary>
    /// Holds a number; the mapping from number to weapon lives in the code that reads it.
    /// </summary>
    public static int CUR_GUN
    {
        set
        {
            PlayerPrefs.SetInt("CUR_GUN", value);
        }
        get
        {
            return PlayerPrefs.GetInt("CUR_GUN");
        }
    }

    /// <summary>
    /// One int per animal type under its own key; these three are read and written independently of
    /// each other.
    /// </summary>
    public static int isBearEnemy
    {
        set
        {
            PlayerPrefs.SetInt("isBearEnemy", value);
        }
        get
        {
            return PlayerPrefs.GetInt("isBearEnemy");
        }
    }


    public static int isWolfEnemy
    {
        set
        {
            PlayerPrefs.SetInt("isWolfEnemy", value);
        }
        get
        {
            return PlayerPrefs.GetInt("isWolfEnemy");
        }
    }


    public static int isBoarEnemy
    {
        set
        {
            PlayerPrefs.SetInt("isBoarEnemy", value);
        }
        get
        {
            return PlayerPrefs.GetInt("isBoarEnemy");
        }
    }



    /// <summary>
    /// Per-item counters, each its own int key starting at 0; decrementing below 0 is not prevented
    /// here.
    /// </summary>
    public static int MormishCnt
    {
        set
        {
            PlayerPrefs.SetInt("MormishCnt", value);
        }
        get
        {
            return PlayerPrefs.GetInt("MormishCnt");
        }
    }

    public static int MotilCnt
    {
        set
        {
            PlayerPrefs.SetInt("MotilCnt", value);
        }
        get
        {
            return PlayerPrefs.GetInt("MotilCnt");
        }
    }

    public static int MalekCnt
    {
        set
        {
            PlayerPrefs.SetInt("MalekCnt", value);
        }
        get
        {
            return PlayerPrefs.GetInt("MalekCnt");
        }
    }

    public static int OparishCnt
    {
        set
        {
            PlayerPrefs.SetInt("OparishCnt", value);
        }
        get
        {
            return PlayerPrefs.GetInt("OparishCnt");
        }
    }

    public static int KukuruzaCnt
    {
        set
        {
            PlayerPrefs.SetInt("KukuruzaCnt", value);
        }
        get
        {
            return PlayerPrefs.GetInt("KukuruzaCnt");
        }
    }


    /// <summary>
    /// Numbering for these keys begins at 6 and runs through 10, each a separate int key.
    /// </summary>
    public static int Wobbler6
    {
        set
        {
            PlayerPrefs.SetInt("Wobbler6", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Wobbler6");
        }
    }

    public static int Wobbler7
    {
        set
        {
            PlayerPrefs.SetInt("Wobbler7", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Wobbler7");
        }
    }

    public static int Wobbler8
    {
        set
        {
            PlayerPrefs.SetInt("Wobbler8", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Wobbler8");
        }
    }

    public static int Wobbler9
    {
        set
        {
            PlayerPrefs.SetInt("Wobbler9", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Wobbler9");
        }
    }

    public static int Wobbler10
    {
        set
        {
            PlayerPrefs.SetInt("Wobbler10", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Wobbler10");
        }
    }


    /// <summary>
    /// An unset key returns 0, so language index 0 is what a new install gets.
    /// </summary>
    public static int LANGUAGE
    {
        set
        {
            PlayerPrefs.SetInt("LANGUAGE", value);
        }
        get
        {
            return PlayerPrefs.GetInt("LANGUAGE");
        }
    }

    /// <summary>
    /// SND and SFX are separate stored ints, so one can change without the other.
    /// </summary>
    public static int SND
    {
        set
        {
            PlayerPrefs.SetInt("SND", value);
        }
        get
        {
            return PlayerPrefs.GetInt("SND");
        }
    }

    public static int SFX
    {
        set
        {
            PlayerPrefs.SetInt("SFX", value);
        }
        get
        {
            return PlayerPrefs.GetInt("SFX");
        }
    }


    public static int GameType
    {
        set
        {
            PlayerPrefs.SetInt("GameType", value);
        }
        get
        {
            return PlayerPrefs.GetInt("GameType");
        }

    }

    
    public static int Lake
    {
        set
        {
            PlayerPrefs.SetInt("Lake", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Lake");
        }

    }


    /// <summary>
    /// buyedrod1 through buyedrod3 each use a key matching the property name exactly.
    /// </summary>
    public static int buyedrod1
    {
        set
        {
            PlayerPrefs.SetInt("buyedrod1", value);
        }
        get
        {
            return PlayerPrefs.GetInt("buyedrod1");
        }

    }


    public static int buyedrod2
    {
        set
        {
            PlayerPrefs.SetInt("buyedrod2", value);
        }
        get
        {
            return PlayerPrefs.GetInt("buyedrod2");
        }

    }


    public static int buyedrod3
    {
        set
        {
            PlayerPrefs.SetInt("buyedrod3", value);
        }
        get
        {
            return PlayerPrefs.GetInt("buyedrod3");
        }

    }



    /// <summary>
    /// The number in the key runs one lower than the number in the property name: lic2 uses "lic1",
    /// lic3 uses "lic2" and lic4 uses "lic3". Code that reads those keys directly must follow the
    /// same offset to see the same values.
    /// </summary>
    public static int lic2
    {
        set
        {
            PlayerPrefs.SetInt("lic1", value);
        }
        get
        {
            return PlayerPrefs.GetInt("lic1");
        }

    }



    public static int lic3
    {
        set
        {
            PlayerPrefs.SetInt("lic2", value);
        }
        get
        {
            return PlayerPrefs.GetInt("lic2");
        }

    }



    public static int lic4
    {
        set
        {
            PlayerPrefs.SetInt("lic3", value);
        }
        get
        {
            return PlayerPrefs.GetInt("lic3");
        }

    }



    public static int Lights
    {
        set
        {
            PlayerPrefs.SetInt("Lights", value);
        }
        get
        {
            return PlayerPrefs.GetInt("Lights");
        }

    }


    public static int AdBanner
    {
        set
        {
            PlayerPrefs.SetInt("AdBanner", value);
        }
        get
        {
            return PlayerPrefs.GetInt("AdBanner");
        }

    }




    /// <summary>
    /// A plain static field, not backed by PlayerPrefs, so it is not saved; it starts as true
    /// whenever the class is initialized.
    /// </summary>
    public static bool isPlaying = true;

}
