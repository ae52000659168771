/*
 * Provides a multi-selection picker over carriage state filters and stores the user's last choice
 * under a given configuration name. The constructor starts it on the "any state" value with
 * several states selectable at once, and ButtonNeeded supplies one button per state, each with a
 * label, an icon from the class resources and a Ctrl+Shift shortcut. SaveLastSelectionUser writes
 * the selected values as integers joined by semicolons. GetLastSelectionUser parses that same
 * format back into an array, returning null whenever nothing usable can be restored.
 */
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using System;
using Core = ValvoNia;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Ship
{
    /// <summary>Permet de sélectionner un filtre sur le status du transport.</summary>
    [System.ComponentModel.Description("Permet de sélectionner un filtre sur le status du transport.")]
    public sealed class CarriageStateFilterSelector : EnumSelectorItem<CarriageStateFilter>
    {
        /// <summary>Permet de sélectionner un filtre sur le status du transport.</summary>
        public CarriageStateFilterSelector() : base()
        {
            base.Value = CarriageStateFilter.Any;
            base.MultiSelection = true;
        }

        protected override void ButtonNeeded()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CarriageStateFilterSelector));

            // Buttons are added in this order, not in shortcut order: F1 is the "any state"
            // button, F2 is pending and F3 is checked.
            AddNewButton(CarriageStateFilter.Checked, "Vérifié", (System.Drawing.Icon)resources.GetObject("verifier"), DevComponents.DotNetBar.eShortcut.CtrlShiftF3, false);
            AddNewButton(CarriageStateFilter.Any, "Tous les états", (System.Drawing.Icon)resources.GetObject("any"), DevComponents.DotNetBar.eShortcut.CtrlShiftF1, false);
            AddNewButton(CarriageStateFilter.Sent, "Envoyé", (System.Drawing.Icon)resources.GetObject("send"), DevComponents.DotNetBar.eShortcut.CtrlShiftF4, false);
            AddNewButton(CarriageStateFilter.Delivered, "Livré", (System.Drawing.Icon)resources.GetObject("livrer"), DevComponents.DotNetBar.eShortcut.CtrlShiftF5, false);
            AddNewButton(CarriageStateFilter.Pending, "Attente", (System.Drawing.Icon)resources.GetObject("Pending"), DevComponents.DotNetBar.eShortcut.CtrlShiftF2, false);
            
        }

        protected override string GetTitle()
        {
            return "Filtres état";
        }

        /// <summary>Obtient la sélection à partir de l'utilisateur.</summary>
        /// <param name="filterSelectorName">Nom de l'onglet concerné par le filtre principal (<see cref="PlanView"/>).</param>
        public CarriageStateFilter[] GetLastSelectionUser(string filterSelectorName)
        {
            // Stays null, meaning nothing to restore, when the attribute is blank, when parsing
            // fails or when the drawing-status parameter is off.
            CarriageStateFilter[] tabStatesView = null;

            string searchStateView = Core.Base.Configuration.SpConfiguration.GetAttribute(filterSelectorName, true);

            if (!string.IsNullOrWhiteSpace(searchStateView))
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(searchStateView))
                    {
                        // A single saved value has no separator, because Join writes none for one
                        // element, so it goes to the branch below.
                        if (searchStateView.IndexOf(";") >= 0)
                        {
                            List<CarriageStateFilter> listStateView = new List<CarriageStateFilter>();

                            #region split string
                            // Example: "1;4" gives two filters with underlying values 1 and 4, and
                            // "1;;4" gives the same because empty entries are dropped.
                            string[] listSplit = searchStateView.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                            for (int i = 0; i < listSplit.Length; ++i)
                            {
                                string item = listSplit[i];
                                // The cast accepts any integer without checking it against the
                                // enum's named values; text that is not an integer makes Convert
                                // throw, and the catch below turns that into null.
                                listStateView.Add((CarriageStateFilter)Convert.ToInt32(item));
                            }
                            #endregion

                            tabStatesView = listStateView.ToArray();
                        }
                        else
                        {
                            tabStatesView = new CarriageStateFilter[] { (CarriageStateFilter)Convert.ToInt32(searchStateView) };
                        }
                    }

                    // Even a value that parses correctly is discarded while the drawing-status
                    // parameter is false, so the caller then gets null.
                    if (!Core.Base.Param.DrawingStatus)
                    {
                        if (tabStatesView != null)
                        {
                            tabStatesView = null;
                        }
                    }
                }
                catch
                {
                    tabStatesView = null;
                }
            }

            return tabStatesView;
        }

        /// <summary>Sauvegarde la sélection à partir de l'utilisateur.</summary>
        /// <param name="filterSelectorName">Nom de l'onglet concerné par le filtre principal (<see cref="PlanView"/>).</param>
        public void SaveLastSelectionUser(string filterSelectorName)
        {
            // Writes the format GetLastSelectionUser reads; when nothing is selected, the stored
            // string is empty, which later reads back as null.
            Core.Base.Configuration.SpConfiguration.SetAttribute(filterSelectorName, string.Join(";", GetSelectedValues().Select(val => (int)val)), true);
        }
    }
}
