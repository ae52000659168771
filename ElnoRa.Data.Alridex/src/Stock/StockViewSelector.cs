/*
 * Enum selector offering one button per stock view, each with an icon from the class resources and
 * a Ctrl+Shift function-key shortcut. ButtonNeeded builds the buttons, GetTitle supplies a fixed
 * title, and HideContract can later hide the Contract button.
 */
using System;
using ElnoRa.Data.Alridex.Stock;

namespace ElnoRa.Data.Alridex.Stock
{
    /// <summary>
    /// Controle de type DotNetBar contenant des boutons L'utilisateur peut selectionner une vue à appliquer sur le Stock.
    /// </summary>
    [System.ComponentModel.Description("Permet de sélectionner une vue de stock (famille, affaire, ...).")]
    public sealed class StockViewSelector : EnumSelectorItem<StockView>
    {
        /// <summary>
        /// Static, so every instance shares one ResourceManager, created on the first ButtonNeeded
        /// call.
        /// </summary>
        static System.Resources.ResourceManager resources;

        public StockViewSelector()
        {

        }
        #region surcharge
        protected override void ButtonNeeded()
        {
            if (resources == null)
            {
                resources = new System.Resources.ResourceManager (typeof(StockViewSelector));
            }
            // GetObject returns null for a missing resource, which the cast passes through as a
            // null icon. Shortcuts do not follow add order: Storage gets F6, while Project and
            // Contract, added after it, get F4 and F5.
            this.AddNewButton(StockView.Any, (System.Drawing.Icon)resources.GetObject ("SpAppPlm"), DevComponents.DotNetBar.eShortcut.CtrlShiftF1, false);
            this.AddNewButton(StockView.FunctFamily, (System.Drawing.Icon)resources.GetObject ("Famille"), DevComponents.DotNetBar.eShortcut.CtrlShiftF2, false);
            this.AddNewButton(StockView.Profil, (System.Drawing.Icon)resources.GetObject ("Profile"), DevComponents.DotNetBar.eShortcut.CtrlShiftF3, false);
            this.AddNewButton(StockView.Storage, (System.Drawing.Icon)resources.GetObject ("EmplacementStock"), DevComponents.DotNetBar.eShortcut.CtrlShiftF6, false);
            this.AddNewButton(StockView.Project, (System.Drawing.Icon)resources.GetObject ("Chantier"), DevComponents.DotNetBar.eShortcut.CtrlShiftF4, false);
            this.AddNewButton(StockView.Contract, (System.Drawing.Icon)resources.GetObject ("Affaire"), DevComponents.DotNetBar.eShortcut.CtrlShiftF5, false);
        }
        #endregion
        #region surcharge
        protected override string GetTitle ()
        {
            return "Vue bibliotheque";
        }

        #endregion

        public void HideContract()
        {

            // Searches only the buttons under the first sub-item, compares each Tag with the boxed
            // StockView.Contract and stops at the first match; with no sub-items nothing happens.
            if(this.SubItems != null && this.SubItems.Count > 0)
            {

                foreach (var item in this.SubItems[0].SubItems)
                {
                    var btn = item as DevComponents.DotNetBar.ButtonItem;

                    if(btn != null)
                    {


                        if(StockView.Contract.Equals(btn.Tag))
                        {
                            btn.Visible = false;

                            return;
                        }
                    }
                }
            }
        }

    }
}
