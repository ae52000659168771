namespace VelviLor.Assist
{
    /// <summary>
    /// The wizard's hidden string table; its texts are not in the commit. It decodes nothing: each
    /// entry hands its own key on unchanged.
    /// </summary>
    internal static class Strings
    {
        internal static string df => nameof(df);
        internal static string bin => nameof(bin);
        internal static string bio => nameof(bio);
        internal static string bip => nameof(bip);
        internal static string bir => nameof(bir);
        internal static string bjo => nameof(bjo);
        internal static string bkl => nameof(bkl);
        internal static string bkm => nameof(bkm);
        internal static string bkn => nameof(bkn);
        internal static string bko => nameof(bko);
    }
}
