using UnityEngine;

public static class Constants
{
    // Saved settings, on until the player turns them off.
    public static bool isMusicOn()
    {
        return PlayerPrefs.GetInt("Music", 1) == 1;
    }

    public static bool isSoundOn()
    {
        return PlayerPrefs.GetInt("Sound", 1) == 1;
    }
}
