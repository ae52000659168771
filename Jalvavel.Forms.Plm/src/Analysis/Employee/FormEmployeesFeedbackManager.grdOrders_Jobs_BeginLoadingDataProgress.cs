/*
 * Handles the grid loading events of the employee feedback manager. For the job and drawing lookup
 * columns, the BeginLoading handlers build a query command from the operation row currently
 * selected in the operations binding source. The OnLoad handlers then copy the trimmed name of the
 * matching job or drawing back into that row. The orders grid loads bar feedback for element.ID
 * over the toolbar period, and on completion replaces the table it previously added to SpDatabase
 * with the new one. The feedback grid loads part feedback, narrowed to the selected bar row's GUID
 * and dates when a bar row is current.
 */
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;
using Drawing = NormeLin.Plm.Drawing;
using Job = NormeLin.Plm.Job;
using Operation = NormeLin.Base.Operation;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        #region Events
        /// <summary>
        /// Builds the job column's command from the current operation's COM_ID and FAS_ID. The
        /// second argument is fixed at -1, and -1 also replaces any id that ToInt32 cannot convert.
        /// Requete is cleared before the command is assigned, and ModeRequete is set last.
        /// </summary>
        private void grdOrders_Jobs_BeginLoadingDataProgress(object sender, EventArgs e)
        {
            if (this.jobColumn == null) return;
            if (this.Form.employeeInformationControl1.BsOperations.Current == null) return;
            if ((this.Form.employeeInformationControl1.BsOperations.Current is Operation.Operation_Row) == false) return;
            Operation.Operation_Row pDLOperationsRow = this.Form.employeeInformationControl1.BsOperations.Current as Operation.Operation_Row;
            if (pDLOperationsRow == null) return;
            int comId = pDLOperationsRow.COM_ID.ToInt32(-1);
            jobColumn.Requete = string.Empty;
            jobColumn.Command = Job.Job_Factory.GetCommandByProjectId(comId,-1, pDLOperationsRow.FAS_ID.ToInt32(-1));
            jobColumn.ModeRequete = true;
        }
        /// <summary>
        /// Runs once the job column's table is available. It finds the operation's JOB_ID in
        /// SPTable and writes the trimmed JOB_NAM into the operation row, so the row holds the name
        /// that matches its id.
        /// </summary>
        private void OnLoadOrders_Jobs(object sender, EventArgs e)
        {
            if (this.jobColumn == null) return;
            if (this.jobColumn.SPTable == null) return;
            if (this.Form.employeeInformationControl1.BsOperations.Current == null) return;
            if ((this.Form.employeeInformationControl1.BsOperations.Current is Operation.Operation_Row) == false) return;
            Operation.Operation_Row pDLOperationsRow = this.Form.employeeInformationControl1.BsOperations.Current as Operation.Operation_Row;
            if (pDLOperationsRow == null) return;
            Job.Job_Table table = this.jobColumn.SPTable as Job.Job_Table;
            // A null or unconvertible JOB_ID becomes 0 here, so only positive ids reach the
            // lookup.
            if (pDLOperationsRow.JOB_ID.ToInt32(0) <= 0) return;
            var jobRow = table.FindPrimaryKey(pDLOperationsRow.JOB_ID.ToInt32(0));
            if (jobRow == null) return;
            pDLOperationsRow.JOB_NAM = jobRow.JOB_NAM.ToTrim();
        }

        /// <summary>
        /// Same pattern as the job column, but the drawing command takes company, COM_ID, FAS_ID
        /// and JOB_ID, with JOB_ID passed as the project id and false as the third argument.
        /// </summary>
        private void grdOrders_Drawings_BeginLoadingDataProgress(object sender, EventArgs e)
        {
            if (this.drawingColumn == null) return;
            if (this.Form.employeeInformationControl1.BsOperations.Current == null) return;
            if ((this.Form.employeeInformationControl1.BsOperations.Current is Operation.Operation_Row) == false) return;
            Operation.Operation_Row pDLOperationsRow = this.Form.employeeInformationControl1.BsOperations.Current as Operation.Operation_Row;
            if (pDLOperationsRow == null) return;
            int comId = pDLOperationsRow.COM_ID.ToInt32(-1);
            int prjId = pDLOperationsRow.JOB_ID.ToInt32(-1);
            int cpyId = pDLOperationsRow.CPY_ID.ToInt32(-1);
            int assId = pDLOperationsRow.FAS_ID.ToInt32(-1);
            int dwgId = pDLOperationsRow.DWG_ID.ToInt32(-1);
            drawingColumn.Requete = string.Empty;
            drawingColumn.Command = Drawing.Drawing_Factory.GetCommandByProjectId(cpyId, comId, false, assId, prjId);
            drawingColumn.ModeRequete = true;
        }
        /// <summary>
        /// Mirrors OnLoadOrders_Jobs for drawings: the operation's DWG_ID is looked up in the
        /// drawing column's table and the trimmed DWG_NAM is copied into the operation row.
        /// </summary>
        private void OnLoadOrders_Drawings(object sender, EventArgs e)
        {
            if (this.drawingColumn == null) return;
            if (this.drawingColumn.SPTable == null) return;
            if (this.Form.employeeInformationControl1.BsOperations.Current == null) return;
            if ((this.Form.employeeInformationControl1.BsOperations.Current is Operation.Operation_Row) == false) return;
            Operation.Operation_Row pDLOperationsRow = this.Form.employeeInformationControl1.BsOperations.Current as Operation.Operation_Row;
            if (pDLOperationsRow == null) return;
            Drawing.Drawing_Table table = this.drawingColumn.SPTable as Drawing.Drawing_Table;
            if (pDLOperationsRow.DWG_ID.ToInt32(0) <= 0) return;
            var drawingRow = table.FindPrimaryKey(pDLOperationsRow.DWG_ID.ToInt32(0));
            if (drawingRow == null) return;
            pDLOperationsRow.DWG_NAM = drawingRow.DWG_NAM.ToTrim();
        }
        #endregion
        /// <summary>
        /// ChargeDataGridView(false) is called before loading, and
        /// grdOrders_EndLoadingDataCompleted calls ChargeDataGridView(true) afterwards, so the two
        /// calls bracket every load.
        /// </summary>
        private void grdOrders_BeginLoadingDataProgress(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            ChargeDataGridView(false);
        }
        private void grdOrders_LoadingDataProgress(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // Bar feedback for element.ID over the toolbar's start and end dates, filtered by
            // workstation. The form name is stored as the HistoData message.
            FeedbackFbkCsl_Table table = FeedbackFbkCsl_Factory.GetBarsFeedback(element.ID, this.Form.periodToolBar1.StartDate, this.Form.periodToolBar1.EndDate, false, NormeLin.Plm.Enums.BarAnalysisFilter.Workstation);
            table.HistoData = new HistoData();
            table.HistoData.Message = Form.Name;
            e.DataSource = table;
        }
        private void grdOrders_EndLoadingDataCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            // The previous table is removed from SpDatabase before anything else, so this grid
            // never leaves two of its bar tables registered. On error the old table is still
            // removed and the field stays null.
            if (this.feedbackFbkCsl2 != null)
            {
                SpDatabase.Remove(this.feedbackFbkCsl2);
                this.feedbackFbkCsl2 = null;
            }
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // DeletePartForBar is set on the new table before it is added to SpDatabase.
                this.feedbackFbkCsl2 = e.DataSource as FeedbackFbkCsl_Table;
                this.feedbackFbkCsl2.DeletePartForBar = true; ;
                SpDatabase.Add(this.feedbackFbkCsl2);
            }
            // Runs on both the success and error paths, closing the ChargeDataGridView(false) call
            // made when loading began, then recomputes the parts level.
            ChargeDataGridView(true);
            LoadPartsLevel();
            e.ForceGridFocus = false;
        }

        private void grdOrders_Feedback_ItemClicked(object sender, EventArgs e)
        {
            RefreshGrdFeedback();
        }
        private void grdOrders_Feedback_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            RefreshGrdFeedback();
        }
        
        /// <summary>
        /// Both the item click and the cell double-click open this modal details view over the same
        /// bar feedback binding source. The view is read-only, and the using block disposes the
        /// manager once the dialog closes.
        /// </summary>
        private void RefreshGrdFeedback()
        {
            using (FormWorkstationFbkDetailsManager manager = new FormWorkstationFbkDetailsManager(this.Form.bsBarFeedbackFbkCsl))
            {
                manager.Load();             
                manager.SetReadOnly(true);
                manager.ShowDialog();
            }           
        }
        /// <summary>
        /// Removing order rows changes what LoadPartsLevel works from, so it is recomputed.
        /// </summary>
        private void grdOrders_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            LoadPartsLevel();
        }

        private void grdOrders_Feedback_BeginLoadingDataProgress(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            ChargeDataGridView(false);
        }
        private void grdOrders_Feedback_LoadingDataProgress(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // The toolbar period is the default. When a bar row is current, its own FFC_DAT_DEB
            // and FFC_DAT_FIN replace that period.
            DateTime startDate, endDate;
            string barGuid = null;
            startDate = this.Form.periodToolBar1.StartDate;
            endDate = this.Form.periodToolBar1.EndDate;
            FeedbackFbkCsl_Row row = this.Form.bsBarFeedbackFbkCsl.Current as FeedbackFbkCsl_Row;
            if (row != null)
            {
                // barGuid stays null for an empty GUID string or for Guid.Empty's text. For
                // example, a row holding 00000000-0000-0000-0000-000000000000 passes null, so the
                // parts query is not narrowed to one bar.
                if (row.FFC_GUID.ToString() != "") 
                {
                    if (row.FFC_GUID.ToString() != Guid.Empty.ToString())
                    {
                        barGuid = row.FFC_GUID.ToString();
                    }
                }
                startDate = row.FFC_DAT_DEB.ToDateTime(true);
                endDate = row.FFC_DAT_FIN.ToDateTime(true);
            }

            FeedbackFbkCsl_Table table = FeedbackFbkCsl_Factory.GetPartsFeedback(element.ID, startDate, endDate, false, NormeLin.Plm.Enums.BarAnalysisFilter.Workstation, barGuid);
            table.HistoData = new HistoData();
            table.HistoData.Message = Form.Name;
            e.DataSource = table;
        }
    }
}
