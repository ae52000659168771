/*
 * Opens modal sub-managers for the row under the current cell of the bar or bundle grid, sets
 * INPUT_DONE on many feedback rows at once, toggles a drawing preview and answers a few questions
 * about the checking grid. Each opener reads the View_Feedback_Man_Row bound to the current grid
 * row and checks its ids. It then builds the manager, calls Load, copies this form's font, shows
 * the dialog modally and disposes it, and any exception is shown in a message box. The bulk
 * INPUT_DONE methods hold _isKeyboardVisible true while they change rows, then call
 * CalculateNextStep once. DisplayPreview keeps the id it last previewed in _previewedId, so the
 * same request twice closes the preview.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm;
using ZalneBex.Enums;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using static NormeLin.Plm.WSPARAM.WsParamGetter;
using static System.Windows.Forms.DataGridView;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Modules.Context>, IWorkstationSwitch
    {
        #region Override methods

        #endregion

        #region Private Methods

        
        /// <summary>
        /// Nothing opens unless the current bar row is a View_Feedback_Man_Row whose
        /// NESTING_BAR_ID, converted with a default of 0, is positive. The title joins a translated
        /// word, NESTING_NES_BON and NESTING_BAR_IDT with spaces.
        /// </summary>
        private void OpenNestingForProduction()
        {
            try
            {
                FormPartsManager managerNBA = null;
                View_Feedback_Man_Row row = Form.dgvBars.Rows[Form.dgvBars.CurrentCell.RowIndex].DataBoundItem as View_Feedback_Man_Row;
                if (row != null && row.NESTING_BAR_ID.ToInt32(0) > 0)
                {
                    var title = string.Format(
                        "{0} {1} {2}"
                        , Traduction.TradWord("VT_Payant")
                        , row.NESTING_NES_BON
                        , row.NESTING_BAR_IDT
                        );

                    // Only when PDE_TYP equals 6, " - ", a second translated word, " - " and the
                    // bar quantity are appended; a null NESTING_BAR_QTY leaves the title ending in
                    // " - ". For example, "W 12 3" with quantity 5 becomes "W 12 3 - D - 5", where
                    // W and D stand for the two translated words.
                    if (row.PDE_TYP.ToInt32(0) == 6)
                    {
                        title = title + " - " + Traduction.TradWord("DWG_Decoupe") + " - " + (row.NESTING_BAR_QTY?.ToString());
                    }

                    managerNBA = new FormPartsManager(
                        row.NESTING_BAR_ID.ToInt32(0)
                        , title
                        , this.Context.CncMode
                        , this.Context.Company.Parameters.bPhase
                        );

                    // The using block disposes the manager when the dialog closes, and also when
                    // Load or ShowDialog throws.
                    using (managerNBA)
                    {
                        managerNBA.Load();

                        // The font is set after Load and before ShowDialog, so the dialog opens
                        // with this form's font.
                        managerNBA.Form.Font = Form.Font;
                        managerNBA.ShowDialog(Form);

                        // After the dialog has closed, the key code it recorded is handed to this
                        // manager's own key handling.
                        ManageKeyDown(managerNBA.KeyCodeReturn);
                    }
                }
            }
            catch (Exception uExc)
            {
                // Exceptions from the row lookup, construction, loading or the dialog are reported
                // here and do not propagate to the caller.
                MessageBox.Show(uExc);
            }
        }
        /// <summary>
        /// This is the bundle-grid version of the opener. BUNDLE_NES_ID and BUNDLE_BDL_ORD must
        /// both be positive, and the nest bars for that pair come from NestBar_Factory.
        /// </summary>
        private void OpenNestingForProductionByBundle()
        {
            try
            {
                FormPartsManager managerNBA = null;
                View_Feedback_Man_Row row = Form.dgvBundles.Rows[Form.dgvBundles.CurrentCell.RowIndex].DataBoundItem as View_Feedback_Man_Row;
                if (row != null && row.BUNDLE_NES_ID.ToInt32(0) > 0
                    && row.BUNDLE_BDL_ORD.ToInt32(0) > 0)
                {
                    managerNBA = new FormPartsManager(
                        NestBar_Factory.GetByNesbarForBundle(row.BUNDLE_NES_ID.ToInt32(0), row.BUNDLE_BDL_ORD.ToInt32(0))
                        , row.BUNDLE_NES_BON.ToInt32(0)
                        , row.BUNDLE_NES_ID.ToInt32(0)
                        , row.BUNDLE_BDL_ORD.ToInt32(0)
                        , row.WS_ID.ToInt32(0)
                        , this.Context.CncMode);

                    using (managerNBA)
                    {
                        managerNBA.Load();

                        managerNBA.Form.Font = Form.Font;

                        // Unlike the bar opener, this one reloads the feedback data, and only when
                        // the dialog returns OK, before the key code is handled.
                        if (managerNBA.ShowDialog(Form) == DialogResult.OK)
                        {
                            LoadFeedbackData();
                        }

                        ManageKeyDown(managerNBA.KeyCodeReturn);
                    }
                }
            }
            catch (Exception uExc)
            {
                MessageBox.Show(uExc);
            }
        }

        /// <summary>
        /// The dialog opens only when NESTING_BAR_CHU_PLO_QTY is greater than 1, so a value of 0 or
        /// 1 does nothing. The factory must also return a non-empty plate offcut table for the bar
        /// id.
        /// </summary>
        private void OpenFormPlateRemnantsManager()
        {
            try
            {
                FormPlateRemnantsManager manager = null;
                View_Feedback_Man_Row row = Form.dgvBars.Rows[Form.dgvBars.CurrentCell.RowIndex].DataBoundItem as View_Feedback_Man_Row;
                if (row != null && row.NESTING_BAR_CHU_PLO_QTY.ToInt32(0) > 1)
                {
                    PlateOffcut_Table remTable = PlateOffcut_Factory.GetForBarId(row.NESTING_BAR_ID.ToInt32(0));

                    // A null or empty table skips the dialog without any message.
                    if (remTable != null && remTable.Any())
                    {
                        manager = new FormPlateRemnantsManager(
                            remTable
                            , row.NESTING_NES_BON.ToInt32(0)
                            , row.NESTING_BAR_IDT.ToInt32(0)
                            , this.Context.CncMode
                            );

                        using (manager)
                        {
                            manager.Load();

                            manager.Form.Font = Form.Font;
                            // No key code is forwarded and no data is reloaded after this dialog.
                            manager.ShowDialog(Form);
                        }
                    }
                }
            }
            catch (Exception uExc)
            {
                MessageBox.Show(uExc);
            }
        }


        /// <summary>
        /// The list is created on first use; Add does no duplicate check, so the same tuple can be
        /// stored twice.
        /// </summary>
        private void AddDBSearchTextBox(Tuple<string, DBSearchTextBox> dbst)
        {
            if (_secondarySearchBoxes == null) _secondarySearchBoxes = new List<Tuple<string, DBSearchTextBox>>();

            _secondarySearchBoxes.Add(dbst);
        }

        /// <summary>
        /// Multi-selection is turned off only for grids whose EditGrid is true, and each change is
        /// logged to the console with the grid's name.
        /// </summary>
        private void CheckMultiSelect(SP_DataGridView dataGridView)
        {
            if(dataGridView.EditGrid == true)
            {
                if(dataGridView.MultiSelect == true)
                {
                    dataGridView.MultiSelect = false;
                    System.Console.WriteLine("Multi select corrected : " + dataGridView.Name);
                }
            }
        }

        #region CheckAll

        private void InputDoneCheckAll(SOLVEVAN_View list)
        {
            // _isKeyboardVisible stays true while INPUT_DONE is set row by row, and CalculateNextStep runs once
            // only after it is reset to false.
            _isKeyboardVisible = true;

            foreach (View_Feedback_Man_Row row in list)
            {
                // A row is checked only if it has no error and REMAINING_QTY minus
                // PARTIAL_PROD_QTY is positive. For example, remaining 5 with partial 5 gives 0,
                // so that row keeps its current state.
                if (!row.HasError && (row.REMAINING_QTY.ToInt32(0) - row.PARTIAL_PROD_QTY.ToInt32(0)) > 0)
                {
                    row.INPUT_DONE = CheckState.Checked;
                }
            }

            _isKeyboardVisible = false;

            CalculateNextStep();
        }

        private void InputDoneUncheckAll(SOLVEVAN_View list)
        {
            // Clears every row, with no error or quantity test, under the same _isKeyboardVisible bracket as the
            // check-all pass.
            _isKeyboardVisible = true;

            foreach (View_Feedback_Man_Row row in list)
            {
                row.INPUT_DONE = CheckState.Unchecked;
            }

            _isKeyboardVisible = false;

            CalculateNextStep();
        }

        /// <summary>
        /// Inverts the selection: any row that is not Unchecked, whether Checked or Indeterminate,
        /// becomes Unchecked. An Unchecked row becomes Checked unless HasError is set, and unlike
        /// the check-all pass there is no quantity test.
        /// </summary>
        private void CheckAllUnCheckedRows(SOLVEVAN_View list)
        {
            _isKeyboardVisible = true;

            foreach (View_Feedback_Man_Row row in list)
            {
                if (row.INPUT_DONE != System.Windows.Forms.CheckState.Unchecked)
                {
                    row.INPUT_DONE = CheckState.Unchecked;
                    continue;
                }
                else if(!row.HasError)
                {
                    row.INPUT_DONE = CheckState.Checked;
                }
            }

            _isKeyboardVisible = false;

            CalculateNextStep();
        }

        #endregion
        



        /// <summary>
        /// Chooses a manager type, an id and a display name from the current bound row, according
        /// to GetType().
        /// </summary>
        private void DisplayPreview(bool isPartSelected)
        {
            ManagerType mt = ManagerType.Unknown;

            int id = -1;

            string name = null;

            switch (GetType())
            {
                // A bar defaults to BarNestingPreview and switches to PlateNestingPreview when
                // NESTING_BAR_GUID is set and PDE_TYP equals the Bar value. The same condition is
                // passed as the third argument of the display name.
                case ProductionEntityType.Bar:
                    mt = ManagerType.BarNestingPreview;

                    View_Feedback_Man_Row dwg_row_bar = Form.viewFeedbackManBar_TableBindingSource.Current as View_Feedback_Man_Row;

                    if (dwg_row_bar != null)
                    {
                        id = dwg_row_bar.NESTING_BAR_ID.ToInt32(0);
                        name = StringFunctions.GetNestingDisplayName(
                            dwg_row_bar.NESTING_NES_BON.ToString()
                            , dwg_row_bar.NESTING_BAR_IDT.ToString()
                            , (dwg_row_bar.PDE_TYP.ToInt32(0) == (int)ProductionEntityType.Bar && !dwg_row_bar.NESTING_BAR_GUID.IsNullOrDbNull())
                        );
                        if (!dwg_row_bar.NESTING_BAR_GUID.IsNullOrDbNull() && dwg_row_bar.PDE_TYP.ToInt32(0) == (int)ProductionEntityType.Bar)
                        {
                            mt = ManagerType.PlateNestingPreview;
                        }
                    }

                    break;

                // With no current cell in the parts grid, the method returns before any toggle, so
                // _previewedId is kept. isPartSelected decides between previewing the part by
                // PART_PCE_ID and the assembly by PART_ASS_ID.
                case ProductionEntityType.Part:
                    if (Form.dgvParts.CurrentCell == null)
                    {
                        return;
                    }

                    View_Feedback_Man_Row dwg_row_part = Form.viewFeedbackManPce_TableBindingSource.Current as View_Feedback_Man_Row;
                    if (isPartSelected)
                    {
                        mt = ManagerType.Part;
                        if (dwg_row_part != null)
                        {
                            id = dwg_row_part.PART_PCE_ID.ToInt32(0);
                            name = StringFunctions.GetPartDisplayName(
                                dwg_row_part.PART_COM_NAM.ToString()
                                , dwg_row_part.PART_DWG_NAM.ToString()
                                , dwg_row_part.PART_ASS_NAM.ToString()
                                , dwg_row_part.PART_PCE_NAM.ToString()
                                );
                        }
                    }
                    else
                    {
                        mt = ManagerType.AssemblyPreview;
                        if (dwg_row_part != null)
                        {
                            id = dwg_row_part.PART_ASS_ID.ToInt32(0);
                            name = StringFunctions.GetAssemblyDisplayName(
                                dwg_row_part.PART_COM_NAM.ToString()
                                , dwg_row_part.PART_DWG_NAM.ToString()
                                , dwg_row_part.PART_ASS_NAM.ToString()
                                );
                        }
                    }
                    break;
            }

            // A null bound row leaves id at -1, and any other entity type leaves mt Unknown; in
            // both cases nothing opens or closes.
            if (mt != ManagerType.Unknown && id > 0)
            {
                // Second request for the id already previewed acts as a toggle: _previewedId resets to -1
                // and the preview closes; a different id replaces the preview and becomes the new
                // _previewedId.
                if (id != _previewedId)
                {
                    _previewedId = id;

                    Program.App.DisplayPreview(Form, mt, id, name);
                }
                else
                {
                    _previewedId = -1;
                    Program.App.CloseFormPreview();
                }
            }
        }

        /// <summary>
        /// The check reads the parameter for the current Context.WsId each time it is called.
        /// </summary>
        private bool LockCheckInProduction()
        {
            // Checking locks production only when the workstation parameter equals 1 and _cncManager is
            // null.
            return WsParamGetter.GetFeedbackCheckingProduction(Context.WsId) == 1 && _cncManager == null;
        }

        /// <summary>
        /// Both conditions are needed: a checked but disabled button gives false.
        /// </summary>
        private bool ShowCheckingGrid()
        {
            return Form.btnCheckingEdit.Enabled && Form.btnCheckingEdit.Checked;
        }

        private bool ShowCheckingGridWithoutOF()
        {
            // Also needs the Part entity type and at least one row in the parts grid.
            return ShowCheckingGrid() && GetType() == ProductionEntityType.Part && Form.dgvParts.Rows.Count > 0;
        }

        #endregion
    }
}
