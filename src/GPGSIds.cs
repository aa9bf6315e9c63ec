/// <summary>
/// The Play Games achievement and leaderboard ids. The console's real ids are not known, so each
/// id is its own name.
/// </summary>
public static class GPGSIds
{
    public const string achievement_first_flight = "achievement_first_flight";
    public const string achievement_new_record = "achievement_new_record";
    public const string achievement_quarter = "achievement_quarter";
    public const string achievement_half = "achievement_half";
    public const string achievement_full = "achievement_full";
    public const string achievement_level_2 = "achievement_level_2";
    public const string achievement_level_3 = "achievement_level_3";
    public const string achievement_level_4 = "achievement_level_4";
    public const string achievement_level_5 = "achievement_level_5";
    public const string achievement_level_6 = "achievement_level_6";
    public const string achievement_level_7 = "achievement_level_7";
    public const string achievement_level_8 = "achievement_level_8";
    public const string achievement_level_9 = "achievement_level_9";
    public const string achievement_level_10 = "achievement_level_10";
    public const string leaderboard_line_high_score = "leaderboard_line_high_score";
}
