// The message table that the package-type screen reads its select-all label's format from, and that no part holds.
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Written piece (no part holds it): the message table "MsgReader" read by key, as FormPackageTypesManager reads the
    /// format of its select-all label. Its texts did not come with the commit: the select-all label's format its own name
    /// in words (chosen); another key is read from the table beside this file (MsgReader.Missing.resx).
    /// </summary>
    internal static class MsgReader
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Jalvavel.Forms.Plm.Ship.MsgReader", typeof(MsgReader).Assembly);
                }
                return resourceManager;
            }
        }

        internal static string GetString(string name)
        {
            switch (name)
            {
                // {0} the translated "select all"
                case "FormPackageType_lblSelectAll": return "{0} package types";
                default: return ResourceManager.GetString(name, CultureInfo.CurrentUICulture);
            }
        }
    }
}
