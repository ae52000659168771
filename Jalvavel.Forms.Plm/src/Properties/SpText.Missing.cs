// SpText: another version's table of text ids that 053's affair screen (FormGestionAffaireManager.Preview_DoubleClick) hands to Traduction.TradWord
// for its delete confirmations. In no part; written from its callers. The ids did not come with the commit, so each member throws.
using System;

namespace Jalvavel.Forms.Plm.Properties
{
    internal static class SpText
    {
        private static string NotCome(string name) => throw new NotSupportedException("SpText." + name + ": its text id did not come with the commit");

        internal static string GestionAffaireTxtdeleteContract => NotCome(nameof(GestionAffaireTxtdeleteContract));

        internal static string SpConfirmation => NotCome(nameof(SpConfirmation));

        internal static class Title
        {
            internal static string SpConfirmation => NotCome("Title." + nameof(SpConfirmation));
        }
    }
}
