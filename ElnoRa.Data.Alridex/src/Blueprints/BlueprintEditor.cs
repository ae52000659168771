using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.Blueprints;
using NormeLin.Base.Document;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;

namespace ElnoRa.Data.Alridex.Blueprints
{
    /// <summary>
    /// Shows the blueprint of a part or an assembly, with its stored revisions and its logged
    /// events, from the tables of the BlueprintManager the screen hands over; a double-click on
    /// the blueprint opens its document at the blueprint's revision.
    /// </summary>
    public partial class BlueprintEditor : Core.UI.SpUserControl
    {
        public enum OperationMode
        {
            /// <summary>The blueprint of an assembly (the id is an ASS_ID).</summary>
            Browse,
            /// <summary>The blueprint of the part the screen manages (the id is a PCE_ID).</summary>
            SingleManagedPart,
            /// <summary>Takes the manager over and keeps what is shown.</summary>
            NotReload
        }

        private BlueprintManager manager;

        public BlueprintEditor()
        {
            InitializeComponent();
        }

        public void Init(BlueprintManager manager, OperationMode mode, int id)
        {
            this.manager = manager;
            if (mode == OperationMode.NotReload)
                return;

            // The blueprint tables hold the whole project's rows; the part or assembly row gives
            // the one blueprint (BPR_ID) to show.
            int bprId = -1;
            if (manager != null)
            {
                bprId = mode == OperationMode.SingleManagedPart
                    ? GetBprId(manager.PartTable?.GetTable(), "PCE_ID", id)
                    : GetBprId(manager.AssemblyTable?.GetTable(), "ASS_ID", id);
            }
            dgvBlueprints.DataSource = GetView(manager?.BlueprintTable?.GetTable(), bprId);
            dgvRevisions.DataSource = GetView(manager?.BlueprintRevTable?.GetTable(), bprId);
            dgvEvents.DataSource = GetView(manager?.BlueprintEventTable?.GetTable(), bprId);
        }

        /// <summary>
        /// Opens the document of the given DOC_ID with the program the system associates with it,
        /// from a temporary copy of its content.
        /// </summary>
        public static void OpenFile(int docId)
        {
            if (docId < 0)
                return;
            Open(Document_Factory.GetById(docId).FirstOrDefault());
        }

        private static void Open(Document_Row docRow)
        {
            if (docRow == null)
                return;
            string path = Document_Factory.SaveFile(docRow, null);
            if (path == null)
                return;
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex.Message, Core.Base.Traduction.TradWord("Ouverture du document impossible"), Core.Base.Enums.SP_Message_Image.Error);
            }
        }

        private static int GetBprId(DataTable table, string keyColumn, int id)
        {
            if (table == null)
                return -1;
            DataRow row = table.Rows.Cast<DataRow>()
                .FirstOrDefault(r => r.RowState != DataRowState.Deleted && r[keyColumn].ToInt32(-1) == id);
            return row == null ? -1 : row["BPR_ID"].ToInt32(-1);
        }

        private static DataView GetView(DataTable table, int bprId)
        {
            if (table == null)
                return null;
            return new DataView(table, "BPR_ID = " + bprId, string.Empty, DataViewRowState.CurrentRows);
        }

        private void dgvBlueprints_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || manager?.DocumentTable == null)
                return;
            DataRowView row = dgvBlueprints.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (row == null || row["DOC_NUM"] == DBNull.Value)
                return;
            Open(manager.DocumentTable.FindCpyDocNumRev(row["CPY_ID"].ToInt32(0), row["DOC_NUM"].ToInt32(-1), row["BPR_REV"].ToInt32(0)));
        }
    }
}
