/*
 * Gives BizLenValueEditor design-time support: it attaches the smart-tag action list and hides
 * three inherited properties from the property grid.
 */
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace ElnoRa.Data
{
    internal class BizLenValueEditorDesigner : ControlDesigner
    {
        private DesignerActionListCollection actionLists;
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built once on first access and then reused, so the designer keeps a single
                // action list bound to its component.
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new BizLenValueEditorActionList(Component));
                }

                return actionLists;
            }
        }

        protected override void
        PreFilterProperties(IDictionary properties)
        {
            // The base call runs first so the removals act on the full property set it produces.
            base.PreFilterProperties(properties);
            properties.Remove(global::ai.cfe(4776));
            properties.Remove(global::ai.cfe(4692));
            properties.Remove(global::ai.cfe(4635));
        }
    }
}
