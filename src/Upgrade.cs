/*
 * Keeps the player's persistent upgrade state (coins, three special-ability counts, eight upgrade
 * levels, two flags and a gadget flag string) in static fields mirrored to PlayerPrefs. The static
 * constructor loads everything once and, on platforms other than Android and iPhone, checks a
 * stored MD5 hash of the values, resetting progress when it matches neither the saved hash nor the
 * hash of fresh defaults. Each mutator updates a field and calls SaveValues, which rewrites all
 * keys and the hash together. Hashes are salted with the device identifier and platform prefix, so
 * saved data verifies only on the device that wrote it.
 */
using System.Text;
using UnityEngine;

public class Upgrade
{
    private static System.Security.Cryptography.MD5 _md5Hash;
    private static int[] _values;

    private const string GADGET_KEY = "gadget";
    /// <summary>
    /// Stored as eight '0'/'1' characters, a '-' and their hash; a malformed or mismatched entry is
    /// replaced by all zeros, and the getter writes that back.
    /// </summary>
    private static string _gadget
    {
        get
        {
            string gadget = new string( '0', 8 );
            string[] s = PlayerPrefs.GetString( GADGET_KEY, string.Empty ).Split( '-' );

            if ( s.Length == 2 && s[0].Length == 8 && VerifyMd5Hash( s[0], s[1] ) )
            {
                gadget = s[0];
            }
            else
            {
                PlayerPrefs.SetString( GADGET_KEY, gadget + "-" + GetMd5Hash( gadget ) );
            }

            return gadget;
        }
        set
        {
            PlayerPrefs.SetString( GADGET_KEY, value + "-" + GetMd5Hash( value ) );
        }
    }

    /// <summary>
    /// True only for "11111110": the first seven flags set and the eighth clear.
    /// </summary>
    public static bool AllGadgetTaken()
    {
        return _gadget == new string( '1', 7 ) + '0';
    }

    /// <summary>
    /// Only the first seven positions are counted, here and in CountGadgetNotTaken.
    /// </summary>
    public static int CountGadgetTaken()
    {
        int count = 0;

        string gadget = _gadget;

        for ( int i = 0; i < 7; i++ )
            count += gadget[i] == '1' ? 1 : 0;

        return count;
    }

    public static int CountGadgetNotTaken()
    {
        int count = 0;

        string gadget = _gadget;

        for ( int i = 0; i < 7; i++ )
            count += gadget[i] == '0' ? 1 : 0;

        return count;
    }

    /// <summary>
    /// The enum value indexes the character, so it must be 0 to 7.
    /// </summary>
    public static bool IsGadget( UPGRADE_ENTITY type )
    {
        return _gadget[(int)type] == '1';
    }

    /// <summary>
    /// Rebuilds the string with a '1' at the type's position and stores it with a new hash; taking
    /// an already taken gadget leaves the flags unchanged.
    /// </summary>
    public static void TakeGadget( UPGRADE_ENTITY type )
    {
        _gadget = _gadget.Remove( (int)type, 1 ).Insert( (int)type, "1" );
    }

    private static int _coins;

    /// <summary>
    /// Charges per special ability, indexed 0 to 2 like _specNames; -1 is what a fresh install
    /// loads.
    /// </summary>
    private static int[] _specCount;

    private static string[] _specNames = new string[]{"Airstrike",
                                                "Untouchable",
                                                "First_Aid"};
    
    private static bool _addDamage = false;
    private static bool _wasUnlocked = false;

