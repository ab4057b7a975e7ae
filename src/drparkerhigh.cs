/// <summary>
/// Holds one compile-time string constant used as an achievement identifier.
/// </summary>
public static class drparkerhigh {
    public const string achievement_first_5_level = "YOUR_ACHIEVEMENT_ID";
}
