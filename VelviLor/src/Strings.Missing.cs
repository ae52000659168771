namespace VelviLor
{
    /// <summary>
    /// The part's string resources, of which no .resx came. The one text its code reads is the one the EMS 5.3 twin of
    /// ProductInEntitlement writes in place.
    /// </summary>
    internal static class Strings
    {
        internal static string OutputProductQtyInEntitlement => "{0};{1} licenses left from {2} total!";
    }
}
