/*
 * Adds the two grid columns of the error-correction dialog after InitializeComponent has created
 * dgErr. The columns are bound by the names Part and Message to bsPartErrorTable, since the
 * designer turns off column generation.
 */
using ValvoNia.Base.Extensions;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    #region Class PartErrorFix

    public partial class PartErrorFix : FormBaseDialog
    {
        #region Constructeur

        public PartErrorFix()
        {
            DataGridViewColumn dgvcPart;
            DataGridViewColumn dgvcMessage;

            InitializeComponent();

            // 
            // dgErr
            // 
            dgvcPart = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Part", "#,0", true);
            dgvcPart.Frozen = false;
            dgvcPart.HeaderText = ValvoNia.Base.Traduction.TradWord("Part");
            // A text column for the part, added before the message column, so it shows first.
            this.dgErr.Columns.Add(dgvcPart);
            dgvcMessage = ElnoRa.SP_DataGridViewColumn.AddCheckBoxColumn("Message", "#,0", false);
            dgvcMessage.Frozen = false;
            dgvcMessage.HeaderText = ValvoNia.Base.Traduction.TradWord("Message");
            this.dgErr.Columns.Add(dgvcMessage);
            // These lines leave the message column writable and switch the grid into edit mode,
            // replacing the designer's EditGrid false.
            dgvcMessage.ReadOnly = false;
            this.dgErr.CanEditGrid = true;
            this.dgErr.EditGrid = true;
        }
        #endregion
    }
    #endregion
}
