namespace Jalvavel.Base.Tekla.Common
{
    /// <summary>
    /// Written piece: the check the V2023 wrappers make before they touch the Tekla object they
    /// wrap ("fallback when nothing is wrapped"): an instance is valid when there is one.
    /// </summary>
    internal static class TInstance
    {
        internal static class Type
        {
            internal static bool IsValid(object obj) => obj != null;
        }
    }
}
