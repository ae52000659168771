/*
 * Wraps each ContourAnalysisAction value in a combo list item that keeps the enum beside its
 * integer Value and translated Text. GetAll walks every value of the enum and uses a temporary
 * item only to compute the number and label. It then keeps the item that the base list returns.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    /// <summary>
    /// Contour analysis available actions
    /// </summary>
    public class ContourAnalysisActionItem : TradComboListItem
    {
        private ContourAnalysisAction _action;
        public ContourAnalysisAction Action
        {
            get
            {
                return this._action;
            }
            set
            {
                this._action = value;
            }
        }

        public ContourAnalysisActionItem()
        {
        }
                
        /// <summary>
        /// Value and Text are both derived from action, so they always agree for items built this
        /// way.
        /// </summary>
        internal ContourAnalysisActionItem(ContourAnalysisAction action) :
            this()
        {
            this._action = action;
            this.Value = (int)action;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ContourAnalysisAction), action);
        }
    }

    public class ContourAnalysisActionCollection : ValvoNia.Base.TradComboList<ContourAnalysisActionItem>
    {
        public static ContourAnalysisActionCollection GetAll()
        {
            ContourAnalysisActionCollection la = new ContourAnalysisActionCollection();
            ContourAnalysisActionItem item = null;

            foreach (ContourAnalysisAction action in Enum.GetValues(typeof(ContourAnalysisAction)))
            {
                item = new ContourAnalysisActionItem(action);
                // AddNewItem receives only the number and the text, so Action is assigned on the
                // item it returns.
                item = la.AddNewItem(item.Value, item.Text);
                item.Action = action;
            }
            return la;
        }
    }
}
