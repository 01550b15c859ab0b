/*
 * Holds the Play Games IDs as string constants: one leaderboard for each level from 1 to 45, and
 * eight achievements. Callers pass these strings to the Play Games layer, as TriggerZone does with
 * GPGServicesManager.UnlockAchievement, so each value has to equal the ID set up for the game in
 * Play Games services. Because they are const, each value is copied into the code that uses it at
 * build time, so callers only pick up a changed value once they are rebuilt.
 */
using UnityEngine;

/// <summary>
/// Play Games leaderboard and achievement IDs.
/// </summary>
public static class KnockOffConstants{
    /// <summary>
    /// Declaration order is not level order: level 9 comes first and levels 1 to 8 come last, so
    /// reach a level's ID by its name and never by its position.
    /// </summary>
    public const string leaderboard_level_9 = "YOUR_LEADERBOARD_ID_LEVEL_9";

    public const string leaderboard_level_30 = "YOUR_LEADERBOARD_ID_LEVEL_30";

    public const string leaderboard_level_14 = "YOUR_LEADERBOARD_ID_LEVEL_14";

    public const string leaderboard_level_32 = "YOUR_LEADERBOARD_ID_LEVEL_32";

    public const string leaderboard_level_33 = "YOUR_LEADERBOARD_ID_LEVEL_33";

    public const string leaderboard_level_34 = "YOUR_LEADERBOARD_ID_LEVEL_34";

    public const string leaderboard_level_35 = "YOUR_LEADERBOARD_ID_LEVEL_35";

    public const string leaderboard_level_36 = "YOUR_LEADERBOARD_ID_LEVEL_36";

    public const string leaderboard_level_37 = "YOUR_LEADERBOARD_ID_LEVEL_37";

    public const string leaderboard_level_38 = "YOUR_LEADERBOARD_ID_LEVEL_38";

    public const string leaderboard_level_39 = "YOUR_LEADERBOARD_ID_LEVEL_39";

    /// <summary>
    /// Named after the sepia theme, which ThemeManager gives ID 3.
    /// </summary>
    public const string achievement_sepia_theme_unlocked = "YOUR_ACHIEVEMENT_ID_SEPIA_THEME_UNLOCKED";

    /// <summary>
    /// One of three bomb-count achievements, with 10000 and one million further down; bombs are
    /// made by BombManager.CreateBomb when a touch is released above the drop bar.
    /// </summary>
    public const string achievement_1000_bombs_released = "YOUR_ACHIEVEMENT_ID_1000_BOMBS_RELEASED";

    public const string leaderboard_level_45 = "YOUR_LEADERBOARD_ID_LEVEL_45";

    /// <summary>
    /// Named after the neon theme, which ThemeManager gives ID 1.
    /// </summary>
    public const string achievement_neon_theme_unlocked = "YOUR_ACHIEVEMENT_ID_NEON_THEME_UNLOCKED";

    /// <summary>
    /// Named after the chromatic theme, which ThemeManager gives ID 2.
    /// </summary>
    public const string achievement_chromatic_theme_unlocked = "YOUR_ACHIEVEMENT_ID_CHROMATIC_THEME_UNLOCKED";

    public const string leaderboard_level_40 = "YOUR_LEADERBOARD_ID_LEVEL_40";

    public const string leaderboard_level_41 = "YOUR_LEADERBOARD_ID_LEVEL_41";

    public const string leaderboard_level_42 = "YOUR_LEADERBOARD_ID_LEVEL_42";

    public const string leaderboard_level_43 = "YOUR_LEADERBOARD_ID_LEVEL_43";

    public const string leaderboard_level_44 = "YOUR_LEADERBOARD_ID_LEVEL_44";

    /// <summary>
    /// TriggerZone unlocks this when a collider whose name contains "Cube" enters the zone on level
    /// 10.
    /// </summary>
    public const string achievement_bouncing_between_the_bars = "YOUR_ACHIEVEMENT_ID_BOUNCING_BETWEEN_THE_BARS";

