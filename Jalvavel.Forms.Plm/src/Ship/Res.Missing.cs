// The shipping explorer's resource table (tree icons and node-name prefixes) that its nodes read and that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the table "Res" the shipping explorer's nodes read their image keys and
    /// name/tooltip formats from. Its texts did not come with the commit: the names and tooltip each their own name in
    /// words (chosen); the image keys are read by their names from the table beside this file (Res.Missing.resx), which
    /// holds them with empty values.
    /// </summary>
    internal static class Res
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Forms.Plm.Ship.Res", typeof(Res).Assembly);
                }
                return resourceManager;
            }
        }

        private static string GetString(string name)
        {
            return ResourceManager.GetString(name, CultureInfo.CurrentUICulture);
        }

        /// <summary>The image key of a carriage node and of its shipment nodes.</summary>
        internal static string icn_node => GetString(nameof(icn_node));

        /// <summary>The image key of a project filter node.</summary>
        internal static string icn_folder => GetString(nameof(icn_folder));

        /// <summary>The image key of a customer filter node.</summary>
        internal static string icn_customer => GetString(nameof(icn_customer));

        /// <summary>The image key of a subcontractor filter node.</summary>
        internal static string icn_subcontractor => GetString(nameof(icn_subcontractor));

        /// <summary>The debug tooltip format of a filter node ({0}: the filter id).</summary>
        internal static string fmtFilterId => "Filter {0}";

        /// <summary>The prefix of a filter node's name.</summary>
        internal static string fmtFilter => "Filter ";

        /// <summary>The prefix of a carriage node's name.</summary>
        internal static string fmtCarriage => "Carriage ";

        /// <summary>The prefix of a shipment node's name.</summary>
        internal static string fmtShipment => "Shipment ";
    }
}
