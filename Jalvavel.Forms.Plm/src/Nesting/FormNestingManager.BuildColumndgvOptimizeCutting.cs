/*
 * Builds and tears down the nesting manager's cutting-plan grid columns and its two nesting info
 * panels. BuildColumndgvOptimizeCutting first creates every column into shared fields, then adds
 * them in display order through DgvOptimizeCuttingAddColumn. nestingType decides the bar-only and
 * plate-only columns, and Param and Variables flags decide the optional trailing ones. The two
 * panel builders create their panel on the first call and return the cached instance after that.
 * Each Dispose method detaches handlers, disposes the control and sets its field to null, so a
 * later Build call creates a new control.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.LinearNesting;
using Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;
using Core = ValvoNia;
using static ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        #region Construction du DataGrivView Plan de débit

        /// <summary>
        /// Reads nestingType, Param.Unite, the lookup tables and CurrentCompany once, at build
        /// time. Calling it again on the same grid creates and adds a second set of columns, since
        /// nothing here removes columns already added.
        /// </summary>
        protected virtual void BuildColumndgvOptimizeCutting()
        {
            // When the grid is null, for example after DisposeDgvOptimizeCutting, nothing is built
            // and none of the column fields is assigned.
            if (dgvOptimizeCutting != null)
            {
                #region Colonnes du plan de débit
                // Columns are only created in this region. None reaches the grid until the add
                // region below, so the creation order here does not set the display order.
                imageColumn1 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("optimized_sm_8", SP_ImageColumnType.CNC, true, TradWord("Production des profilés"));
                dgvOptimizeCuttingNstLckColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("theme_icon_locked_16", SP_ImageColumnType.NstLock, true, TradWord("Production des profilés"));
                dgvOptimizeCuttingNstTypColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("theme_icon_prefix_16", SP_ImageColumnType.NestingType, true, TradWord("Type de nesting"));
                imageColumn2 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("theme_icon_qty_url_16", SP_ImageColumnType.CONTROLE_SESSION, true, TradWord("OF"));
                imageColumn3 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("art_length_l_16", SP_ImageColumnType.LONGER_BAR, true, TradWord("Sélectionner une barre plus longue"));
                // imageColumn4 is assigned only for LINEAIRE. It is added to the grid further down under
                // the same condition, so the two checks must stay in step.
                if (nestingType == NestingType.Bar)
                {
                    imageColumn4 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("optimized_sm_16", SP_ImageColumnType.RICUPERATION_BACK, true, TradWord("OPTIMISEE"));
                }
                // IndentNextColumnText makes the node column indent the text of the column that
                // follows it in display order. That column is gridColumn2, so gridColumn2 must stay directly
                // after nodeColumn in the add calls.
                nodeColumn = ElnoRa.SP_DataGridViewColumn.AddNodeColumn();
                nodeColumn.IndentNextColumnText = true;

                // The revision column is created before gridColumn2 but added after it, because
                // nodeColumn's indentation rule needs gridColumn2 first.
                gridColumn1 = ElnoRa.SP_DataGridViewColumn.AddImageColumn("REV_NO", SP_ImageColumnType.REVISION_NO, true, TradWord("Révision"));
                gridColumn2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("LARTICLE_INDICE", "SIZE_4", true);
                gridColumn2.ValueType = typeof(string);
                searchColumn1 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PFL_ID", "LPF_CODE_CADOR", "DESIGNATION_P", NormeLin.Base.Profile.Profile_Factory.RequeteSelect(false), profileTable, 0);
                searchColumn2 = (DbSearchTextBoxColumn)ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("CMT_ID", "CMT_CODE", "CMT_FULLNAME", NormeLin.Base.Material.Material_Factory.RequeteSelect(false), materialTable, 0);
                searchColumn3 = (DbSearchTextBoxColumn)ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TRT_ID", "TRT_CODE", "", NormeLin.Base.Treatment.Treatment_Factory.RequeteSelect(false), treatmentTable, 0);
                // The workstation lookup query is filtered by the current company ID and by
                // nestingType, so the list offered depends on both values at build time.
                searchColumn4 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("WS_ID", "WS_CODE", "WS_NAME", NormeLin.Plm.Ws.Ws_Factory.RequeteWorkstationForType(CurrentCompany.ID, nestingType), workStationTable, 0);
                // The integer column's header is replaced with a translated label after creation.
                integerColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("LPF_LON_COUPE", "SIZE_4", false);
                integerColumn.HeaderText = TradWord("Longueur");
                measureColumn1 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("LPF_LONGUEUR_PROFILE", "SIZE", "Unite");
                // The unit is copied from Param.Unite at build time, so a later change to
                // Param.Unite does not reach this column.
                measureColumn1.Unite = ValvoNia.Base.Param.Unite;

                // measureColumn2 is assigned only for SURFACIQUE. It is added under the same condition
                // further down.
                if (nestingType == NestingType.Plate)
                {
                    measureColumn2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("WIDTH_CODE", "SIZE", "Unite");
                    measureColumn2.Unite = ValvoNia.Base.Param.Unite;
                }

                // The waste column shows three decimals, and VideSiZero is set on it, as on the
                // ribbon and percentage columns further down.
                dgvOptimizeCuttingBarChuColumn = (SPTextBoxMesureColumn)ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("LEOT_PAS_COUPE", "SIZE_4", "Unite");
                dgvOptimizeCuttingBarChuColumn.NbDecimale = 3;
                dgvOptimizeCuttingBarChuColumn.VideSiZero = true;
                dgvOptimizeCuttingBarChuColumn.Unite = Param.Unite;

                #region permet de modifier l'entête de la colonone en fonçtion du parametre des Unitées : Metric (mm) ou Anglius (inch)
                string headerTextdgvOptimizeCuttingBarChuColumn = TradWord("Chutes");
                // The ternary maps every unit other than Metric to Imperial, so the suffix check
                // is simply "not Metric". For example, Metric leaves the header as the translated
                // "Chutes". A non-Metric unit with Param.UniteDefaut true gives the translated
                // "Chutes" followed by " (" + translated "pouce" + ")".
                if (((dgvOptimizeCuttingBarChuColumn.Unite == Unite.Metric) ? Unite.Metric : Unite.Imperial) == Unite.Imperial)
                {
                    // A non-Metric unit alone does not add the suffix. When Param.UniteDefaut is
                    // false, the header stays without it.
                    if (Param.UniteDefaut)
                    {
                        headerTextdgvOptimizeCuttingBarChuColumn = headerTextdgvOptimizeCuttingBarChuColumn + " (" + TradWord("pouce") + ")";
                    }
                }
                // The header is assigned once here, so it does not follow later changes to the
                // column's Unite.
                dgvOptimizeCuttingBarChuColumn.HeaderText = headerTextdgvOptimizeCuttingBarChuColumn;
                #endregion

                dgvOptimizeCuttingRiblonColumn = (SPTextBoxMesureColumn)ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("LEOT_RUBAN", "SIZE_4", "Unite");
                dgvOptimizeCuttingRiblonColumn.NbDecimale = 3;
                dgvOptimizeCuttingRiblonColumn.VideSiZero = true;
                dgvOptimizeCuttingRiblonColumn.Unite = Param.Unite;
                // Only the ribbon column sets its measurement Type to Meter. The waste column
                // above keeps whatever type AddTextBoxMesureColumn gives it.
                dgvOptimizeCuttingRiblonColumn.Type = Core.Base.Enums.MeasurementType.Meter;

                #region permet de modifier l'entête de la colonne en fonçtion du parametre des Unitées : Metric (mm) ou Anglius (inch)
                string headerTextdgvOptimizeCuttingRiblonColumn = TradWord("Ribons");
                // Same header rule as the waste column above. The two blocks must stay in step so
                // both headers show the same unit suffix.
                if (((dgvOptimizeCuttingRiblonColumn.Unite == Unite.Metric) ? Unite.Metric : Unite.Imperial) == Unite.Imperial)
                {
                    if (Param.UniteDefaut)
                    {
                        headerTextdgvOptimizeCuttingRiblonColumn = headerTextdgvOptimizeCuttingRiblonColumn + " (" + TradWord("pouce") + ")";
                    }
                }
                dgvOptimizeCuttingRiblonColumn.HeaderText = headerTextdgvOptimizeCuttingRiblonColumn;
                #endregion

                // The percentage columns get no unit argument. Their header always ends in " (%)",
                // whatever Param.Unite is.
                dgvOptimizeCuttingBarChuPercentageColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("COUPE_LEOT_PAS_COUPE", "SIZE_4");
                dgvOptimizeCuttingBarChuPercentageColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Chutes") + " (%)";
                dgvOptimizeCuttingBarChuPercentageColumn.VideSiZero = true;
                dgvOptimizeCuttingBarChuPercentageColumn.Type = Core.Base.Enums.MeasurementType.Pourcentage;

                dgvOptimizeCuttingBarRibPercentageColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("COUPE_LEOT_RUBAN", "SIZE_4");
                dgvOptimizeCuttingBarRibPercentageColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Ribons") + " (%)";
                dgvOptimizeCuttingBarRibPercentageColumn.VideSiZero = true;
                dgvOptimizeCuttingBarRibPercentageColumn.Type = Core.Base.Enums.MeasurementType.Pourcentage;

                textColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("LEOT_COMMENTAIRE", "SIZE_4");

                // nestbarTypeTable is the lookup source here and also decides, further down, whether this
                // column is shown at all.
                searchColumn5 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TYP_ID", "SOPetite", "code_sp", nestbarTypeTable);
                // The lookup's own caption is replaced with the translated "Nesting type" header.
                searchColumn5.HeaderText = ValvoNia.Base.Traduction.TradWord("Nesting type");
                #endregion

                #region Ajoute de tous colonnes au DataGridView du plan de débit
                // This sets the display order. imageColumn1 comes first and imageColumn4 comes second when
                // present, followed by the lock and type columns. imageColumn3 is placed before imageColumn2, the
                // reverse of their creation order.
                DgvOptimizeCuttingAddColumn(imageColumn1);
                if (nestingType == NestingType.Bar)
                {
                    DgvOptimizeCuttingAddColumn(imageColumn4);
                }
                DgvOptimizeCuttingAddColumn(dgvOptimizeCuttingNstLckColumn);
                DgvOptimizeCuttingAddColumn(dgvOptimizeCuttingNstTypColumn);
                DgvOptimizeCuttingAddColumn(imageColumn3);
                DgvOptimizeCuttingAddColumn(imageColumn2);
                DgvOptimizeCuttingAddColumn(nodeColumn);
                // gridColumn2 must follow nodeColumn directly because nodeColumn indents the text of the next column.
                DgvOptimizeCuttingAddColumn(gridColumn2);
                DgvOptimizeCuttingAddColumn(gridColumn1);
                DgvOptimizeCuttingAddColumn(searchColumn1);
                DgvOptimizeCuttingAddColumn(searchColumn2);
                DgvOptimizeCuttingAddColumn(searchColumn3);
                DgvOptimizeCuttingAddColumn(searchColumn4);
                DgvOptimizeCuttingAddColumn(integerColumn);
                DgvOptimizeCuttingAddColumn(measureColumn1);
                if (nestingType == NestingType.Plate)
                {
                    DgvOptimizeCuttingAddColumn(measureColumn2);
                }
                // The display order pairs each amount with its percentage: waste, waste %, ribbon,
                // ribbon %. This differs from the creation order above.
                DgvOptimizeCuttingAddColumn(dgvOptimizeCuttingBarChuColumn);
                DgvOptimizeCuttingAddColumn(dgvOptimizeCuttingBarChuPercentageColumn);
                DgvOptimizeCuttingAddColumn(dgvOptimizeCuttingRiblonColumn);
                DgvOptimizeCuttingAddColumn(dgvOptimizeCuttingBarRibPercentageColumn);
                DgvOptimizeCuttingAddColumn(textColumn);
                // The nesting-type column is added only when nestbarTypeTable holds at least one entry. With
                // an empty nestbarTypeTable the column is built but never added to the grid.
                if (nestbarTypeTable.Count > 0)
                {
                    DgvOptimizeCuttingAddColumn(searchColumn5);
                }

                // Bar nesting gets two cutting editor columns at the end. They are local
                // variables, not fields, so code elsewhere can reach them only through the grid,
                // by Name or DataPropertyName.
                if (nestingType == NestingType.Bar)
                {
                    ElnoRa.Data.Alridex.CuttingEditor.CuttingEditorColumn optimizationBarCuttingEditorColumn = new ElnoRa.Data.Alridex.CuttingEditor.CuttingEditorColumn();
                    // Name and DataPropertyName are set to the same string, so the column is found
                    // and bound under one identifier.
                    optimizationBarCuttingEditorColumn.DataPropertyName = "OptimizationBarCuttingEditorColumn";
                    optimizationBarCuttingEditorColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Optimization cutting");
                    optimizationBarCuttingEditorColumn.Name = "OptimizationBarCuttingEditorColumn";
                    DgvOptimizeCuttingAddColumn(optimizationBarCuttingEditorColumn);

                    ElnoRa.Data.Alridex.CuttingEditor.CuttingEditorColumn barCuttingEditorColumn = new ElnoRa.Data.Alridex.CuttingEditor.CuttingEditorColumn();
                    barCuttingEditorColumn.DataPropertyName = "BarCuttingEditor";
                    barCuttingEditorColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Cutting");
                    barCuttingEditorColumn.Name = "BarCuttingEditor";
                    DgvOptimizeCuttingAddColumn(barCuttingEditorColumn);
                }

                // The tooling column is added only when Param.DisplayToolingCod is set. It is
                // local and created fresh on each build.
                if (Param.DisplayToolingCod)
                {
                    DataGridViewColumn dataGridViewColumnOutillage = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("LPTG_CODE", "SIZE");
                    dataGridViewColumnOutillage.HeaderText = ValvoNia.Base.Traduction.TradWord("% utilisation outillage");
                    DgvOptimizeCuttingAddColumn(dataGridViewColumnOutillage);
                }
                if (Variables.IsModeDebugTech)
                {
                    // The column is created with empty arguments, and its binding is set afterward
                    // through DataPropertyName.
                    DataGridViewColumn groupCodeColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("", "");
                    groupCodeColumn.DataPropertyName = "LPF_CODE_GROUPE";
                    groupCodeColumn.HeaderText = ValvoNia.Base.Traduction.TradWord("Groupe");
                    // The group column is bound to LPF_CODE_GROUPE but hidden. Even in tech debug
                    // mode it is part of the grid without being displayed.
                    groupCodeColumn.Visible = false;
                    DgvOptimizeCuttingAddColumn(groupCodeColumn);
                }
                #endregion
            }
        }

        /// <summary>
        /// Detaches the grid's event handlers before disposing it. After this,
        /// BuildColumndgvOptimizeCutting does nothing until a new grid is assigned.
        /// </summary>
        protected virtual void DisposeDgvOptimizeCutting()
        {
            if (dgvOptimizeCutting != null)
            {
                // CellDoubleClick is detached from DgvOptimizeCuttingCurrentCellChanged. Any
                // attach elsewhere must use the same pair for this removal to match.
                dgvOptimizeCutting.CellDoubleClick -= DgvOptimizeCuttingCurrentCellChanged;

                dgvOptimizeCutting.ProcessEnded -= DgvOptimizeCuttingProcessEndedHandler;
                dgvOptimizeCutting.UserDeletingRow -= DgvOptimizeCuttingUserDeletingRow;
                dgvOptimizeCutting.EndRowsRemoved -= dgv_UserDeletedRow;
                dgvOptimizeCutting.DataGridViewKeyPressEnter -= DgvOptimizeCuttingKeyPressEnter;

                // Setting the field to null after Dispose makes a second call to this method a
                // no-op, through the null check above.
                dgvOptimizeCutting.Dispose();
                dgvOptimizeCutting = null;
            }
        }

        /// <summary>
        /// Creates the panel for all nestings only once and returns that same instance on later
        /// calls. Properties and handlers are set only at creation, so later changes to
        /// profileTable, optimizeCuttingManager or nestingType do not reach an existing panel.
        /// </summary>
        protected virtual Control BuildGeneralNestingInfoControl()
        {
            // Values are copied into the panel only inside this block. A second call returns the
            // cached panel without refreshing ProfileTable, OptimizeCuttingManager or NestingType.
            if (generalNestingPreviewPanel == null)
            {
                #region création du Panel d'information des nestings
                generalNestingPreviewPanel = new GeneralNestingPreview();
                generalNestingPreviewPanel.Name = "generalNestingPreviewPanel";
                generalNestingPreviewPanel.Dock = DockStyle.Fill;
                generalNestingPreviewPanel.ProfileTable = profileTable;
                generalNestingPreviewPanel.OptimizeCuttingManager = optimizeCuttingManager;
                generalNestingPreviewPanel.NestingType = nestingType;
                // Both handlers are attached once, when the panel is created.
                // DisposeGeneralNestingInfoControl detaches exactly these two.
                generalNestingPreviewPanel.CreateRevision += GeneralNestingPreviewPanel_CreateRevision;
                generalNestingPreviewPanel.NestingStatusChanged += NestingStatusChangedButtons;
                #endregion
            }
            return generalNestingPreviewPanel;

        }

        protected virtual void DisposeGeneralNestingInfoControl()
        {
            if (generalNestingPreviewPanel != null)
            {
                // Handlers are detached before Dispose, and the field is cleared. The next
                // BuildGeneralNestingInfoControl call then creates a new panel with the current
                // field values.
                generalNestingPreviewPanel.NestingStatusChanged -= NestingStatusChangedButtons;
                generalNestingPreviewPanel.CreateRevision -= GeneralNestingPreviewPanel_CreateRevision;
                generalNestingPreviewPanel.Dispose();
                generalNestingPreviewPanel = null;
            }
        }

        /// <summary>
        /// Lazily creates the current-nesting panel on the first call and returns the same instance
        /// afterward. As with the general panel, its settings are taken only at creation.
        /// </summary>
        protected virtual Control BuildCurrentNestingInfoControl()
        {
            if (currentNestingPreviewPanel == null)
            {
                #region création du Panel d'information du nesting courant
                currentNestingPreviewPanel = new CurrentNestingPreview();
                currentNestingPreviewPanel.Name = "currentNestingPreviewPanel";
                currentNestingPreviewPanel.Dock = DockStyle.Fill;
                currentNestingPreviewPanel.ProfileTable = profileTable;
                // Dropping onto the panel is enabled only for bar nesting. Plate nesting gets
                // CanDrop false.
                currentNestingPreviewPanel.CanDrop = (nestingType == NestingType.Bar);
                currentNestingPreviewPanel.SelectedIndexChanged += previewPanel_SelectedIndexChanged;
                // GetGestionT() is evaluated once, at creation. If its result later changes, the
                // cached panel's GestionT stays at the value it had then.
                currentNestingPreviewPanel.GestionT = (GetGestionT() == PartBarState.T);
                #endregion
            }
            return currentNestingPreviewPanel;
        }

        protected virtual void DisposeCurrentNestingPreviewPanel()
        {
            if (currentNestingPreviewPanel != null)
            {
                // Only SelectedIndexChanged is detached, which matches the single handler attached
                // in BuildCurrentNestingInfoControl.
                currentNestingPreviewPanel.SelectedIndexChanged -= previewPanel_SelectedIndexChanged;
                currentNestingPreviewPanel.Dispose();
                // Clearing the field lets the next BuildCurrentNestingInfoControl call create a
                // new panel from the current profileTable, nestingType and GetGestionT().
                currentNestingPreviewPanel = null;
            }
        }
        #endregion
    }
}
