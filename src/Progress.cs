/*
 * Records each finished level play and grants themes for winning milestone levels. Every call adds
 * the play and its bombs to the stats, which saves them. Winning level 15, 30 or 45 unlocks the
 * neon, chromatic or sepia theme, saves the theme section and reports the achievement.
 */
using UnityEngine;

public class Progress : MonoBehaviour {

    public static void CheckProgress(LevelPlay levelplay) //check if a certain level or settings for a level warrants updated progress
    {
        StatsManager.UpdateStats(levelplay.bombCount, 1);

        // The unlock and save run again on every later win of these levels, and the flag simply
        // stays set.
        if (levelplay.success && levelplay.levelPlayed == 15)
        {
            ThemeManager.neon.unlocked = true;
            SaveManager.UpdateThemeData();
            Debug.Log("Achievement - Neon Theme Unlocked! - Level 15 - unlocked");
            GPGServicesManager.UnlockAchievement(KnockOffConstants.achievement_neon_theme_unlocked, false);
        }
        if (levelplay.success && levelplay.levelPlayed == 30)
        {
            ThemeManager.chromatic.unlocked = true;
            SaveManager.UpdateThemeData();
            Debug.Log("Achievement - Chromatic Theme Unlocked! - Level 30 - unlocked");
            GPGServicesManager.UnlockAchievement(KnockOffConstants.achievement_chromatic_theme_unlocked, false);
        }
        if (levelplay.success && levelplay.levelPlayed == 45)
        {
            ThemeManager.sepia.unlocked = true;
            SaveManager.UpdateThemeData();
            Debug.Log("Achievement - Sepia Theme Unlocked! - Level 45 - unlocked");
            GPGServicesManager.UnlockAchievement(KnockOffConstants.achievement_sepia_theme_unlocked, false);
        }
    }
}
