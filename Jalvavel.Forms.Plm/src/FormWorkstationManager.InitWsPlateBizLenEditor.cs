/*
 * Builds and wires the workstation manager's plate-related editors: the business-length exclusion
 * editor, the plate gap grid and the welding time grid. InitWsPlateBizLenEditor loads the
 * company's business-length table and the workstation's exclusion table, then builds a list for
 * the editor. Its four event handlers turn each tick or untick in the editor into an added or
 * removed exclusion row. InitGapTable rebuilds the gap grid columns and binds the gap table, and
 * InitData unbinds it and drops it again. Both exclusion and gap tables are registered with
 * SpDatabase and hook BeforeSave handlers.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Base.PlateBizLen;
using NormeLin.Plm;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsPlateBizLenExcl;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using Core = ValvoNia;

#pragma warning disable CA1416 // Validate platform compatibility
namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        void InitWsPlateBizLenEditor()
        {
            // Each table is loaded once per form instance and is reused on later calls, so
            // switching back to this editor keeps unsaved exclusion edits.
            if (m_plateBizLenTable == null)
                m_plateBizLenTable = PlateBizLen_Factory.GetByCpyId(m_companyId);

            if (m_wsPlateBizLenExclTable == null)
            {
                // The workstation id comes from the id text box, so that box must be filled before
                // the editor is first shown.
                m_wsPlateBizLenExclTable = WsPlateBizLenExcl_Factory.GetByWsId(this.m_wsIdText.ToInt32(0));
                // Registering with SpDatabase puts the exclusion table in the form's save cycle,
                // and BeforeSaveWsPlateBizLen then runs before it is written.
                SpDatabase.Add(m_wsPlateBizLenExclTable);
                m_wsPlateBizLenExclTable.BeforeSave += BeforeSaveWsPlateBizLen;
            }

            if (m_plateBizLenTable != null && m_wsPlateBizLenExclTable != null)
            {
                // The old list's handlers are detached before it is replaced, so a stale list
                // cannot keep writing exclusions for this workstation.
                DisposeBizLenList();

                m_plateBizLenList = PlateNestingHelper.CreatePlateBizLenListFrom(m_plateBizLenTable, m_wsPlateBizLenExclTable);
                this.Form.wsPlateBizLenEditor.LoadBizLen(m_plateBizLenList, null);

                // Handlers are attached only after LoadBizLen, so filling the editor does not
                // itself add or remove exclusions.
                GenerateBizLenList();
            }
        }

        /// <summary>
        /// Attaches the four editor events that sync the list with the exclusion table. It must be
        /// paired with DisposeBizLenList, or events fire twice on the next rebuild.
        /// </summary>
        void GenerateBizLenList()
        {
            if (m_plateBizLenList != null)
            {
                m_plateBizLenList.ExclusionAdded += BizLenList_ExclusionAdded;

                m_plateBizLenList.ExclusionDeleted += BizLenList_ExclusionDeleted;
                m_plateBizLenList.ThicknessAdded += BizLenList_ThicknessAdded;
                m_plateBizLenList.ThicknessDeleted += BizLenList_ThicknessDeleted;
            }
        }

        /// <summary>
        /// Detaches exactly the handlers GenerateBizLenList attached. It does nothing while no list
        /// has been built yet.
        /// </summary>
        void DisposeBizLenList()
        {
            if (m_plateBizLenList != null)
            {
                m_plateBizLenList.ExclusionAdded -= BizLenList_ExclusionAdded;
                m_plateBizLenList.ExclusionDeleted -= BizLenList_ExclusionDeleted;
                m_plateBizLenList.ThicknessAdded -= BizLenList_ThicknessAdded;
                m_plateBizLenList.ThicknessDeleted -= BizLenList_ThicknessDeleted;
            }
        }

        /// <summary>
        /// When a whole width × length size is re-enabled, all of the workstation's exclusions for
        /// that size are removed at once, whatever their thickness.
        /// </summary>
        private void BizLenList_ExclusionDeleted(object sender, double width, double lenth)
        {
            if (m_wsPlateBizLenExclTable != null)
                m_wsPlateBizLenExclTable.RemoveExclusion(this.m_wsIdText.ToInt32(0), width, lenth);
        }

        /// <summary>
        /// When a whole size is excluded, one exclusion row is added per business-length row of
        /// that size. For example, a 1500 × 3000 size that exists in thicknesses 5 and 10 gives two
        /// rows, one per PLBL_ID.
        /// </summary>
        private void BizLenList_ExclusionAdded(object sender, double width, double length)
        {
            if (m_wsPlateBizLenExclTable != null)
            {
                var excls = m_plateBizLenTable.FindBizLen(width, length);

                if (excls != null)
                {
                    // The loop walks every match returned by FindBizLen. An empty array adds
                    // nothing.
                    int i = 0;
                    PlateBizLen_Row excl;
                    while (i < excls.Length)
                    {
                        excl = excls[i];

                        m_wsPlateBizLenExclTable.AddExclusion(this.m_wsIdText.ToInt32(0), excl.PLBL_ID.ToInt32(0), width, length);

                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Re-enabling a single thickness means the workstation may use it again, so its exclusion
        /// is removed rather than added.
        /// </summary>
        private void BizLenList_ThicknessAdded(object sender, double width, double length, double thickness)
        {
            if (m_wsPlateBizLenExclTable != null)
                m_wsPlateBizLenExclTable.RemoveExclusion(this.m_wsIdText.ToInt32(0), width, length, thickness);
        }

        /// <summary>
        /// Unticking a single thickness excludes it. Only the one business-length row matching
        /// width, length and thickness is excluded, identified by its PLBL_ID. Nothing is added if
        /// that combination has no row.
        /// </summary>
        private void BizLenList_ThicknessDeleted(object sender, double width, double length, double thickness)
        {
            if (m_wsPlateBizLenExclTable != null)
            {
                var excl = m_plateBizLenTable.FindBizLen(width, length, thickness);

                if (excl != null)
                    m_wsPlateBizLenExclTable.AddExclusion(this.m_wsIdText.ToInt32(0), excl.PLBL_ID.ToInt32(0), width, length);
            }
        }

        /// <summary>
        /// Rebuilds the gap grid from scratch. m_wsPlateGapTable is the editable view joined with
        /// material codes, and m_wsPlateGapSavedTable holds the workstation's stored gap rows.
        /// </summary>
        void InitGapTable()
        {
            AddPlateSpacingGridColumns();

            // The previous gap table is taken out of SpDatabase so that a reload does not leave
            // two instances in the save cycle.
            if (m_wsPlateGapTable != null)
                SpDatabase.Remove(m_wsPlateGapTable);

            m_wsPlateGapTable = WsPlateGap_Factory.GetByWsIdWithMatCod(m_companyId, this.m_wsIdText.ToInt32(0), null);

            if (m_wsPlateGapTable != null)
            {
                m_wsPlateGapSavedTable = WsPlateGap_Factory.GetByWsId(this.m_wsIdText.ToInt32(0), null);

                this.Form.bsWsPlateGapTable.DataSource = m_wsPlateGapTable;
                SpDatabase.Add(m_wsPlateGapTable);
                SpDatabase.Add(m_wsPlateGapSavedTable);
                // BeforeSaveWsPlateGap is hooked on the saved table, which is the one written to
                // the database. The displayed table only feeds it.
                m_wsPlateGapSavedTable.BeforeSave += BeforeSaveWsPlateGap;
                // Rows come from the material list, so users may edit values but not add or delete
                // rows.
                this.Form.dgvPlateGap.AllowUserToAddRows = false;
                this.Form.dgvPlateGap.AllowUserToDeleteRows = false;
            }
            else
            {
                // With no gap data the grid stays visible but cannot be used.
                this.Form.dgvPlateGap.Enabled = false;
            }
        }

        /// <summary>
        /// Clears the grid and then recreates its columns in a fixed order: select marker, material
        /// code, material measure, gap width, length and thickness, then the max and min exclusion
        /// width and length. Each column name must match a column of the bound gap table.
        /// </summary>
        private void AddPlateSpacingGridColumns()
        {
            DataGridViewTextBoxColumn dgvcWo_COD;

            if (this.Form.dgvPlateGap.Columns.Count > 0)
                this.Form.dgvPlateGap.Columns.Clear();

            if (this.Form.dgvPlateGap.Columns.Count <= 0)
            {
                SP_ImageColumn dgvcSelect = SP_DataGridViewColumn.AddImageColumn("DGCCHECK", SP_ImageColumnType.Check, true);

                // The first three columns are frozen and read-only, so the material identity stays
                // in view and fixed while the editable gap values scroll.
                dgvcSelect.Frozen = true;
                dgvcSelect.Name = "colSelect";
                dgvcSelect.ReadOnly = true;
                dgvcSelect.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                this.Form.dgvPlateGap.Columns.Add(dgvcSelect);

                dgvcWo_COD = SP_DataGridViewColumn.AddTextBoxColumn("MAT_COD", "MAT COD", true);

                dgvcWo_COD.Frozen = true;
                dgvcWo_COD.ReadOnly = true;

                this.Form.dgvPlateGap.Columns.Add(dgvcWo_COD);

                // All measure columns use Param.Unite with MeasurementType.Length, so gaps and
                // exclusion bounds are shown in the user's length unit.
                SpMeasureInputColumn dgvcMatMeasure = SP_DataGridViewColumn.AddSpMeasureInputColumn("MAT_MEASURE", Core.Base.Traduction.TradWord("Measure"), Param.Unite, MeasurementType.Length, true);

                dgvcMatMeasure.Frozen = true;
                dgvcMatMeasure.ReadOnly = true;

                this.Form.dgvPlateGap.Columns.Add(dgvcMatMeasure);

                SpMeasureInputColumn dgvcWO_MQ = SP_DataGridViewColumn.AddSpMeasureInputColumn("WO_GAPWIDTH", Core.Base.Traduction.TradWord("Width"), Param.Unite, MeasurementType.Length, true);

                this.Form.dgvPlateGap.Columns.Add(dgvcWO_MQ);

                SpMeasureInputColumn dgvcWO_LEG = SP_DataGridViewColumn.AddSpMeasureInputColumn("WO_GAPLENGTH", Core.Base.Traduction.TradWord("Length"), Param.Unite, MeasurementType.Length, true);

                this.Form.dgvPlateGap.Columns.Add(dgvcWO_LEG);

                SpMeasureInputColumn dgvcWO_EPP = SP_DataGridViewColumn.AddSpMeasureInputColumn("WO_GAPTHICKNESS", Core.Base.Traduction.TradWord("Thickness"), Param.Unite, MeasurementType.Length, true);

                this.Form.dgvPlateGap.Columns.Add(dgvcWO_EPP);

                SpMeasureInputColumn dgvcWO_TSUP = SP_DataGridViewColumn.AddSpMeasureInputColumn("WO_EXCLSUPWIDTH", Core.Base.Traduction.TradWord("Max width"), Param.Unite, MeasurementType.Length, true);

                this.Form.dgvPlateGap.Columns.Add(dgvcWO_TSUP);

                SpMeasureInputColumn dgvcWO_TINF = SP_DataGridViewColumn.AddSpMeasureInputColumn("WO_EXCLINFWIDTH", Core.Base.Traduction.TradWord("Min width"), Param.Unite, MeasurementType.Length, true);

                this.Form.dgvPlateGap.Columns.Add(dgvcWO_TINF);

                SpMeasureInputColumn dgvcWO_TSUP2 = SP_DataGridViewColumn.AddSpMeasureInputColumn("WO_EXCLSUPLENGTH", Core.Base.Traduction.TradWord("Max length"), Param.Unite, MeasurementType.Length, true);

                this.Form.dgvPlateGap.Columns.Add(dgvcWO_TSUP2);

                SpMeasureInputColumn dgvcWO_TINF2 = SP_DataGridViewColumn.AddSpMeasureInputColumn("WO_EXCLINFLENGTH", Core.Base.Traduction.TradWord("Min length"), Param.Unite, MeasurementType.Length, true);

                this.Form.dgvPlateGap.Columns.Add(dgvcWO_TINF2);
                // The search is set on the material code column, so lookups in this grid match by
                // material code.
                this.Form.dgvPlateGap.SetColumnRecherche(dgvcWo_COD);
            }
        }

        /// <summary>
        /// Frees the resource editor held by ActcutManager and clears rscWs, so the next use must
        /// create a new one.
        /// </summary>
        private void DisposeRscEditor(int sender)
        {
            ActcutManager.DisposeRscEditor();
            this.rscWs = null;
        }

        /// <summary>
        /// Reverses InitGapTable's binding. The grid's source is cleared first, so the grid no
        /// longer refers to the tables when they are released.
        /// </summary>
        private void InitData()
        {
            this.Form.bsWsPlateGapTable.DataSource = null;

            if (m_wsPlateGapTable != null)
            {
                m_wsPlateGapTable.BeforeSave -= BeforeSaveWsPlateGap;
                m_wsPlateGapTable = null;
            }

            if (m_wsPlateGapSavedTable != null)
            {
                m_wsPlateGapSavedTable.BeforeSave -= BeforeSaveWsPlateGap;
                m_wsPlateGapSavedTable = null;
            }
        }

        /// <summary>
        /// Indicates whether the type of the workstation exists in the current workstation edition mode
        /// </summary>
        private bool TypeIsInFormMode(WorkstationType typeWs)
        {
            // Both checks must hold. For example, a Welding type in any mode other than
            // Workstation returns false.
            return this.m_formMode == FormWorkstationMode.Workstation && (typeWs.Type == WsType.Welding || typeWs.Type == WsType.WeldingForBeam);
        }

        /// <summary>
        /// Builds the two welding time columns, speed and real time, after clearing any existing
        /// ones. It is used only for welding workstation types.
        /// </summary>
        private void AddWsWeldingTimeGridColumns()
        {
            LongTimeSpanEditColumn col;

            if (this.Form.dgvWsWeldingTime.Columns.Count > 0)
                this.Form.dgvWsWeldingTime.Columns.Clear();

            if (this.Form.dgvWsWeldingTime.Columns.Count <= 0)
            {
                // The speed column is frozen and uses the user's length unit.
                SpMeasureInputColumn dgvcWsdWelSpeed = SP_DataGridViewColumn.AddSpMeasureInputColumn("WMT_SPEED", Core.Base.Traduction.TradWord("Speed"), Param.Unite, MeasurementType.Length, true);

                dgvcWsdWelSpeed.Frozen = true;
                dgvcWsdWelSpeed.Width = 120;

                this.Form.dgvWsWeldingTime.Columns.Add(dgvcWsdWelSpeed);

                col = new LongTimeSpanEditColumn();

                col.DataPropertyName = "RealTime";
                col.Name = "colRealTime";
                col.HeaderText = Core.Base.Traduction.TradWord("Real time");
                col.Width = 150;
                // RealTime is edited as text in a LongTimeSpanEditColumn, and EditSecond enables
                // seconds in the entry.
                col.CellValueType = ElnoRa.ValueType.TextBox;
                col.EditSecond = true;

                this.Form.dgvWsWeldingTime.Columns.Add(col);

                this.Form.dgvWsWeldingTime.SetColumnRecherche(dgvcWsdWelSpeed);
            }
        }

        /// <summary>
        /// Only Welding and WeldingForBeam workstations get welding time columns. For any other
        /// type the welding time grid is left as it is.
        /// </summary>
        void SetDataGridView()
        {
            if (this.m_currentWorkstation.GetWorkstationType().Type == WsType.Welding || this.m_currentWorkstation.GetWorkstationType().Type == WsType.WeldingForBeam)
                AddWsWeldingTimeGridColumns();
        }
    }
}
#pragma warning restore CA1416
