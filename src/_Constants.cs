/*
 * Holds game-wide state in static fields shared across scenes: the chosen mode, level and weapons,
 * flags for pause, failure, completion and time-up, kill counters, and the PlayerPrefs key strings
 * used by the menus and the game.
 */
using UnityEngine;

public class _Constants : MonoBehaviour
{
    public static int survivalModeKillCounter;
    public static int headShotCounter;
    public static bool survivalMode;
    public static bool timeUp;
    public static bool once;
    public static bool GameCompleted;
    public static bool GamePaused;
    public static bool GameFailed;
    public static int killCounter;
    public static int ModeSelected;
    public static SniperType constSelectedSniper;
    public static RiflesType constSelectedRifle;
    public static Pistols constSelectedPistol;
    public static GunType constSelectedGunType;
    public static bool regenerateEnemy;
    public static int constSelectedGunNumber;

    void Start()
    {
        // Only the survival kill counter is reset, and only when an instance of this component
        // starts; the other statics keep their values.
        survivalModeKillCounter = 0;
    }

    void Update()
    {

    }

    public static string fierMode = "Manual";
    public static string survivalModeHighestScore = "survivalModeHighestScore";
    /// <summary>
    /// Starts at 1 because the scene scripts index their arrays with level minus one.
    /// </summary>
    public static int level = 1;
    public static int totalEnemies = 4;
    public static string LastLevelUnLock = "LastLevelUnLock";
    public static string totalCoins = "totalCoins";
    public static string LastLevelUnlockClassicMode = "LastLevelUnlockClassicMode";
    public static string GamePlayCount = "GamePlayCount";
    public static string RateGame = "RateGame";
}
