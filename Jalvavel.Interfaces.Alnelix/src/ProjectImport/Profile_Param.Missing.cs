// The CAM head keys under which the project import writes a blank part's project, place, sub-project, customer info,
// designation, quantity, type, category and comment (Import.BgwImportDoWork), written from that caller: no part holds
// them, and the CAM library's own key names are hidden strings. Their names did not come.
using System;

namespace Jalvavel.Interfaces.Alnelix.ProjectImport
{
    internal static class Profile_Param
    {
        public static string N_ProjectName => throw NotCome(nameof(N_ProjectName));
        public static string N_Lieu => throw NotCome(nameof(N_Lieu));
        public static string N_SubProjectName => throw NotCome(nameof(N_SubProjectName));
        public static string N_InfoClient => throw NotCome(nameof(N_InfoClient));
        public static string N_Designation => throw NotCome(nameof(N_Designation));
        public static string N_QuantitySupplied => throw NotCome(nameof(N_QuantitySupplied));
        public static string N_Type => throw NotCome(nameof(N_Type));
        public static string N_Category => throw NotCome(nameof(N_Category));
        public static string N_Comment => throw NotCome(nameof(N_Comment));

        private static NotSupportedException NotCome(string name)
        {
            return new NotSupportedException("The CAM head key " + name + ": its name did not come with the commit");
        }
    }
}
