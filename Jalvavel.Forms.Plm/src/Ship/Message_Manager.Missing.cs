// The shipping message table (Message_Manager, in no part) that the main packaging manager reads its lock names and filter texts from, written from its callers.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the table "Message_Manager" the main packaging manager reads, each entry by its
    /// name: the lock names (and messages) of a drag of assemblies or parts into a package, and the texts its state
    /// filter is built with. Their texts did not come with the commit: the lock names and messages each their own name
    /// in words (chosen); the filter's pieces are read from the table beside this file (Message_Manager.Missing.resx),
    /// which holds them with empty values.
    /// </summary>
    internal static class Message_Manager
    {
        private static ResourceManager resourceManager;

        private static string GetString(string name)
        {
            if (resourceManager == null)
            {
                resourceManager = new ResourceManager("Jalvavel.Forms.Plm.Ship.Message_Manager", typeof(Message_Manager).Assembly);
            }
            return resourceManager.GetString(name, CultureInfo.CurrentUICulture);
        }

        /// <summary>The lock name and message of assemblies dragged into a package.</summary>
        internal static string ShipDragAssemblies => "Assemblies dragged into a package";

        /// <summary>The lock name and message of parts dragged into a package.</summary>
        internal static string ShipDragParts => "Parts dragged into a package";

        /// <summary>The text before a filter node's session result id.</summary>
        internal static string ShipFilterSessionResult => GetString(nameof(ShipFilterSessionResult));

        /// <summary>The text before a site package's workstation id.</summary>
        internal static string ShipFilterWorkshop => GetString(nameof(ShipFilterWorkshop));

        /// <summary>The text before the MEF id of the current package.</summary>
        internal static string ShipFilterMef => GetString(nameof(ShipFilterMef));
    }
}
