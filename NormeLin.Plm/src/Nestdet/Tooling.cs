namespace Jalvavel.Enums.Production
{
    /// <summary>
    /// Names of the left and right notch macros that Nestdet_Row's notch tooling recognises; nothing shows their values,
    /// so each is named after itself (chosen).
    /// </summary>
    public static class Tooling
    {
        public const string macroNameNotchLeft = "macroNameNotchLeft";
        public const string macroNameNotchRight = "macroNameNotchRight";
    }
}
