using System;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;

namespace ElnoRa
{
    public static class ControlExtender
    {
        public static void ValidateControl(Control control)
        {
            // Calls a non-public instance method named FlatValidate with the argument true through
            // reflection. A MissingMethodException is thrown if the control's type does not
            // declare it.
            control.GetType().InvokeMember("FlatValidate",
                                           BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Instance, null,
                                           control,
                                           new Object[] { true });
        }

        public static void Validate(this Control parametre)
        {
            ElnoRa.ControlExtender.ValidateControl(parametre);
        }

        /// <summary>
        /// https://www.devcomponents.com/forums/default.aspx?g=posts&t=100147
        /// fixe un problème lors de l'utilisation d'un ruban, mais masqué => Apparition de barres sur le côté
        /// </summary>
        /// <param name="ribbonControl"></param>
        public static void LayoutRibbonsControl(RibbonControl ribbonControl)
        {
            if (ribbonControl == null)
            {
                throw new ArgumentNullException("ribbonControl");
            }

            foreach (BaseItem item in ribbonControl.Items)
            {
                // Skip the system menu buttons
                RibbonTabItem ribbonTabItem = item as RibbonTabItem;

                // Re-layout the panel if it has been initialized (its parent will not be null)
                if (ribbonTabItem != null)
                {
                    // A tab whose panel has not been created yet is left alone.
                    if (ribbonTabItem.Panel != null)
                    {
                        ribbonTabItem.Panel.LayoutRibbons();
                    }
                }
            }
        }
        public static void LayoutRibbons(this RibbonControl ribbonControl)
        {
            ElnoRa.ControlExtender.LayoutRibbonsControl(ribbonControl);
        }
    }
}
