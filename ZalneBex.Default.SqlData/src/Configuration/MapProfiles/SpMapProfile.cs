namespace ZalneBex.Default.SqlData.Configuration.MapProfiles;

/// <summary>
/// Written here: no part held it. Formats shared by the mappings of this data layer.
/// </summary>
public static class SpMapProfile
{
    /// <summary>
    /// How a date and time is written as an SQL literal (ISO 8601, read alike whatever the server's language).
    /// </summary>
    public const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss.fff";
}
