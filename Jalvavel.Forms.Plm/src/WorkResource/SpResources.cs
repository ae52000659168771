// The icon table that WorkResource/FormEditResourceEvent's designer reads and that no part holds.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Jalvavel.Resources
{
    /// <summary>
    /// The icon table "SpResources" of the Jalvavel.Resources assembly, which is in no part: the accessors a resource
    /// designer writes, reading the table by name. Its images did not come with the commit: the table beside this file
    /// (SpResources.resx) points each entry read here at the part's blank icon.
    /// </summary>
    internal static class SpResources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Resources.SpResources", typeof(SpResources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Icon Ok_16x16 => (Icon)ResourceManager.GetObject("Ok_16x16", Culture);

        internal static Icon Cancel_16x16 => (Icon)ResourceManager.GetObject("Cancel_16x16", Culture);

        internal static Icon DeleteHS => (Icon)ResourceManager.GetObject("DeleteHS", Culture);

        internal static Icon New16 => (Icon)ResourceManager.GetObject("New16", Culture);
    }
}
