// The image keys of the shipping explorer's group nodes, which no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the table "Ui_Res" whose ImagesStr the carriages, MEF filter and
    /// subcontractors nodes take their image keys from, each entry by its name. Its texts did not come with the
    /// commit: the table beside this file (Ui_Res.Missing.resx) holds the entries read here with empty values.
    /// </summary>
    internal static class Ui_Res
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Forms.Plm.Ship.Ui_Res", typeof(Ui_Res).Assembly);
                }
                return resourceManager;
            }
        }

        /// <summary>The image keys the group nodes show.</summary>
        internal static class ImagesStr
        {
            internal static string Transport => ResourceManager.GetString(nameof(Transport), CultureInfo.CurrentUICulture);

            internal static string Project => ResourceManager.GetString(nameof(Project), CultureInfo.CurrentUICulture);

            internal static string SubContractor => ResourceManager.GetString(nameof(SubContractor), CultureInfo.CurrentUICulture);
        }
    }
}
