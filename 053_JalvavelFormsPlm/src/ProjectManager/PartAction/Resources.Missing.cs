// The chamfer dialog's two column headers (FormChamferManager read them from the text table Business.Resources.Resources, in
// no part) in the part's resource table, written from that caller. Their entries did not come with the commit: each is read
// by its name from the table, as the generated members are.
namespace Jalvavel.Forms.Plm.Properties
{
    internal partial class Resources
    {
        internal static string CHAMFER_CAM => ResourceManager.GetString("CHAMFER_CAM", trf);
        internal static string CHAMFER_CAD => ResourceManager.GetString("CHAMFER_CAD", trf);
    }
}