    #region Constructor
    /// <summary>
    /// The string built here must list values in the same order and format as SaveValues, or the
    /// hash never matches; bools concatenate as True or False.
    /// </summary>
    static Upgrade()
    {
        Debug.Log("constructor Upgrade");

        _md5Hash = System.Security.Cryptography.MD5.Create();

        string sPrefs = string.Empty;
        
        _specCount = new int[3];

        for ( int i = 0; i < 3; i++ )
        {
            // -1 defaults separate never-saved specials and upgrades from the explicit zeros
            // written by Reset.
            _specCount[i] = PlayerPrefs.GetInt( "spec_" + i, -1 );
            sPrefs += _specCount[i] + "*";
        }
        
        _coins = PlayerPrefs.GetInt( "coins", 0 );
        sPrefs += _coins + "*";

        _values = new int[8];
        for ( int i = 0; i < 8; i++ )
        {
            UPGRADE_ENTITY index = (UPGRADE_ENTITY)i;
            _values[i] = PlayerPrefs.GetInt( "upgrade_" + index, -1 );
            sPrefs += _values[i] + "*";
        }

        _addDamage = PlayerPrefs.GetInt( "add_damage", 0 ) > 0;
        sPrefs += _addDamage + "*";

        if ( APvDZ_Platform.canUpgrade )
        {
            _wasUnlocked = PlayerPrefs.GetInt( "was_unlocked", 0 ) > 0;
            sPrefs += _wasUnlocked + "*";
        }

        sPrefs = GetMd5Hash( sPrefs );

        if ( APvDZ_Platform.current != PLATFORM.ANDROID && APvDZ_Platform.current != PLATFORM.IPHONE )
        {
            Debug.Log("Protection is present");

            if ( sPrefs != PlayerPrefs.GetString( "hash", "XXXXX" ) )
            {
                // The literal is the string this constructor builds from fresh-install defaults,
                // with the second False only when canUpgrade, so a first launch without a stored
                // hash does not reset.
                if ( sPrefs != GetMd5Hash( APvDZ_Platform.canUpgrade ? "-1*-1*-1*0*-1*-1*-1*-1*-1*-1*-1*-1*False*False*" : "-1*-1*-1*0*-1*-1*-1*-1*-1*-1*-1*-1*False*" ) )
                {
                    Debug.LogError( "!!! HASH ERROR !!! Reset Progress." );

                    Reset();
                }
            }
        }
    }
    #endregion

    #region Hash functions
    /// <summary>
    /// Calculates a 128bit MD5 hash
    /// </summary>
    public static string GetMd5Hash( string input )
    {
        string hash = string.Empty;

        // Appends device id and platform prefix before hashing; the result is 32 lowercase hex
        // characters, two per byte.
        byte[] data = _md5Hash.ComputeHash( Encoding.UTF8.GetBytes( input + SystemInfo.deviceUniqueIdentifier + APvDZ_Platform.prefix ) );

        for ( int i = 0; i < data.Length; i++ )
        {
            hash += data[i].ToString( "x2" );
        }

        return hash;
    }

