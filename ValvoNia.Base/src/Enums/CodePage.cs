namespace ValvoNia.Base.Enums;

/// <summary>
/// Except for Default and Undefined, each value is the Windows code page number and can be passed
/// to Encoding.GetEncoding. Default is 0, which .NET Framework maps to the system ANSI page.
/// </summary>
public enum CodePage
{
    Default = 0,

    /// <summary>
    /// Undefined (-1) is not a code page and must not be passed to Encoding.GetEncoding.
    /// </summary>
    Undefined = -1,

    /// <summary>
    /// <para>Thai Windows</para>
    /// </summary>
    Ansi_874 = 874,

    /// <summary>
    /// <para>Japanese Shift-JIS</para>
    /// </summary>
    Ansi_932 = 932,

    /// <summary>
    /// <para>Simplified Chinese GBK</para>
    /// </summary>
    Ansi_936 = 936,

    /// <summary>
    /// <para>Korean</para>
    /// </summary>
    Ansi_949 = 949,

    /// <summary>
    /// <para>Traditional Chinese Big5</para>
    /// </summary>
    Ansi_950 = 950,

    /// <summary>
    /// <para>Central Europe</para>
    /// </summary>
    Ansi_1250 = 1250,

    /// <summary>
    /// <para>Cyrillic alphabet</para>
    /// </summary>
    Ansi_1251 = 1251,

    /// <summary>
    /// <para>Multilingual applications and documents</para>
    /// </summary>
    Ansi_1252 = 1252,

    /// <summary>
    /// <para>Greek alphabet</para>
    /// </summary>
    Ansi_1253 = 1253,

    /// <summary>
    /// <para>Turkish alphabet (multilingual)</para>
    /// </summary>
    Ansi_1254 = 1254,

    /// <summary>
    /// <para>Hebrew (multilingual), with Right-to-Left support</para>
    /// </summary>
    Ansi_1255 = 1255,

    /// <summary>
    /// <para>Arabic (multilingual), with Right-to-Left support</para>
    /// </summary>
    Ansi_1256 = 1256,

    /// <summary>
    /// <para>Baltic (multilingual)</para>
    /// </summary>
    Ansi_1257 = 1257,

    /// <summary>
    /// <para>Vietnamese (multilingual)</para>
    /// </summary>
    Ansi_1258 = 1258,

    /// <summary>
    /// <para>Korean (Johab)</para>
    /// </summary>
    Ansi_1361 = 1361,

    // Other-version members that Jalvavel.Processes.Plm's FileConsumer (082) reads with the StreamReader default.
    /// <summary>
    /// <para>US-ASCII (Windows code page 20127)</para>
    /// </summary>
    ASCII = 20127,

    /// <summary>Unknown code page; not a code page number (chosen).</summary>
    Unknown = -2,
}
