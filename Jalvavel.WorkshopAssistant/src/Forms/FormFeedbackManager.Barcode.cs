/*
 * Turns scanned barcodes into actions on the feedback form and into values written onto grid rows.
 * HandleBarcodeAction reads the command behind a barcode and calls the matching form operation,
 * often only when a given tab, row or checkbox state applies. BarcodeBar writes a scanned length
 * and location onto new bar rows in the bars tab. AskBarLengths and PartBarcodeAsk take the first
 * selected grid row, open a modal dialog disposed by a using block, and copy the operator's
 * entries back onto that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.WorkshopAssistant.Forms;

// ================================================================
// FormFeedbackManager.Barcode.cs — Barcode action handlers
// Contains: HandleBarcodeAction, BarcodeBar, ToggleUnselectNextPulse,
// AskBarLengths, PartBarcodeAsk
// ================================================================

internal sealed partial class FormFeedbackManager
{
    #region Barcode handling

    /// <summary>Runs the action that belongs to a scanned command barcode.</summary>
    private void HandleBarcodeAction(string barcode)
    {
        // There is no default case, so a barcode whose action matches none of the cases below does
        // nothing.
        switch (Helper.GetBarcodeAction(barcode))
        {
            case ProdFbkBarcodeAction.Refresh:
                LoadFeedbackData();
                break;

            case ProdFbkBarcodeAction.LogOut:
                LogOut();
                break;

            case ProdFbkBarcodeAction.PStart:
                CompleteCheckingProductionJob(null);
                break;

            case ProdFbkBarcodeAction.PStop:
                StopCurrentChecking();
                break;

            case ProdFbkBarcodeAction.UnselectNext:
                ToggleUnselectNextPulse();
                break;

            case ProdFbkBarcodeAction.PPause:
                CompleteCheckingProductionJob(null);
                break;

            case ProdFbkBarcodeAction.TotalPrevious:
                // The checkbox flips only when it is visible and enabled, so a scan can change
                // only what a click on the form could change.
                if (Form.chbTotalPrevious.Visible && Form.chbTotalPrevious.Enabled)
                {
                    Form.chbTotalPrevious.Checked = !Form.chbTotalPrevious.Checked;
                }
                break;

            case ProdFbkBarcodeAction.PartialPrevious:
                if (Form.chbPartialPrevious.Visible && Form.chbPartialPrevious.Enabled)
                {
                    Form.chbPartialPrevious.Checked = !Form.chbPartialPrevious.Checked;
                }
                break;

            case ProdFbkBarcodeAction.Complete:
                // On the operations tab the current operation is completed and the break skips
                // CompleteSelected; on any other tab the selected rows are completed.
                if (Form.tsModeChoser.SelectedTab == Form.tiOpsApi)
                {
                    CompleteOperation();
                    break;
                }

                CompleteSelected();
                break;

            case ProdFbkBarcodeAction.Validate:
                ApplyFeedback();
                break;

            case ProdFbkBarcodeAction.Cancel:
                ClearProductionChecks(true);
                break;

            case ProdFbkBarcodeAction.MoveNext:
                MoveNext();
                break;

            case ProdFbkBarcodeAction.MoveFirst:
                MoveFirst(null);
                break;

            case ProdFbkBarcodeAction.MoveLast:
                MoveLast();
                break;

            case ProdFbkBarcodeAction.MovePrevious:
                MovePrevious();
                break;

            case ProdFbkBarcodeAction.Deselect:
                ClearSelection();
                break;

            case ProdFbkBarcodeAction.Scrap:
                AddScrap();
                break;

            case ProdFbkBarcodeAction.Lengths:
                // The lengths dialog is offered only for the Nesting entity type; for any other
                // type the scan is ignored.
                if (GetType() == ProductionEntityType.Nesting)
                {
                    AskBarLengths();
                }
                break;

            case ProdFbkBarcodeAction.F1:
                Context.FormMainManager.Form.OpenHelpFile();
                break;

            case ProdFbkBarcodeAction.ClearInput:
                ClearInput(false);
                break;

            case ProdFbkBarcodeAction.Edit:
                // Tabs are tested in order (parts, bars, bundles) and each needs a current row;
                // the first match runs and breaks, and if none matches the scan has no effect.
                if (Form.tsModeChoser.SelectedTab == Form.tiParts && Form.dgvParts.CurrentRow != null)
                {
                    ManagerPieceOrAssembly(false);
                    break;
                }

                if (Form.tsModeChoser.SelectedTab == Form.tiBars && Form.dgvBars.CurrentRow != null)
                {
                    OpenNestingForProduction();
                    break;
                }

                if (Form.tsModeChoser.SelectedTab == Form.tiBundle && Form.dgvBundles.CurrentRow != null)
                {
                    OpenNestingForProductionByBundle();
                }
                break;

            case ProdFbkBarcodeAction.EditAll:
                // Unlike Edit, EditAll calls the manager with true without checking the tab or a
                // current row.
                ManagerPieceOrAssembly(true);
                break;

            case ProdFbkBarcodeAction.Comment:
                AddComment();
                break;

            case ProdFbkBarcodeAction.F3:
                ManageKeyDown(Keys.F3);
                break;

            case ProdFbkBarcodeAction.Drawing:
                ShowDrawing();
                break;

            case ProdFbkBarcodeAction.ClearAllInput:
                ClearInput(true);
                break;
        }
    }

    /// <summary>Applies a scanned bar length and location to the nested bar records.</summary>
    private void BarcodeBar(BarcodeType barcodeType, (string length, double barLength, double lastCut, int location) locationData)
    {
        string length = null;

        // A length is used only when input is not disabled and the scanned text is non-blank;
        // otherwise control drops to the unavailable-item alert at the end.
        if (_inputOption != FbkInputOption.Disable && !string.IsNullOrWhiteSpace(locationData.length))
        {
            List<View_Feedback_Man_Row>? rows = null;

            // Rows are gathered only on the bars tab; on any other tab rows stays null and the
            // no-nesting alert is shown.
            if (Form.tsModeChoser.SelectedTab == Form.tiBars)
            {
                var data = GetEditor();

                if (data == null)
                {
                    // A missing editor throws instead of alerting, so the caller must be ready to
                    // handle the exception.
                    throw new InvalidOperationException("Failed to locate bar records. Please refresh and try again.");
                }

                // Only rows whose ID reads as -1 are taken.
                rows = data.OfType<View_Feedback_Man_Row>().Where(r => r["ID"].ToInt32(0) == -1).ToList();
            }

            // Regardless of the input option, if we cannot find the record we bail
            if (rows == null || rows.Count == 0)
            {
                Helper.AlertNoNestingSelected(Context.FormMainManager.Form);
                return;
            }

            foreach (var row in rows)
            {
                NestingType nestingType = default(NestingType);
                if (row.ContainProperty(""))
                {
                    nestingType = row[""].ToEnumType(default(NestingType));
                }

                // Rows whose nesting type resolves to the enum's default value are skipped and
                // keep their current inputs.
                if (nestingType == default(NestingType))
                {
                    continue;
                }

                length = locationData.length;
                // The length is written first, and bar length and location follow only if the
                // check field reads back the same text; for example, a scanned "6000" that reads
                // back as "6000" also sets INPUT_BAR_LEN and INPUT_LOC_ID, while a value the
                // setter alters leaves both unchanged.
                row.INPUT_CST_CHK = length;

                if (row.INPUT_CST_CHK.ToStringValue() == length)
                {
                    row.INPUT_BAR_LEN = locationData.barLength;
                    row.INPUT_LOC_ID = locationData.location;
                }
            }

            // Returning here keeps the unavailable-item alert below for disabled input or a blank
            // length only.
            return;
        }

        Helper.AlertUnavailableItem(barcodeType, Context.FormMainManager.Form);
    }
    #endregion

    #region Barcode action handlers

    private void ToggleUnselectNextPulse()
    {
        // The first UnselectNext scan starts a pulse at speed 120 that keeps running under the
        // mouse; the next scan stops it.
        if (!Form.btnUnselectNext.IsPulsing)
        {
            Form.btnUnselectNext.PulseSpeed = 120;
            Form.btnUnselectNext.Pulse();
            Form.btnUnselectNext.StopPulseOnMouseOver = false;
        }
        else
            Form.btnUnselectNext.StopPulse();
    }

    /// <summary>Asks the operator for the bar and remnant lengths of the selected record.</summary>
    private void AskBarLengths()
    {
        View_Feedback_Man_Row? row = null;

        SP_DataGridView? rows = GetDataGridView();
        if (rows == null)
        {
            return;
        }

        // Only the first selected row is used, even when several are selected.
        if (rows.SelectedRow != null && rows.SelectedRow.Count > 0)
        {
            row = rows.SelectedRow[0].DataBoundItem as View_Feedback_Man_Row;
        }

        // Rows with errors and plate nestings get no dialog.
        if (row == null || row.HasError || row.IsPlateNesting())
        {
            return;
        }

        using var asker = new FormAskBarLengthsManager(Context, row, _feedbackView.WsParamTable);
        asker.Load();

        if (asker.ShowModal(eSlideSide.Left) == DialogResult.OK)
        {
            // Zero or negative entries leave the existing values; for example, a bar length of
            // 6000 with a remnant of 0 updates INPUT_BAR_LEN only.
            if (asker.BarLength > 0d)
            {
                row.INPUT_BAR_LEN = asker.BarLength;
            }

            if (asker.RemnantLength > 0d)
            {
                row.INPUT_BAR_CHU = asker.RemnantLength;
            }
        }
    }

    private bool PartBarcodeAsk()
    {
        // cst starts from the row's current value and is passed to the dialog as its initial text.
        string cst = string.Empty;
        View_Feedback_Man_Row? row = null;

        SP_DataGridView? rows = GetDataGridView();
        if (rows == null)
        {
            return false;
        }

        if (rows.SelectedRow != null && rows.SelectedRow.Count > 0)
        {
            row = rows.SelectedRow[0].DataBoundItem as View_Feedback_Man_Row;
            if (row != null)
            {
                cst = row.INPUT_CST.ToStringValue();
            }
        }

        if (row == null)
        {
            return false;
        }

        bool variablesAvilable = false;

        using (var asker = new FormAskCastingManager(Context, row, cst))
        {
            asker.Load();

            variablesAvilable = true;

            // The entered text replaces cst only on OK and when it is non-blank; cancelling keeps
            // the row's current value.
            if (asker.ShowModal(eSlideSide.Left) == DialogResult.OK &&
                !string.IsNullOrEmpty(asker.EnteredText) &&
                !string.IsNullOrWhiteSpace(asker.EnteredText))
            {
                cst = asker.EnteredText;
            }
        }

        // A blank cst leaves the row untouched; otherwise the value goes through Left(60) and is
        // written back even when unchanged.
        if (!string.IsNullOrWhiteSpace(cst))
        {
            cst = cst.Left(60);
            row.INPUT_CST = cst;
        }

        // Returns false only when there is no grid or no selected row; once the dialog has loaded
        // it returns true whatever the operator chose.
        return variablesAvilable;
    }
    #endregion
}
