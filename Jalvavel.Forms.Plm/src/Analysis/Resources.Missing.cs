// The icons and images of the bundle-tracking screen's designer (FormBundleTracking) and the texts the project analysis screen's
// part-toolings loader writes on cancelling (FormProjectAnalysis.Manager) in the part's resource table, written from those callers. Their entries did not come with the commit: the images are read by their names from the table, as the generated members are; the texts each their own name in words (chosen).
namespace Jalvavel.Forms.Plm.Properties
{
    internal partial class Resources
    {
        internal static System.Drawing.Bitmap ProjectGroup_16x16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ProjectGroup_16x16", trf); }
        }

        internal static System.Drawing.Bitmap tool2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tool2", trf); }
        }

        internal static System.Drawing.Icon Valider1616
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("Valider1616", trf); }
        }

        internal static System.Drawing.Icon Actualiser
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("Actualiser", trf); }
        }

        internal static System.Drawing.Icon BI
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("BI", trf); }
        }

        internal static string apiJoueuseDeTrompette => "The part toolings load is cancelled";

        internal static string rjDeclarationsMensuelles => "No part toolings load to cancel";
    }
}
