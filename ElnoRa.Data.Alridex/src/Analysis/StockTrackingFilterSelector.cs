/*
 * Builds a selector of stock-tracking views: ButtonNeeded always adds None and Project, and adds
 * Contract only when Param.Contract is false. The last choice round-trips as integer text through
 * SpConfiguration under a caller-supplied key. Reading it back applies the same Param.Contract
 * rule as the buttons, turning a stored Contract into None. None is the fallback for a missing,
 * blank or unconvertible value.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using ElnoRa;
using ValvoNia.Base.Configuration;
using ValvoNia.Base;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.Analysis
{
    [Description("Permet de sélectionner une vue de la traçabilité du stock (affaire, contract ...).")]
    public sealed class StockTrackingFilterSelector : ElnoRa.EnumSelectorItem<StockTrackingFilter>
    {
        static ResourceManager _Resources;

        public StockTrackingFilterSelector() : base()
        {
        }

        protected override void ButtonNeeded()
        {
            if (_Resources == null)
                _Resources = new ResourceManager(this.GetType().FullName, typeof(StockTrackingFilterSelector).Assembly);
            // Unlike the bundle-tracking selector, None is offered whatever Param.Contract is,
            // which is why it can serve as the fallback in GetLastSelectionUser.
            this.AddNewButton(StockTrackingFilter.None, (Icon)_Resources.GetObject(StockTrackingFilter.None.ToString()), eShortcut.CtrlF1);
            this.AddNewButton(StockTrackingFilter.Project, (Icon)_Resources.GetObject(StockTrackingFilter.Project.ToString()), eShortcut.CtrlF2);
            // Contract gets Ctrl+F3 here because this selector has no Tooling button.
            if (!Param.Contract)
                this.AddNewButton(StockTrackingFilter.Contract, (Icon)_Resources.GetObject(StockTrackingFilter.Contract.ToString()), eShortcut.CtrlF3);
        }

        protected override string GetTitle()
        {
            return "Vue de la traçabilité du stock";
        }


        /// <summary>
        /// Retourne la filtre (de projet ou de contrat) utilisé en dernier lieu
        /// </summary>
        public StockTrackingFilter GetLastSelectionUser(String filterSelectorName)
        {
            // None when the key is missing or blank.
            var value = StockTrackingFilter.None;
            var value1 = SpConfiguration.GetAttribute(filterSelectorName, true);
            if (!String.IsNullOrWhiteSpace(value1))
            {
                try
                {
                    value = (StockTrackingFilter)Convert.ToInt32(value1);
                    // A saved Contract choice becomes None when Param.Contract is true.
                    if (Param.Contract && value == StockTrackingFilter.Contract)
                    {
                        value = StockTrackingFilter.None;
                    }
                }
                catch
                {
                    // FormatException or OverflowException from Convert.ToInt32 ends up here; for
                    // example, "abc" gives None.
                    value = StockTrackingFilter.None;
                }
            }
            return value;
        }

        /// <summary>
        /// Enregistrement de la filtre (de projet ou de contrat) utilisé dans la configuration utilisateur
        /// </summary>
        public void SaveLastSelectionUser(String filterSelectorName, bool alwaysSaved = false)
        {
            // Saves the numeric enum value whatever Param.Contract is; a saved Contract is only
            // remapped when it is read back.
            SpConfiguration.SetAttribute(filterSelectorName, ((int)this.Value).ToString(),true);
        }


    }
}
