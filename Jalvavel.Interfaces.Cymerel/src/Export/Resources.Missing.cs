using System;

namespace Jalvavel.Interfaces.Cymerel.Export
{
    /// <summary>
    /// Written piece (no part holds it): the hidden-string class the feedback export reads its name and its SQL lines through.
    /// It decodes nothing. A line of DataAccessLines is asked for by its id, which is handed on to the ResourceStrings runtime
    /// linked into this project; a text asked for by its EnumText name shows no id, so reading it throws.
    /// Only the members Export.cs reads are declared.
    /// </summary>
    internal static class Resources
    {
        internal enum EnumText
        {
            cymerel_companyName
        }

        internal static readonly Lines DataAccessLines = new Lines();

        internal static string GetString(EnumText text)
        {
            throw new NotSupportedException("Resources.GetString(" + text + "): a hidden string of no part");
        }

        internal sealed class Lines
        {
            internal string this[int id] => ResourceStrings.Get(id);
        }
    }
}
