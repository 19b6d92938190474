using UnityEngine;

/// <summary>
/// The game's root: Escape's layer (gameStack), the chain's count of explosions, the sound
/// setting, the touch lock that every button handler takes, and the launch count.
/// </summary>
public class Main : MonoBehaviour
{
    public static Main instance;
    // 1 the main menu, 2 a level being played, 3 a screen over the level.
    public static int gameStack;
    // Bug explosions of the chain that are still going.
    public static int count;
    public static bool isSoundPlaying;
    private float touchFreeAt;

    void Awake()
    {
        instance = this;
        // MainMenu.Start reads this count to decide whether to show an interstitial.
        PlayerPrefs.SetInt("GameLaunch", PlayerPrefs.GetInt("GameLaunch", 0) + 1);
    }

    public bool isTouchAvailable()
    {
        return Time.realtimeSinceStartup >= touchFreeAt;
    }

    /// <summary>
    /// The lock runs out in real time, so it also ends while the game clock is slowed by pause.
    /// </summary>
    public void DisableTouchForDelay(float delay)
    {
        touchFreeAt = Time.realtimeSinceStartup + delay;
    }

    public static bool isInternetAvailable()
    {
        return Mainstack.isInternetAvailable();
    }
}
