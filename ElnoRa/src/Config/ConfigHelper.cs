/*
 * Finds the name that groups a control's configuration by walking up its Parent chain until it
 * reaches a config-saving container or a form.
 */
using System.Windows.Forms;

namespace ElnoRa.Config
{
    public static class ConfigHelper
    {
        /// <summary>
        /// Example: a control inside UserControl uc1 on Form main gives uc1. The same control
        /// placed directly on main and called with an empty name gives main.
        /// </summary>
        public static string InternalGetContainerName(Control theControl, string userControlName)
        {
            if (theControl == null) { return userControlName; }
            var parent = theControl.Parent;
            if (parent != null)
            {
                if (parent is IConfigSavingContainer)
                {
                    return ((IConfigSavingContainer)parent).Name;
                }

                if (parent is Form)
                {
                    if (string.IsNullOrEmpty(userControlName) || string.IsNullOrWhiteSpace(userControlName))
                    {
                        return parent.Name;
                    }

                    return userControlName;
                }

                // Each UserControl passed on the way up replaces the name, so the outermost one
                // below the form wins.
                var uCtrl = parent as UserControl;
                if (uCtrl != null)
                {
                    userControlName = uCtrl.Name;
                }
                return InternalGetContainerName(parent, userControlName);
            }

            return userControlName;
        }
    }
}
