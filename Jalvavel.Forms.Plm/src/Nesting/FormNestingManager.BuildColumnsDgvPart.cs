/*
 * Sets up the part grid's columns and the cutting-plan grid for a nesting manager form, and tears
 * the part grid down. BuildColumnsDgvPart first creates column objects in fields, some only when
 * the nesting type, a feature authorisation or a Param flag allows. It then adds them to dgvPart
 * in a fixed display order: frozen image columns go in directly through Columns.Add, and most of
 * the rest go through DgvPartAddColumn. DisposeDgvPart detaches the part grid's handlers and
 * clears the field, so a later column build does nothing. BuildDgvOptimizeCutting creates the
 * cutting-plan grid once and binds it to bsOptimizeCutting. Both ProcessEnded handlers run their
 * grid-specific handling first and then the shared UpdateAfterProcessEnded.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.CuttingEditor;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Tools;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using System;
using System.Drawing;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        #region dgvPart

        /// <summary>
        /// Works in two phases: it creates and configures every column into fields or locals, then
        /// adds them in display order. The order of the Add calls, not the order of creation,
        /// decides where a column appears. For example, the client column is created fourth but
        /// added last.
        /// </summary>
        protected virtual void BuildColumnsDgvPart()
        {
            // With no part grid, for example after DisposeDgvPart has set it to null, the method
            // adds nothing.
            if (dgvPart != null)
            {
                // The lock and standard-project image columns are frozen and are the first two
                // columns added below, so they stay at the left edge while the grid scrolls
                // horizontally.
                dgvPartNedLockColumn = SP_DataGridViewColumn.AddImageColumn("NestingNedLockStatus",
                    SP_ImageColumnType.NestdetLock, true, Traduction.TradWord("Verrouillage"));
                dgvPartNedLockColumn.Frozen = true;
                dgvPartStdProjectColumn = SP_DataGridViewColumn.AddImageColumn("PceStdProject",
                    SP_ImageColumnType.StdProject, true, Traduction.TradWord("Projet standard"));
                dgvPartStdProjectColumn.Frozen = true;
                // The project and part-name text columns are also frozen. They are added right
                // after the image columns, so the frozen block at the left includes them.
                dgvPartComNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PceProject",
                    "Tx250", true);
                dgvPartComNamColumn.Frozen = true;
                // The client column is created here but is not frozen. It is added only at the
                // very end of the method, so it appears as the rightmost column.
                dgvPartCliNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PceCom",
                    "Tx250", true);
                dgvPartPceNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PceNam",
                    "Tx50", true);
                dgvPartPceNamColumn.Frozen = true;

                dgvPartDwgNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PceDwg",
                    "Tx30", true);
                dgvPartAssNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PceAssembly",
                "Tx30", true);

                // The two 3D cutting columns exist only for the MEBM nesting type, and only when
                // the _3DCutting feature is authorised. The null checks in the add phase decide
                // whether they appear.
                if (nestingType == NestingType.MEBM)
                {
                    if (VelviLor.Manager.HaveAutorisation(Features._3DCutting))
                    {
                        dgv3DCuttingColumn = SP_DataGridViewColumn.AddImageColumn("Pce3DCutting",
                            SP_ImageColumnType.Part3DCutting, true);
                        // These columns are left unfrozen and get an explicit Name and automatic
                        // sorting. Their position comes from where they are added, after the phase
                        // columns.
                        dgv3DCuttingColumn.Frozen = false;
                        dgv3DCuttingColumn.ToolTipText = Traduction.TradWord("Découpe 3D");
                        dgv3DCuttingColumn.Name = "Pce3DCutting";
                        dgv3DCuttingColumn.SortMode = DataGridViewColumnSortMode.Automatic;

                        status3DCutting = SP_DataGridViewColumn.AddImageColumn("Pce3DCuttingStatus",
                            SP_ImageColumnType.PartExport3DStatus, true);
                        status3DCutting.ToolTipText = Traduction.TradWord("Statut");
                        status3DCutting.Frozen = false;
                        status3DCutting.Name = "Pce3DCuttingStatus";
                        status3DCutting.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }

                // The workstation column is a database-search column. Its query is built from the
                // current company ID and the nesting type, so the workstation choices depend on
                // both. Its rows come from workStationTable.
                dgvPartWsIdColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PceWsId", "Tx50", "Tx250",
                    NormeLin.Plm.Ws.Ws_Factory.RequeteWorkstationForType(CurrentCompany.ID, nestingType), workStationTable);
                // The Enter handler is attached before the column is added to the grid.
                dgvPartWsIdColumn.Enter += new System.EventHandler(this.dgvPartWsIdColumn_Enter);

                // The phase and job columns are created under the same Param.bPhase test that adds
                // them later. If the two tests got out of step, a null column could be passed to
                // DgvPartAddColumn.
                if (Param.bPhase)
                {
                    dgvPartFasNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PceFas",
                       "Tx250", true);
                    dgvPartJobNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PieJobNam",
                       "Tx50", true);
                }
                dgvPartGrpNamColumn = SP_DataGridViewColumn.AddTextBoxColumn("PceBundleNam",
                       "Tx30", true);

                // Each lookup column receives a query name and the table that holds its selectable
                // rows: profileTable, materialTable and treatmentTable here.
                dgvPartPrfIdColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PrfId", "Tx30", "Tx250",
                    "Prf_GetBradavanProfilePOS", profileTable);
                dgvPartMatIdColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MatId", "Tx30", "Tx250",
                    "Mat_GetBradavan", materialTable);
                dgvPartTrtIdColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TrtId", "Tx30", "Tx250",
                    "Trt_GetBradavanGridList", treatmentTable);
                if (nestingType == NestingType.MEBM)
                {
                    // The painting column exists only for MEBM with MebRegroupPainting set.
                    // Otherwise the field stays unassigned here, and the add phase checks it for
                    // null.
                    if (Param.MebRegroupPainting)
                        dgvPartPntIdColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PntId", "Tx30", "Tx250",
                        "Pnt_GetBradavan", paintingTable);
                }

                // PceLen is a measurement column, so its display goes through the measure
                // formatting rather than plain text.
                dgvPartPceLenColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("PceLen", "Tx50", "Mx100");
                dgvPartNedQtyColumn = SP_DataGridViewColumn.AddIntegerInputColumn("NedQty", "Tx50", false);

                // The reused-quantity column replaces its header with a translated one. NedQty
                // keeps whatever header the factory gives it.
                dgvPartQtyUseColumn = SP_DataGridViewColumn.AddIntegerInputColumn("PolQtyUse", "Tx50", false);
                dgvPartQtyUseColumn.HeaderText = Traduction.TradWord("Réutilisée");

                // Start of the add phase. These two image columns go straight into Columns,
                // bypassing DgvPartAddColumn.
                dgvPart.Columns.Add(dgvPartNedLockColumn);
                dgvPart.Columns.Add(dgvPartStdProjectColumn);

                // With Param.GestionGuid on, a frozen information column is inserted after the two
                // leading frozen columns. Frozen is set after the column is added here, whereas
                // the other frozen columns set it before adding.
                if (Param.GestionGuid)
                {
                    DataGridViewColumn dgvPartPieGuidColumn = SP_DataGridViewColumn.AddImageColumn("PieGuid", SP_ImageColumnType.Four, true);
                    dgvPartPieGuidColumn.ToolTipText = Traduction.TradWord("Informations complémentaires");
                    dgvPart.Columns.Add(dgvPartPieGuidColumn);
                    dgvPartPieGuidColumn.Frozen = true;
                }

                // The manufacturing instruction column is shown for every nesting type except BRADAVAN.
                if ((nestingType == NestingType.BRADAVAN) == false)
                {
                    // The column is frozen and added directly, so it joins the frozen block at the
                    // left.
                    DataGridViewColumn pieMotifStatus = SP_DataGridViewColumn.AddImageColumn("PieMotifStatus", SP_ImageColumnType.Candle, true);
                    pieMotifStatus.ToolTipText = Traduction.TradWord("Consulter les intructions de fabrication");
                    pieMotifStatus.Frozen = true;
                    dgvPart.Columns.Add(pieMotifStatus);
                }

                // The part status icon column is added for every nesting type except Carton. It is
                // also frozen and added directly.
                if (nestingType != NestingType.Carton)
                {
                    DataGridViewColumn pieIpaIcon = SP_DataGridViewColumn.AddImageColumn("PieIcone", SP_ImageColumnType.Status, true);
                    pieIpaIcon.ToolTipText = Traduction.TradWord("Consulter l'état de la pièce");
                    pieIpaIcon.Frozen = true;
                    dgvPart.Columns.Add(pieIpaIcon);
                }
                // From here the columns go through DgvPartAddColumn in display order: project,
                // part, drawing and assembly, then the optional phase and job columns.
                DgvPartAddColumn(dgvPartComNamColumn);
                DgvPartAddColumn(dgvPartPceNamColumn);
                DgvPartAddColumn(dgvPartDwgNamColumn);
                DgvPartAddColumn(dgvPartAssNamColumn);
                if (Param.bPhase)
                {
                    DgvPartAddColumn(dgvPartFasNamColumn);
                    DgvPartAddColumn(dgvPartJobNamColumn);
                }

                // These null checks stand in for the MEBM-and-authorisation test above. A column
                // appears only if it was created.
                if (dgv3DCuttingColumn != null)
                {
                    DgvPartAddColumn(dgv3DCuttingColumn);

                }

                if (status3DCutting != null)
                {
                    DgvPartAddColumn(status3DCutting);
                }

                // Workstation, bundle and the lookup columns follow. The optional painting column
                // comes right after treatment, and then the quantity.
                DgvPartAddColumn(dgvPartWsIdColumn);
                DgvPartAddColumn(dgvPartGrpNamColumn);
                DgvPartAddColumn(dgvPartPrfIdColumn);
                DgvPartAddColumn(dgvPartMatIdColumn);
                DgvPartAddColumn(dgvPartTrtIdColumn);
                if (dgvPartPntIdColumn != null)
                    DgvPartAddColumn(dgvPartPntIdColumn);
                DgvPartAddColumn(dgvPartNedQtyColumn);

                DgvPartAddColumn(dgvPartPceLenColumn);
                DgvPartAddColumn(dgvPartQtyUseColumn);
                // The cutting-plan number column accepts 1 to 9999999. It may be left empty, and
                // it has a clear button and up/down arrows. An empty cell means no plan number is
                // set.
                NullableIntegerInputColumn ncol = SP_DataGridViewColumn.AddNullableIntegerInputColumn("PlaNum", "Tx50", false);
                ((DataGridViewColumn)ncol).HeaderText = Traduction.TradWord("Plan de coupe");
                ncol.MinValue = 1;
                ncol.MaxValue = 9999999;
                ncol.ShowUpDown = true;
                ncol.AllowEmptyState = true;
                ncol.ButtonClearVisible = true;
                // Right after this column is added, the form's iiGroup input gets the same 9999999
                // maximum, so both controls share that upper bound.
                DgvPartAddColumn(ncol);
                ((DevComponents.Editors.IntegerInput)((FormNesting)this.Form).iiGroup).MaxValue = 9999999;

                // The tooling code column appears only when Param.DisplayToolingCod is set. It
                // gets a translated header.
                if (Param.DisplayToolingCod)
                {
                    DataGridViewColumn pceToolingCod = SP_DataGridViewColumn.AddTextBoxColumn("PceToolingCod",
                        "Tx50");
                    pceToolingCod.HeaderText = Traduction.TradWord("Code outillage");
                    DgvPartAddColumn(pceToolingCod);
                }

                // The bound property name of the weight column is not fixed.
                // PartWeight.GetFieldName picks it from the company's weight type, so the column
                // follows whichever weight field that setting selects.
                dgvPartPcePdsColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(
                    NormeLin.Base.Tools.PartWeight.GetFieldName(Param.CpyWeightType),
                    "Tx50", "Mx100", MeasurementType.Poids, true);
                DgvPartAddColumn(dgvPartPcePdsColumn);

                // Five text columns created with the same trailing flags are added one after
                // another: the R180 and R90 lengths and the three manual colour fields.
                DataGridViewColumn pceR180LenCol = SP_DataGridViewColumn.AddTextBoxColumn("PceR180Len",
                               "Tx50", true, true, false);
                DgvPartAddColumn(pceR180LenCol);
                DataGridViewColumn pceR90LenCol = SP_DataGridViewColumn.AddTextBoxColumn("PceR90Len",
                                "Tx50", true, true, false);
                DgvPartAddColumn(pceR90LenCol);
                DataGridViewColumn plaGhostColorManualL = SP_DataGridViewColumn.AddTextBoxColumn("PlaGhostColorManualL",
                               "Tx50", true, true, false);
                DgvPartAddColumn(plaGhostColorManualL);
                DataGridViewColumn plaGhostColorManualP = SP_DataGridViewColumn.AddTextBoxColumn("PlaGhostColorManualP",
                               "Tx50", true, true, false);
                DgvPartAddColumn(plaGhostColorManualP);
                DataGridViewColumn plaGhostColorManualA = SP_DataGridViewColumn.AddTextBoxColumn("PlaGhostColorManualA",
                               "Tx50", true, true, false);
                DgvPartAddColumn(plaGhostColorManualA);

                // Three text-type image columns report hole status per part, per project and per
                // assembly. Each gets a translated header and tooltip.
                SP_ImageColumn pieGhostStatusColumn = SP_DataGridViewColumn.AddImageColumn("PieGhostStatus",
                SP_ImageColumnType.Text, true);
                ((DataGridViewColumn)pieGhostStatusColumn).HeaderText = Traduction.TradWord("Trous pièces");
                pieGhostStatusColumn.ToolTipText = Traduction.TradWord("Etat des trous dans les pièces");
                DgvPartAddColumn(pieGhostStatusColumn);

                SP_ImageColumn ghostStatusColumn = SP_DataGridViewColumn.AddImageColumn("PceGhostStatus",
                SP_ImageColumnType.Text, true);
                ((DataGridViewColumn)ghostStatusColumn).HeaderText = Traduction.TradWord("Trous projets");
                ghostStatusColumn.ToolTipText = Traduction.TradWord("Etat des trous dans les projets");
                DgvPartAddColumn(ghostStatusColumn);

                SP_ImageColumn assGhostStatusColumn = SP_DataGridViewColumn.AddImageColumn("AssGhostStatus",
                SP_ImageColumnType.Text, true);
                ((DataGridViewColumn)assGhostStatusColumn).HeaderText = Traduction.TradWord("Trous assemblages");
                assGhostStatusColumn.ToolTipText = Traduction.TradWord("Etat des trous dans les assemblages");
                DgvPartAddColumn(assGhostStatusColumn);

                // The R90 status column is also kept in a field. Its header is the fixed text
                // "R90", and only its tooltip is translated.
                dgvPartR90Column = SP_DataGridViewColumn.AddImageColumn("PceR90Status", SP_ImageColumnType.Text, true);
                ((DataGridViewColumn)dgvPartR90Column).HeaderText = "R90";
                dgvPartR90Column.ToolTipText = Traduction.TradWord("Etat traitement R90");
                DgvPartAddColumn(dgvPartR90Column);

                // The drawing status column is added straight to Columns rather than through
                // DgvPartAddColumn. When Param.DrawingStatus is on, it lands after the R90 column.
                if (Param.DrawingStatus)
                {
                    dgvPart.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PceDrawingStatus",
                    "Tx100", true, Traduction.TradWord("Statut")));
                }



                // For MEBM, two cutting-editor columns are built with new rather than the column
                // factory. Their binding property and header therefore have to be set by hand.
                if (nestingType == NestingType.MEBM)
                {
                    CuttingEditorColumn dgvPartFigureColumn = new CuttingEditorColumn();
                    dgvPartFigureColumn.DataPropertyName = "PieFigure";
                    dgvPartFigureColumn.HeaderText = Traduction.TradWord("Renvoi de Coupe");
                    DgvPartAddColumn(dgvPartFigureColumn);

                    CuttingEditorColumn dgvPartXeFigureColumn = new CuttingEditorColumn();
                    dgvPartXeFigureColumn.DataPropertyName = "PieXeFigure";
                    dgvPartXeFigureColumn.HeaderText = Traduction.TradWord("Renvoi de Coupe Eléments Enrichis");
                    DgvPartAddColumn(dgvPartXeFigureColumn);
                }

                // The client column created at the start is added last, and the column context
                // menu is turned on once every column is in place.
                DgvPartAddColumn(dgvPartCliNamColumn);
                dgvPart.ShowColumnContextMenu = true;
            }
        }

        /// <summary>
        /// Unsubscribes the grid's event handlers before disposing it, so the disposed grid keeps
        /// no delegates pointing at this manager. The field is then set to null, so a second call
        /// and any later BuildColumnsDgvPart call do nothing.
        /// </summary>
        protected virtual void DisposeDgvPart()
        {
            if (dgvPart != null)
            {
                dgvPart.CellDoubleClick -= new DataGridViewCellEventHandler(this.dgvPart_CellDoubleClick);
                dgvPart.ProcessEnded -= new System.EventHandler(this.DgvPartProcessEndedHandler);
                dgvPart.UserDeletingRow -= new DataGridViewRowCancelEventHandler(this.Dgv_UserDeletingRow);
                dgvPart.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPart_CellDoubleClick);
                dgvPart.ClickBtnNew -= new BtnNewClickEventHandler(this.Btn_New);
                dgvPart.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(this.Dgv_EndRemoved);
                dgvPart.FilterChanged -= new System.EventHandler(this.DgvPart_FilterChanged);
                dgvPart.Dispose();
                dgvPart = null;
            }
        }


        #endregion

        #region dgvOptimizeCutting

        /// <summary>
        /// Builds the Datagridview that displays the cutting plans
        /// </summary>

        protected virtual System.Windows.Forms.Control BuildDgvOptimizeCutting()
        {
            // The grid is built only on the first call. Later calls skip the setup and return the
            // same instance, so its handlers are never attached twice.
            if (this.dgvOptimizeCutting == null)
            {
                // Default cell style for every cell: left-aligned, window background, 8.25-point
                // regular font, and no wrapping.
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
                dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
                dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                //
                // dgvOptimizeCutting
                //
                this.dgvOptimizeCutting = new ElnoRa.SP_DataGridView();
                // Users cannot add rows or resize rows, but they can delete rows. Deletion goes
                // through the UserDeletingRow handler wired below, and EndRowsRemoved is raised
                // afterwards.
                this.dgvOptimizeCutting.AllowUserToAddRows = false;
                this.dgvOptimizeCutting.AllowUserToDeleteRows = true;
                this.dgvOptimizeCutting.AllowUserToResizeColumns = true;
                this.dgvOptimizeCutting.AllowUserToResizeRows = false;
                // With column generation off, the grid shows only the columns added explicitly,
                // for example through DgvOptimizeCuttingAddColumn.
                this.dgvOptimizeCutting.AutoGenerateColumns = false;
                this.dgvOptimizeCutting.BackgroundColor = System.Drawing.Color.White;
                // Editing is turned off both ways, through CanEditGrid and EditGrid, so the grid
                // works as a read-only list of cutting plans.
                this.dgvOptimizeCutting.CanEditGrid = false;
                this.dgvOptimizeCutting.CanShowToolBar = true;
                this.dgvOptimizeCutting.ColumnHeaderVisible = true;
                this.dgvOptimizeCutting.DataMember = "";
                // Rows come from bsOptimizeCutting. That binding source must exist before this
                // method runs, or the grid is bound to null.
                this.dgvOptimizeCutting.DataSource = this.bsOptimizeCutting;
                this.dgvOptimizeCutting.DefaultCellStyle = dataGridViewCellStyle1;
                this.dgvOptimizeCutting.Dock = System.Windows.Forms.DockStyle.Fill;
                this.dgvOptimizeCutting.EditGrid = false;
                this.dgvOptimizeCutting.EnableWaitAnim = false;
                this.dgvOptimizeCutting.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
                this.dgvOptimizeCutting.Location = new System.Drawing.Point(0, 33);
                this.dgvOptimizeCutting.MultiSelect = true;
                this.dgvOptimizeCutting.Name = "dgvOptimizeCutting";
                this.dgvOptimizeCutting.RowHeadersVisible = true;
                this.dgvOptimizeCutting.SaveConfig = true;
                this.dgvOptimizeCutting.ShowColumnContextMenu = true;
                this.dgvOptimizeCutting.ShowToolBar = false;
                this.dgvOptimizeCutting.Size = new System.Drawing.Size(1428, 550);
                this.dgvOptimizeCutting.SortString = null;
                this.dgvOptimizeCutting.TabIndex = 1;
                this.dgvOptimizeCutting.VirtualMode = false;
                // Filtering is off for this grid, while configuration saving is on through
                // SaveConfig.
                this.dgvOptimizeCutting.SupportFiltering = false;
                // A double-click on a cell is routed to DgvOptimizeCuttingCurrentCellChanged.
                // Enter key presses have their own handler, DgvOptimizeCuttingKeyPressEnter.
                this.dgvOptimizeCutting.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvOptimizeCuttingCurrentCellChanged);
                this.dgvOptimizeCutting.ProcessEnded += new System.EventHandler(this.DgvOptimizeCuttingProcessEndedHandler);
                this.dgvOptimizeCutting.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DgvOptimizeCuttingUserDeletingRow);
                this.dgvOptimizeCutting.EndRowsRemoved += new ElnoRa.NormeLinGridViewEndRemovedEventHandler(this.dgv_UserDeletedRow);
                this.dgvOptimizeCutting.DataGridViewKeyPressEnter += new ElnoRa.DataGridViewKeyPressEnterEventHandler(this.DgvOptimizeCuttingKeyPressEnter);
                this.dgvOptimizeCutting.AllowExpandButtons = true;
                // The context menu bar is taken from the owning form cast to FormNesting, and the
                // menu is looked up under the name cmOptimizeCutting.
                this.dgvOptimizeCutting.SP_ContextMenuBar = ((FormNesting)this.form).cmbOptimizeCutting;
                this.dgvOptimizeCutting.SP_ContextMenuName = "cmOptimizeCutting";
                this.dgvOptimizeCutting.ShowColumnContextMenu = true;
                // Translation runs last, after every property and handler is set, so it walks the
                // fully configured grid.
                ElnoRa.SP_Traduction.TradControlRecursive(this.dgvOptimizeCutting);

            }
            return this.dgvOptimizeCutting;
        }
        /// <summary>
        /// The part-specific handling runs first, then the shared update. The shared step therefore
        /// sees the state the specific handler leaves behind.
        /// </summary>
        protected virtual void DgvPartProcessEndedHandler(object sender, System.EventArgs e)
        {
            this.HandleDgvPartProcessEnded(sender, e);
            this.UpdateAfterProcessEnded();
        }
        /// <summary>
        /// Same order as for the part grid: the cutting-plan handling first, then the shared
        /// UpdateAfterProcessEnded.
        /// </summary>
        protected virtual void DgvOptimizeCuttingProcessEndedHandler(object sender, System.EventArgs e)
        {
            this.HandleDgvOptimizeCuttingProcessEnded(sender, e);
            this.UpdateAfterProcessEnded();
        }

        /// <summary>
        /// This needs BuildDgvOptimizeCutting to have run first. Before that, dgvOptimizeCutting is
        /// null and the Add call throws a NullReferenceException.
        /// </summary>
        protected virtual void DgvOptimizeCuttingAddColumn(DataGridViewColumn dataGridViewColumn)
        {
            dgvOptimizeCutting.Columns.Add(dataGridViewColumn);
        }

        #endregion
    }
}
