using System;

namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
    /// <summary>
    /// The name filter the NordaVan export applies to profile and material names when its FilterProfileMaterial option is on
    /// (another version's, in a namespace no part holds: Jalvavel.Interfaces.Plm.Infrastructure.Utils). Nothing shows which
    /// characters it keeps: it throws.
    /// </summary>
    internal static class StringExtensions
    {
        public static string FilterString(this string text)
        {
            throw new NotImplementedException("FilterString: the NordaVan name filter did not come with the commit");
        }
    }
}
