/// <summary>
/// Holds compile-time string constants that identify ten achievements and one leaderboard; because
/// they are const, callers compile the literal values into their own code, so changing one means
/// rebuilding every caller.
/// </summary>
public static class GPGSIds
{
    public const string achievement_3 = "ACHIEVEMENT_3_ID";
    public const string achievement_4 = "ACHIEVEMENT_4_ID";
    public const string achievement_5 = "ACHIEVEMENT_5_ID";
    public const string achievement_6 = "ACHIEVEMENT_6_ID";
    public const string achievement_7 = "ACHIEVEMENT_7_ID";
    public const string achievement_8 = "ACHIEVEMENT_8_ID";
    public const string achievement_9 = "ACHIEVEMENT_9_ID";
    public const string leaderboard_best_player = "LEADERBOARD_BEST_PLAYER_ID";
    public const string achievement_10 = "ACHIEVEMENT_10_ID";
    public const string achievement_1 = "ACHIEVEMENT_1_ID";
    public const string achievement_2 = "ACHIEVEMENT_2_ID";
}
