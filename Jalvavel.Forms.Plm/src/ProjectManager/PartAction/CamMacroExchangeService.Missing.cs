// The names of the part-action macro dialog's grid columns (FormMacroManager), in no part, written from that caller: the
// data property names of its name, description and process columns (Its.Business.Services.CamMacroExchangeService) and the
// name and description columns' own names (Jalvavel.Forms.Plm.Grossing.ListeComp). No table or row of this tree shows
// which properties they are (030's CamMacro_Row gives CDR_*/MacroSrc/MacroDest/MacroTechnologyFilterBinding; the dialog
// fills the name and process cells by hand), so each name throws.
using System;

namespace Its.Business.Services
{
    public static class CamMacroExchangeService
    {
        public static string ColumnDgvName => throw NoName(nameof(ColumnDgvName));
        public static string ColumnDgvDescription => throw NoName(nameof(ColumnDgvDescription));
        public static string ColumnDgvMachine => throw NoName(nameof(ColumnDgvMachine));

        private static Exception NoName(string name)
        {
            return new NotImplementedException("CamMacroExchangeService." + name + ": no table of this tree shows that column");
        }
    }
}

namespace Jalvavel.Forms.Plm.Grossing
{
    public static class ListeComp
    {
        public static string ColumnName => throw new NotImplementedException("ListeComp.ColumnName: no table of this tree shows that column");
        public static string ColumnDescription => throw new NotImplementedException("ListeComp.ColumnDescription: no table of this tree shows that column");
    }
}
