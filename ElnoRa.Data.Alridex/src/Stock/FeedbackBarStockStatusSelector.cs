/*
 * Builds a selector over FeedbackBarStockStatusFilter values in which several values can be
 * selected at once. ButtonNeeded creates the resource manager on its first call and adds four
 * buttons, labelled through GetTradEnumKeyWord, with icons keyed by each value's name.
 * ManageMultiSelection toggles a clicked value in bradavanSelectedValues but never lets that
 * collection become empty.
 */
using ElnoRa;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Feedback;
using System.ComponentModel;
using System.Drawing;
namespace ElnoRa.Data.Alridex.Stock
{
    [Description("Permet de sélectionner un filtre sur le statut d'une barre de feedback.")]
    public class FeedbackBarStockStatusSelector : EnumSelectorItem<FeedbackBarStockStatusFilter>
    {
        /// <summary>
        /// Held per instance, so each selector creates its own resource manager on its first
        /// ButtonNeeded call and reuses it afterwards.
        /// </summary>
        private System.Resources.ResourceManager m_rm;
        /// <summary>
        /// Constructeur pas défaut
        /// </summary>
        public FeedbackBarStockStatusSelector() : base()
        {
        }

        /// <summary>
        /// Construit les boutons
        /// </summary>
        protected override void ButtonNeeded()
        {
            // The base name is the runtime type's full name, looked up in the assembly that holds
            // StockOrdersSelector.
            m_rm ??= new System.Resources.ResourceManager(this.GetType().FullName, typeof(StockOrdersSelector).Assembly);
            // Shortcuts run F2, F3, F6, F4, which does not follow the order in which the buttons
            // are added.
            AddNewButton(FeedbackBarStockStatusFilter.All, FeedbackBarStockStatusFilter.All.GetTradEnumKeyWord(), m_rm.GetObject(FeedbackBarStockStatusFilter.All.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F2, false);
            AddNewButton(FeedbackBarStockStatusFilter.Done, FeedbackBarStockStatusFilter.Done.GetTradEnumKeyWord(), m_rm.GetObject(FeedbackBarStockStatusFilter.Done.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F3, false);
            AddNewButton(FeedbackBarStockStatusFilter.Late, FeedbackBarStockStatusFilter.Late.GetTradEnumKeyWord(), m_rm.GetObject(FeedbackBarStockStatusFilter.Late.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F6, false);
            AddNewButton(FeedbackBarStockStatusFilter.NoLate, FeedbackBarStockStatusFilter.NoLate.GetTradEnumKeyWord(), m_rm.GetObject(FeedbackBarStockStatusFilter.NoLate.ToString()) as Icon, DevComponents.DotNetBar.eShortcut.F4, false);
        }

        protected override string GetTitle()
        {
            return "Statut";
        }



        /// <summary>
        /// Returns true only when the selection changes. With {Done} selected, clicking Done keeps
        /// it and returns false. With {Done, Late} selected, clicking Late removes it and returns
        /// true. Clicking a value that is not selected adds it and returns true.
        /// </summary>
        protected override bool ManageMultiSelection(FeedbackBarStockStatusFilter newValue)
        {
            bool bHandled = false;
            if (bradavanSelectedValues.Contains(newValue))
            {
                if (bradavanSelectedValues.Count > 1)
                {
                    bradavanSelectedValues.Remove(newValue);
                    bHandled = true;
                }
            }
            else
            {
                bradavanSelectedValues.Add(newValue);
                bHandled = true;
            }

            return bHandled;
        }
    }
}
