// The controls of another version of the manual feedback form that its manager (FormFeedbackManualManager.UnhandleEvents's Initialize) maps to its tabs and the first commit's designer lacks, written from the manager.
using DevComponents.DotNetBar;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFeedbackManual
    {
        // The give-pack tab of that version (subcontracting: the packages given to a subcontractor) and its search boxes:
        // the subcontractor, the order and the port of departure. They are created unplaced; only the tab map holds them.
        internal SuperTabItem stiGivePack = new SuperTabItem();
        internal DBSearchTextBox dbstbSubContractorPack = new DBSearchTextBox();
        internal DBSearchTextBox dbstbCMD = new DBSearchTextBox();
        internal DBSearchTextBox dbstbPortGive = new DBSearchTextBox();
        // The received-nesting and received-bundle tabs' package and port-of-arrival search boxes of that version.
        internal DBSearchTextBox dbstbPackReceive = new DBSearchTextBox();
        internal DBSearchTextBox dbstbPortReceive = new DBSearchTextBox();
        // The VAT check boxes of that version's tabs: the manager only maps them as edit controls; the check box type
        // that implements IEditControl is in no part, so they stay unset.
        internal IEditControl ckbTva;
        internal IEditControl ckbTvaPack;
        internal IEditControl ckbTvaPart;
    }
}
