// Written piece (no part holds it), from its callers (FormSendToProductionManager .6/.7): the send-to-production form's members
// of another build; the designer that made these controls did not come, so each stands here with its own initializer.
namespace Jalvavel.Forms.Plm.Production
{
    public partial class FormSendToProduction
    {
        internal ProcessProductionTimeLineControl processProductionTimeLineControl1 = new ProcessProductionTimeLineControl();
        internal ProcessProductionSortViewControl processProductionSortViewControl = new ProcessProductionSortViewControl();
        internal NestingViewControl nestingViewControl = new NestingViewControl();
        internal NestingDetailsViewControl nestingDetailsViewControl = new NestingDetailsViewControl();
        internal FilterBar FilterBarQty = new FilterBar();
        internal global::DevComponents.DotNetBar.Controls.ComboBoxEx cbxSortNest = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
        internal global::DevComponents.DotNetBar.ButtonItem btnFilterOffCanBeProcessed = new global::DevComponents.DotNetBar.ButtonItem();

        /// <summary>Set by the manager once the send-to-production data are loaded.</summary>
        internal bool IsLoadSendToProduction { get; set; }

        /// <summary>Builds the tree of the production part workspace once the manager has loaded it; no piece shows that tree.</summary>
        internal static void InitializeProductionPartWorkspaceTree()
        {
            throw new System.NotImplementedException("FormSendToProduction.InitializeProductionPartWorkspaceTree: the production part workspace tree is in no part");
        }
    }
}
