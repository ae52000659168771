// The texts of the workstation screen (FormWorkstationManager and its WSManager piece) in the part's resource table, written from
// those callers. Their entries did not come with the commit: the parameter, table, column and field names are read by their
// names from the table, as the generated members are; the column titles each their own name in words (chosen).
namespace Jalvavel.Forms.Plm.Properties
{
    internal partial class Resources
    {
        internal static string WSPRM_SIMULATION => ResourceManager.GetString("WSPRM_SIMULATION", trf);
        internal static string WSPRM_IP_ADDRESS => ResourceManager.GetString("WSPRM_IP_ADDRESS", trf);
        internal static string WSPRM_RESOURCESPATH => ResourceManager.GetString("WSPRM_RESOURCESPATH", trf);
        internal static string CHISEL_POSITION_TABLE => ResourceManager.GetString("CHISEL_POSITION_TABLE", trf);
        internal static string EMISSION_PROFILE_LOOKUP_TABLE => ResourceManager.GetString("EMISSION_PROFILE_LOOKUP_TABLE", trf);
        internal static string INDIVIDUAL_CONSTRAIN_TABLE => ResourceManager.GetString("INDIVIDUAL_CONSTRAIN_TABLE", trf);
        internal static string PLATE_TABLE => ResourceManager.GetString("PLATE_TABLE", trf);
        internal static string AVERAGE_PROFILE => ResourceManager.GetString("AVERAGE_PROFILE", trf);
        internal static string CYCLE_GAP_PROFILE => ResourceManager.GetString("CYCLE_GAP_PROFILE", trf);
        internal static string ALR_COLUMN_LOGIN => ResourceManager.GetString("ALR_COLUMN_LOGIN", trf);
        internal static string ALR_COLUMN_IMAGE => ResourceManager.GetString("ALR_COLUMN_IMAGE", trf);
        internal static string WS_NATUREL => ResourceManager.GetString("WS_NATUREL", trf);
        internal static string ALR_FIELD_NATUREL => ResourceManager.GetString("ALR_FIELD_NATUREL", trf);
        internal static string ALR_TITLE_NATUREL => "Number";
        internal static string ALR_COLUMN_FRANCAIS => ResourceManager.GetString("ALR_COLUMN_FRANCAIS", trf);
        internal static string ALR_TITLE_FRANCAIS => "French";
        internal static string ALR_COLUMN_TRADUIT => ResourceManager.GetString("ALR_COLUMN_TRADUIT", trf);
        internal static string ALR_TITLE_TRADUIT => "Translated";
        internal static string in_li => ResourceManager.GetString("in_li", trf);
        // The chamfer dialog's two column headers (FormChamferManager read them from the text table Business.Resources.Resources,
        // in no part): in words (chosen).
        internal static string CHAMFER_CAM => "CAM chamfer";
        internal static string CHAMFER_CAD => "CAD chamfer";
        // The images of the plate nesting manager's nester buttons (a chosen offcut, a warning, the tooltip icon), read by
        // their names as the generated image members are; their entries did not come with the commit.
        internal static System.Drawing.Bitmap iconfinder_icon_5_117495 => (System.Drawing.Bitmap)ResourceManager.GetObject("iconfinder_icon_5_117495", trf);
        internal static System.Drawing.Bitmap iconfinder_icon_22_117478 => (System.Drawing.Bitmap)ResourceManager.GetObject("iconfinder_icon_22_117478", trf);
        internal static System.Drawing.Bitmap plm_warning => (System.Drawing.Bitmap)ResourceManager.GetObject("plm_warning", trf);
    }
}