    /// <summary>
    /// Verifies a hash against an input hash
    /// </summary>
    public static bool VerifyMd5Hash( string input, string hash )
    {
        string hashOfInput = GetMd5Hash( input );

        // Case-insensitive, so an uppercase hex hash also verifies.
        System.StringComparer comparer = System.StringComparer.OrdinalIgnoreCase;

        if ( comparer.Compare( hashOfInput, hash ) == 0 )
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region Private functions
    /// <summary>
    /// Writes every key and recomputes the hash over all of them, so any single change keeps the
    /// stored hash consistent with the stored values.
    /// </summary>
    private static void SaveValues()
    {
        string sPrefs = string.Empty;

        for ( int i = 0; i < 3; i++ )
        {
            PlayerPrefs.SetInt( "spec_" + i, _specCount[i] );
            sPrefs += _specCount[i] + "*";
        }

        PlayerPrefs.SetInt( "coins", _coins );
        sPrefs += _coins + "*";

        for ( int i = 0; i < 8; i++ )
        {
            UPGRADE_ENTITY index = (UPGRADE_ENTITY)i;
            PlayerPrefs.SetInt( "upgrade_" + index, _values[i] );
            sPrefs += _values[i] + "*";
        }

        PlayerPrefs.SetInt( "add_damage", _addDamage ? 1 : 0 );
        sPrefs += _addDamage + "*";

        if ( APvDZ_Platform.canUpgrade )
        {
            PlayerPrefs.SetInt( "was_unlocked", _wasUnlocked ? 1 : 0 );
            sPrefs += _wasUnlocked + "*";
        }

        sPrefs = GetMd5Hash( sPrefs );

        PlayerPrefs.SetString( "hash", sPrefs );
    }
    #endregion

    #region Public functions
    /// <summary>
    /// Indexes directly; a value outside 0 to 7 throws.
    /// </summary>
    public static int GetValue( UPGRADE_ENTITY index )
    {
        return _values[(int)index];
    }

    public static void SetValue( UPGRADE_ENTITY index, int value )
    {
        _values[(int)index] = value;

        // Counts how many of the first seven upgrades have reached level 2 or higher, and reports
        // maxedCount/6 as a percentage, which can go above 100 when all seven are at 2.
        int maxedCount = 0;
        for ( int i = 0; i < 7; i++ )
            if ( GetValue( (UPGRADE_ENTITY)i ) >= 2 )
                maxedCount++;

        APvDZ_Progress.UnlockAchievement( ACHIEVEMENT.POLKAN, 100f * maxedCount / 6f );

        SaveValues();
    }

    public static int GetCoins()
    {
        return _coins;
    }

    public static void AddCoins( int value )
    {
        _coins += value;

        ( (InterfaceAPvDZ)InputManager.Interface ).AfterUpgrade();

        SaveValues();
    }

    /// <summary>
    /// Returns false and changes nothing when the balance is short; on success it notifies the
    /// interface and saves.
    /// </summary>
    public static bool SpendCoins( int value )
    {
        if ( value > _coins )
            return false;

        _coins = _coins - value;

        ( (InterfaceAPvDZ)InputManager.Interface ).AfterUpgrade();

        SaveValues();

        return true;
    }

    /// <summary>
    /// Counts affordable shop items. PRICE_SPEC 0 to 5 go two per special: i 0,1 use spec 2, i 2,3
    /// spec 1, i 4,5 spec 0, each needing that count at 0 or more; PRICE_SPEC[6] needs all three.
    /// Upgrades at level 0 or 1 read PRICE_PLANT[level * 8 + i], so level 1 of upgrade 3 reads
    /// index 11.
    /// </summary>
    public static int GetShopEnabledCount( int coins )
    {
        int count = 0;

        for ( int i = 0; i < 6; i++ )
            if ( CONST.PRICE_SPEC[i] <= coins && GetSpec( 2 - i / 2 ) >= 0 )
                count++;

        if ( CONST.PRICE_SPEC[6] <= coins && GetSpec( 0 ) >= 0 && GetSpec( 1 ) >= 0 && GetSpec( 2 ) >= 0 )
            count++;

        for ( int i = 0; i < 7; i++ )
        {
            int value = GetValue( (UPGRADE_ENTITY)i );

            if ( value >= 0 && value < 2 )
            {
                if ( CONST.PRICE_PLANT[value * 8 + i] <= coins )
                    count++;
            }
        }

        return count;
    }

    public static int GetSpec( int id )
    {
        return _specCount[id];
    }
    /// <summary>
    /// Adds to the current count, so a never-saved -1 plus 1 gives 0.
    /// </summary>
    public static void AddSpec( int id, int value )
    {
        _specCount[id] = Upgrade.GetSpec( id );
        _specCount[id] = _specCount[id] + value;

        SaveValues();
    }
    /// <summary>
    /// When SpecialButton.UseExtra consumes the use, the stored count is untouched; otherwise a
    /// charge is required and spent. Either way it unpauses and locks the button, whose array runs
    /// in reverse: id 0 maps to specButton[2].
    /// </summary>
    public static bool UseSpec( int id )
    {
        if ( !SpecialButton.UseExtra( id ) )
        {
            _specCount[id] = Upgrade.GetSpec( id );
            if ( _specCount[id] <= 0 )
            {
                return false;
            }

            _specCount[id]--;
            SaveValues();

            FlurryBinding.LogEvent( "Use_loc" + ( GameLogic.curentLocationNumber + 1 ) + "_Bonus_" + _specNames[id] );
        }

        if ( GameLogic.isPause )
        {
            GameLogic.UnPause();

            ( (InterfaceAPvDZ)InputManager.Interface ).specHint[id].SetVisible( false );
        }

        ( (InterfaceAPvDZ)InputManager.Interface ).specButton[2 - id].SetLockTime();

        return true;
    }

    /// <summary>
    /// Sets everything to 0, not to the -1 load defaults, and saves, which also rewrites the hash.
    /// </summary>
    public static void Reset()
    {
        for ( int i = 0; i < 3; i++ )
            _specCount[i] = 0;

        _coins = 0;

        for ( int i = 0; i < 8; i++ )
            _values[i] = 0;

        _addDamage = false;

        _wasUnlocked = false;

        SaveValues();
    }

    public static bool IsAddDamage()
    {
        return _addDamage;
    }

    public static void AddDamage()
    {
        _addDamage = true;

        SaveValues();
    }

    public static bool WasUnlocked()
    {
        return _wasUnlocked;
    }

    /// <summary>
    /// If location 0, level index 6 has points, the current position moves to level index 7 before
    /// saving.
    /// </summary>
    public static void Unlock()
    {
        _wasUnlocked = true;

        if ( APvDZ_Progress.GetLevelPoints( 0, 6 ) > 0 )
        {
            GameLogic.curentLocationNumber = 0;
            GameLogic.curentLevelNumber = 7;
        }

        SaveValues();

        MobclixAndroid.Destroy();
    }

    #endregion
}
