// The general text table that ShipHelper frames its no-phase node name with, and that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the table "Overall" read by entry name, as ShipHelper reads the text set
    /// on both sides of the no-phase node's name. Its texts did not come with the commit: the table beside this file
    /// (Overall.Missing.resx) holds the entry read here with an empty value.
    /// </summary>
    internal static class Overall
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Forms.Plm.Ship.Overall", typeof(Overall).Assembly);
                }
                return resourceManager;
            }
        }

        internal static string nom_aff_to_save => ResourceManager.GetString(nameof(nom_aff_to_save), CultureInfo.CurrentUICulture);
    }
}
