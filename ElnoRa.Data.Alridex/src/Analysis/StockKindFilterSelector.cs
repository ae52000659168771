/*
 * Builds a two-button selector for the stock kind, ClientStock or AqStock, bound to Shift+F1 and
 * Shift+F2 rather than the Ctrl+F keys used by the other selectors. The last choice is saved as
 * integer text through SpConfiguration under a caller-supplied key and read back with ClientStock
 * as the fallback. Unlike the tracking selectors, neither the buttons nor the read depend on
 * Param.Contract.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using ElnoRa;
using ValvoNia.Base.Configuration;
using NormeLin.Plm.Enums;
using ValvoNia.Base;
using DevComponents.DotNetBar;
using ElnoRa.Stock;


namespace ElnoRa.Data.Alridex.Analysis
{
    [Description("Permet de sélectionner une nature de stock.")]
    public sealed class StockKindFilterSelector : ElnoRa.EnumSelectorItem<StockKindFilter>
    {
        static ResourceManager _Resources;

        public StockKindFilterSelector() : base()
        {
        }

        protected override void ButtonNeeded()
        {
            if (_Resources == null)
                _Resources = new ResourceManager(this.GetType().FullName, typeof(StockKindFilterSelector).Assembly);
            // Both buttons are always added; no Param flag hides either one.
            this.AddNewButton(StockKindFilter.ClientStock, (Icon)_Resources.GetObject(StockKindFilter.ClientStock.ToString()), eShortcut.ShiftF1);
            this.AddNewButton(StockKindFilter.AqStock, (Icon)_Resources.GetObject(StockKindFilter.AqStock.ToString()), eShortcut.ShiftF2);
        }

        protected override string GetTitle()
        {
            return "Nature du stock";
        }

        /// <summary>
        /// Retourne la filtre (de projet ou de contrat) utilisé en dernier lieu
        /// </summary>
        public StockKindFilter GetLastSelectionUser(string filterSelectorName)
        {
            // ClientStock is returned when the key is missing or blank, and also when conversion
            // fails.
            StockKindFilter value = StockKindFilter.ClientStock;
            var value1 = SpConfiguration.GetAttribute(filterSelectorName, true);
            if (!String.IsNullOrWhiteSpace(value1))
            {
                try
                {
                    // If Convert.ToInt32 throws, this assignment never happens, so the empty catch
                    // keeps ClientStock; an undefined number such as "9" still casts through
                    // unchanged.
                    value = (StockKindFilter)Convert.ToInt32(value1);
                }
                catch
                {
                }
            }
            return value;
        }

        /// <summary>
        /// Enregistrement de la filtre (de projet ou de contrat) utilisé dans la configuration utilisateur
        /// </summary>
        public void SaveLastSelectionUser(String filterSelectorName, bool alwaysSaved = false)
        {
            // Writes the enum's numeric value with the same true flag that GetLastSelectionUser
            // reads with.
            SpConfiguration.SetAttribute(filterSelectorName, ((int)this.Value).ToString(), true);
        }

    }
}
