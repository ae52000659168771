// The part grid's column names (in no part), declared from their caller: the assembly parts window hides these columns of the grid 053's BuildViewColumns.Part builds; no piece shows their names (the builder reads its names from hidden strings), so each read throws.
using System;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public static class PartColumns
    {
        public static string Archived => throw NotShown(nameof(Archived));
        public static string SpecCaracter => throw NotShown(nameof(SpecCaracter));
        public static string OptCaracter => throw NotShown(nameof(OptCaracter));
        public static string Custom1 => throw NotShown(nameof(Custom1));
        public static string Note => throw NotShown(nameof(Note));
        public static string DosCaracter => throw NotShown(nameof(DosCaracter));
        public static string TecCaracter => throw NotShown(nameof(TecCaracter));
        public static string ProcessName => throw NotShown(nameof(ProcessName));
        public static string Material_Name => throw NotShown(nameof(Material_Name));
        public static string Material_Thick => throw NotShown(nameof(Material_Thick));

        private static Exception NotShown(string name)
        {
            return new NotImplementedException("PartColumns." + name + ": no piece shows the column's name");
        }
    }
}
