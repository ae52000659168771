/*
 * Drives a dialog that lists cutting-optimisation anomalies, lets the user pick an action for each
 * one and applies those choices to the cutting rows and their stock rows. The constructor keeps
 * the cutting list. When the form is shown, the anomalies are derived from that list, grid columns
 * are built from the lookup tables and flags set through the properties beforehand, and the
 * anomaly list is bound to the grid. The OK button checks each stock choice and marks failing
 * rows. Only when none fail does it apply every action, drop stock rows left with no quantity and
 * close with OK; any other close is cancelled.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormAnomalyStockManager : FormManager<FormAnomalyStock>
    {
        private DataGridViewTextBoxColumn dgvcBarCode;

        private DbSearchTextBoxColumn dgvcProfile;

        private DbSearchTextBoxColumn dgvcMaterial;

        private DbSearchTextBoxColumn dgvcTreatment;

        private IntegerInputColumn dgvcQty;

        private SPTextBoxMesureColumn dgvcLength;

        private SPTextBoxMesureColumn dgvcLengthNes;

        private SPTextBoxMesureColumn dgvcLengthRes;

        private SPTextBoxMesureColumn dgvcAboveFirst;

        private SelectStockEditorColumn dgvcStockSelect;

        private DataGridViewComboBoxColumn dgvcAction;

        /// <summary>
        /// Lookup source for the profile search column. It must be assigned through ProfileTable
        /// before the form is shown, because the columns are built in Form_Shown.
        /// </summary>
        private Profile_Table ptbProfileTableSave;

        private Material_Table ptbMaterialTableSave;

        private Treatment_Table ptbTreatmentTableSave;

        /// <summary>
        /// Shared with the stock picker column so the same usage collection is seen by every row's
        /// editor.
        /// </summary>
        private NestDorrevikUsedCollection nestDorrevikUsedCollection;

        private OptimizeCuttingViewTable optimizeCuttingViewTable;

        private bool selectStockUpdate;

        /// <summary>
        /// Cutting rows passed to the constructor; the anomalies are derived from them each time
        /// the form is shown.
        /// </summary>
        private List<OptimizeCutting> optimizeCuttingList;

        /// <summary>
        /// Grid data source, filled in Form_Shown. BtnOK_Click reads the user's choices back from
        /// it.
        /// </summary>
        private List<OptimizeCuttingAnomaly> anomalyList;

        public Profile_Table ProfileTable
        {
            get
            {
                return ptbProfileTableSave;
            }
            set
            {
                ptbProfileTableSave = value;
            }
        }

        public Material_Table MaterialTable
        {
            get
            {
                return ptbMaterialTableSave;
            }
            set
            {
                ptbMaterialTableSave = value;
            }
        }

        public Treatment_Table TreatmentTable
        {
            get
            {
                return ptbTreatmentTableSave;
            }
            set
            {
                ptbTreatmentTableSave = value;
            }
        }

        /// <summary>
        /// Needed when SelectStockUpdate is true: the column builder reads its NestingRow and hands
        /// it to the stock picker.
        /// </summary>
        public OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get
            {
                return optimizeCuttingViewTable;
            }
            set
            {
                optimizeCuttingViewTable = value;
            }
        }

        /// <summary>
        /// Turns on the "Stock" action (together with a nesting type of 1) and the extra stock
        /// picker column.
        /// </summary>
        public bool SelectStockUpdate
        {
            get
            {
                return selectStockUpdate;
            }
            set
            {
                selectStockUpdate = value;
            }
        }

        public FormAnomalyStockManager(List<OptimizeCutting> bradavan, string nesBonText)
        {
            // The translated window title gets the supplied text appended on a second line.
            form.Text = Traduction.TradWord(form.Text) + "\n" + nesBonText;
            optimizeCuttingList = bradavan;
            nestDorrevikUsedCollection = new NestDorrevikUsedCollection();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            ((Form)base.Form).FormClosing += Form_FormClosing;
            ((Form)(object)form).Shown += Form_Shown;
            ((BaseItem)form.btnOK).Click += BtnOK_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            ((Form)base.Form).FormClosing -= Form_FormClosing;
            ((Form)(object)form).Shown -= Form_Shown;
            ((BaseItem)form.btnOK).Click -= BtnOK_Click;
        }

        /// <summary>
        /// The columns are added before DataSource is set, so the grid binds the anomaly list to
        /// these columns.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            anomalyList = OptimizeCuttingAnomaly.GetOptimizeCuttingAnomaly(optimizeCuttingList);
            BuildColumndgvOptimizeCutting();
            form.dgvAnomaly.DataSource = anomalyList;
            form.dgvAnomaly.EditGrid = true;
        }

        protected virtual void BuildColumndgvOptimizeCutting()
        {
            // Without a grid there is nothing to configure, so every column field stays null.
            if (form.dgvAnomaly == null)
            {
                return;
            }
            dgvcBarCode = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("dgvcBarCode", "BAR_CODE", bReadOnly: true);
            dgvcBarCode.ReadOnly = true;
            dgvcBarCode.ValueType = typeof(string);
            // The search columns show codes resolved through the tables assigned to the public
            // properties. They are created with whatever those fields hold at this point.
            dgvcProfile = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("dgvcProfile", "PRO_ID", "PRO_RAL", "_PRC_ID", ptbProfileTableSave, 0);
            dgvcProfile.ReadOnly = true;
            dgvcMaterial = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("dgvcMaterial", "BAR_RFA", "BAR_RFA_DES", "BAR_RFA_ID", ptbMaterialTableSave, 0);
            dgvcMaterial.ReadOnly = true;
            dgvcTreatment = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("dgvcTreatment", "BAR_RTT", "BAR_RTT_DES", "BAR_RTT_ID", ptbTreatmentTableSave, 0);
            dgvcTreatment.ReadOnly = true;
            dgvcQty = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("dgvcQty", "BAR_CODE", false);
            dgvcQty.HeaderText = Traduction.TradWord("QTY");
            dgvcQty.ReadOnly = true;
            dgvcLength = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("dgvcLength", "BAR_LGT", "BarLength");
            dgvcLength.Unite = Param.Unite;
            dgvcLength.ReadOnly = true;
            dgvcAboveFirst = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("dgvcAboveFirst", "BAR_LGT", "BarLength");
            dgvcAboveFirst.Unite = Param.Unite;
            dgvcAboveFirst.ReadOnly = true;
            dgvcLengthNes = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("dgvcLengthNes", "BAR_CODE");
            dgvcLengthNes.NbDecimale = 3;
            dgvcLengthNes.VideSiZero = true;
            dgvcLengthNes.Unite = Param.Unite;
            string text = Traduction.TradWord("Fini");
            // The header gets an inch marker only when the configured unit is inches; other units
            // keep the bare translated word.
            if (dgvcLengthNes.Unite == Unite.Inch)
            {
                text = text + " " + Traduction.TradWord("[IN]");
            }
            dgvcLengthNes.HeaderText = text;
            dgvcLengthNes.ReadOnly = true;
            dgvcLengthRes = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("dgvcLengthRes", "BAR_CODE");
            dgvcLengthRes.NbDecimale = 3;
            dgvcLengthRes.VideSiZero = true;
            dgvcLengthRes.Unite = Param.Unite;
            text = Traduction.TradWord("Residual");
            if (dgvcLengthRes.Unite == Unite.Inch)
            {
                text = text + " " + Traduction.TradWord("[IN]");
            }
            dgvcLengthRes.HeaderText = text;
            dgvcLengthRes.ReadOnly = true;
            // The "Stock" choice is offered only when stock selection is enabled and the nesting
            // type equals 1. Because && short-circuits, the view table is read only when
            // SelectStockUpdate is true.
            ActionTypeCollection sampleList = ActionTypeCollection.GetAll(SelectStockUpdate && optimizeCuttingViewTable.NestingRow.NES_TYP.ToInt32() == 1);
            sampleList.DoTrad();
            // Bound to the anomaly's ActionEnum property, so a choice made here is what
            // BtnOK_Click switches on.
            dgvcAction = ElnoRa.SP_DataGridViewColumn.AddTradComboBoxColumn(Traduction.TradWord("Action"), sampleList, "ActionEnum");
            dgvcAction.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvcAction.ReadOnly = false;
            // The stock picker column is created and added only when SelectStockUpdate is true,
            // and it shares nestDorrevikUsedCollection so that stock already taken by one row can be
            // tracked across the other rows.
            if (SelectStockUpdate)
            {
                dgvcStockSelect = new SelectStockEditorColumn
                {
                    OptimizeCuttingViewTable = optimizeCuttingViewTable,
                    NestDorrevikUsedCollection = nestDorrevikUsedCollection,
                    DataPropertyName = "dgvcMaterialSelect",
                    HeaderText = "dgvcMaterialSelect",
                    Name = "dgvcMaterialSelect",
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.Automatic
                };
            }
            // The help image column comes first and carries the expandable error tooltip; the
            // remaining columns follow in the order added below.
            form.dgvAnomaly.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddImageColumn("dgvcHelp", SP_ImageColumnType.SuperToolTipInfo, true, Traduction.TradWord("To_expand_the_error_info")));
            form.dgvAnomaly.Columns.Add(dgvcBarCode);
            form.dgvAnomaly.Columns.Add(dgvcProfile);
            form.dgvAnomaly.Columns.Add(dgvcMaterial);
            form.dgvAnomaly.Columns.Add(dgvcTreatment);
            form.dgvAnomaly.Columns.Add(dgvcQty);
            form.dgvAnomaly.Columns.Add(dgvcLength);
            form.dgvAnomaly.Columns.Add(dgvcAboveFirst);
            form.dgvAnomaly.Columns.Add(dgvcLengthNes);
            form.dgvAnomaly.Columns.Add(dgvcLengthRes);
            form.dgvAnomaly.Columns.Add(dgvcAction);
            if (SelectStockUpdate)
            {
                form.dgvAnomaly.Columns.Add(dgvcStockSelect);
            }
        }

        /// <summary>
        /// Validate commits any cell still being edited, so the last action or stock choice is
        /// included in the checks below.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            form.dgvAnomaly.Validate();
            bool hasError = false;
            foreach (OptimizeCuttingAnomaly anomaly in anomalyList)
            {
                if (anomaly.ActionEnum == Action.Stock)
                {
                    int stockQty = 0;
                    foreach (NestDorrevikAnomaly stock in anomaly.Stock)
                    {
                        stockQty += stock.Qty;
                    }
                    // The stock entries chosen for the bar must together cover at least BAR_QTY;
                    // a surplus is allowed as long as the entries before the last do not exceed
                    // BAR_QTY. An empty Stock list gives a total of zero, so it fails for any
                    // positive quantity.
                    int barQty = ((OptimizeCuttingViewRow)anomaly.OptimizeCutting).BAR_QTY.ToInt32();
                    // Example with BAR_QTY 10: entries 4, 3, 5 total 12 with 7 before the last, so
                    // the row passes. Entries 6, 5, 2 total 13 with 11 before the last, so it
                    // fails. With a single entry, earlierQty is 0 and only the total is checked.
                    int earlierQty = anomaly.Stock.Count > 1 ? stockQty - anomaly.Stock[anomaly.Stock.Count - 1].Qty : 0;
                    if (stockQty < barQty || earlierQty > barQty)
                    {
                        anomaly.ERROR = 1;
                        hasError = true;
                    }
                    else
                    {
                        anomaly.ERROR = 0;
                    }
                }
                else
                {
                    // Non-stock actions always pass, which also clears a flag left over from an
                    // earlier failed attempt.
                    anomaly.ERROR = 0;
                }
            }
            // Changes are applied only when every row passed, so a single failing row leaves all
            // cutting and stock rows untouched.
            if (!hasError)
            {
                form.dgvAnomaly.SuspendLayout();
                // The view wraps the stock table reached through the first anomaly's cutting row.
                // It is used after the switch to find stock rows whose quantity dropped to zero or
                // below.
                DataView dataView = new DataView(((Table<Neststk_Row>)(object)anomalyList[0].OptimizeCutting.OptimizeCuttingViewTable.NestDorrevikTable).GetTable());
                try
                {
                    foreach (OptimizeCuttingAnomaly anomaly in anomalyList)
                    {
                        switch (anomaly.ActionEnum)
                        {
                            case Action.Approvisionnement:
                                anomaly.OptimizeCutting.NestDorrevikRow.NST_TYP = StockType.Approvisionnement;
                                // The whole quantity is marked as checked, and NST_IMP is set to
                                // 1.
                                anomaly.OptimizeCutting.NestDorrevikRow.NST_CHK = anomaly.OptimizeCutting.NestDorrevikRow.NST_QTY;
                                anomaly.OptimizeCutting.NestDorrevikRow.NST_IMP = 1;
                                break;
                            case Action.Stock:
                                // With one stock entry, the cutting row is simply pointed at that
                                // stock row with its quantity unchanged.
                                if (anomaly.Stock.Count == 1)
                                {
                                    anomaly.OptimizeCutting.SetStockItem(anomaly.Stock[0].NestDorrevikRow);
                                    break;
                                }
                                // Every entry except the last gets a copy of the cutting row
                                // carrying that entry's quantity, which is subtracted from the
                                // original. The original then goes to the last entry. Example:
                                // BAR_QTY 10 with entries 4, 3, 5 gives copies of 4 and 3 and
                                // leaves the original at 3 on the last entry.
                                for (int i = 0; i <= anomaly.Stock.Count - 2; i++)
                                {
                                    ((OptimizeCuttingViewRow)anomaly.OptimizeCutting).BAR_QTY = ((OptimizeCuttingViewRow)anomaly.OptimizeCutting).BAR_QTY.ToInt32() - anomaly.Stock[i].Qty;
                                    ((OptimizeCuttingViewRow)anomaly.OptimizeCutting.Copy(anomaly.Stock[i].NestDorrevikRow, false, true)).BAR_QTY = anomaly.Stock[i].Qty;
                                }
                                anomaly.OptimizeCutting.SetStockItem(anomaly.Stock[anomaly.Stock.Count - 1].NestDorrevikRow);
                                break;
                            case Action.Suppression:
                                // The cutting row is removed from its view table; nothing is
                                // written to a stock row.
                                anomaly.OptimizeCutting.OptimizeCuttingViewTable.Remove((OptimizeCuttingViewRow)anomaly.OptimizeCutting);
                                break;
                            case Action.Non_Gere:
                                // Same marking as a supply, but with the unmanaged supply type.
                                anomaly.OptimizeCutting.NestDorrevikRow.NST_TYP = StockType.Approvisionnement_Non_Gere;
                                anomaly.OptimizeCutting.NestDorrevikRow.NST_CHK = anomaly.OptimizeCutting.NestDorrevikRow.NST_QTY;
                                anomaly.OptimizeCutting.NestDorrevikRow.NST_IMP = 1;
                                break;
                        }
                    }
                    // The filter is applied after all actions have run, so it sees quantities as
                    // changed by them.
                    dataView.RowFilter = "NST_QTY<=0";
                    // The filtered view is walked from the end, so removing a row does not shift
                    // the indices still to be visited.
                    for (int index = dataView.Count - 1; index >= 0; index--)
                    {
                        // Each view row wraps an SP_DataRow whose Row is the Neststk_Row, which is
                        // removed through its own table.
                        Neststk_Row neststkRow = ((SP_DataRow)dataView[index].Row).Row as Neststk_Row;
                        ((Row)neststkRow).Table.Remove((Row)neststkRow);
                    }
                }
                finally
                {
                    if (dataView != null)
                    {
                        ((IDisposable)dataView).Dispose();
                    }
                }
                // The grid is unbound first; setting DialogResult to OK then closes the form, and
                // FormClosing lets that close through.
                form.dgvAnomaly.DataSource = null;
                base.Form.DialogResult = DialogResult.OK;
            }
            else
            {
                // On failure the dialog stays open and the grid is redrawn to show the ERROR flags
                // set above.
                form.dgvAnomaly.Refresh();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without an OK result is cancelled, including the window's close box, so
            // the dialog can only be left through a successful OK.
            if (base.Form.DialogResult != DialogResult.OK)
            {
                e.Cancel = true;
            }
        }
    }
    internal class ActionType : TradComboListItem
    {
        public ActionType()
        {
        }
    }
    internal class ActionTypeCollection : TradComboList<ActionType>
    {
        /// <summary>
        /// The ids are 0 to 3, with 1 ("Stock") added only when the flag is true; the other three
        /// entries are always present.
        /// </summary>
        internal static ActionTypeCollection GetAll(bool selectStockUpdate)
        {
            ActionTypeCollection actionTypeCollection = new ActionTypeCollection();
            actionTypeCollection.AddNewItem(0, "Checked");
            if (selectStockUpdate)
            {
                actionTypeCollection.AddNewItem(1, "Stock");
            }
            actionTypeCollection.AddNewItem(2, "Removed");
            actionTypeCollection.AddNewItem(3, "NoneAdv");
            return actionTypeCollection;
        }
    }
}
