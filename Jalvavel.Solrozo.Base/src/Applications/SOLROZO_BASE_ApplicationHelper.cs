namespace Jalvavel.Solrozo.Base.Applications
{
    // The user-data tags AgiApplication.ChangeFormat writes on a format. AddFormats writes the same values under the tags
    // shown here; the finished-profile description is written through SetMaterial there, so its tag is chosen (its name).
    internal static class SOLROZO_BASE_ApplicationHelper
    {
        public const string STR_TXTAG_FINISHED_PROFILE_DESCRIPTION = "STR_TXTAG_FINISHED_PROFILE_DESCRIPTION";
        public const string STR_TXTAG_PROFILE_ID = "FormatParLot";
        public const string STR_TXTAG_MATERIAL_ID = "DMAParMater";
        public const string STR_TXTAG_MATERIAL_ISBIZLENGTH = "EstDebit";
        public const string STR_TXTAG_PLATE_COMMANDINFOS = "Rem1";
        public const string STR_TXTAG_PLATE_PRIORITY = "Priority";
    }
}