    public const string leaderboard_level_10 = "YOUR_LEADERBOARD_ID_LEVEL_10";

    public const string leaderboard_level_11 = "YOUR_LEADERBOARD_ID_LEVEL_11";

    public const string leaderboard_level_12 = "YOUR_LEADERBOARD_ID_LEVEL_12";

    public const string leaderboard_level_13 = "YOUR_LEADERBOARD_ID_LEVEL_13";

    /// <summary>
    /// TriggerZone unlocks this when a collider whose name contains "Cube" enters the zone on level
    /// 4.
    /// </summary>
    public const string achievement_inside_the_crevice = "YOUR_ACHIEVEMENT_ID_INSIDE_THE_CREVICE";

    public const string leaderboard_level_15 = "YOUR_LEADERBOARD_ID_LEVEL_15";

    public const string leaderboard_level_16 = "YOUR_LEADERBOARD_ID_LEVEL_16";

    public const string leaderboard_level_17 = "YOUR_LEADERBOARD_ID_LEVEL_17";

    public const string leaderboard_level_18 = "YOUR_LEADERBOARD_ID_LEVEL_18";

    public const string leaderboard_level_19 = "YOUR_LEADERBOARD_ID_LEVEL_19";

    /// <summary>
    /// The largest of the three bomb-count achievements.
    /// </summary>
    public const string achievement_one_million_bombs_released = "YOUR_ACHIEVEMENT_ID_ONE_MILLION_BOMBS_RELEASED";

    public const string leaderboard_level_31 = "YOUR_LEADERBOARD_ID_LEVEL_31";

    public const string achievement_10000_bombs_released = "YOUR_ACHIEVEMENT_ID_10000_BOMBS_RELEASED";

    public const string leaderboard_level_20 = "YOUR_LEADERBOARD_ID_LEVEL_20";

    public const string leaderboard_level_21 = "YOUR_LEADERBOARD_ID_LEVEL_21";

    public const string leaderboard_level_22 = "YOUR_LEADERBOARD_ID_LEVEL_22";

    public const string leaderboard_level_23 = "YOUR_LEADERBOARD_ID_LEVEL_23";

    public const string leaderboard_level_24 = "YOUR_LEADERBOARD_ID_LEVEL_24";

    public const string leaderboard_level_25 = "YOUR_LEADERBOARD_ID_LEVEL_25";

    public const string leaderboard_level_26 = "YOUR_LEADERBOARD_ID_LEVEL_26";

    public const string leaderboard_level_27 = "YOUR_LEADERBOARD_ID_LEVEL_27";

    public const string leaderboard_level_28 = "YOUR_LEADERBOARD_ID_LEVEL_28";

    public const string leaderboard_level_29 = "YOUR_LEADERBOARD_ID_LEVEL_29";

    /// <summary>
    /// Levels 1 to 8 sit here at the end; together with the entries above, each level from 1 to 45
    /// has exactly one ID.
    /// </summary>
    public const string leaderboard_level_1 = "YOUR_LEADERBOARD_ID_LEVEL_1";

    public const string leaderboard_level_2 = "YOUR_LEADERBOARD_ID_LEVEL_2";

    public const string leaderboard_level_3 = "YOUR_LEADERBOARD_ID_LEVEL_3";

    public const string leaderboard_level_4 = "YOUR_LEADERBOARD_ID_LEVEL_4";

    public const string leaderboard_level_5 = "YOUR_LEADERBOARD_ID_LEVEL_5";

    public const string leaderboard_level_6 = "YOUR_LEADERBOARD_ID_LEVEL_6";

    public const string leaderboard_level_7 = "YOUR_LEADERBOARD_ID_LEVEL_7";

    public const string leaderboard_level_8 = "YOUR_LEADERBOARD_ID_LEVEL_8";
}
