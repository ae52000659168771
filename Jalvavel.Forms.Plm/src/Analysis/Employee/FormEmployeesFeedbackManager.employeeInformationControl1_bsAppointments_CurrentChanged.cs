/*
 * These handlers sit on the employee feedback manager. They keep a details dialog and the
 * BsProdTimes list in step, and fill display names on the current Operation_Row of BsOperations.
 * The first handler gathers positive COM_ID values from the bound Employee_Table and downloads
 * appointments for the period toolbar's dates. It then opens FormAppointmentDetailsManager on
 * them, and frmApptMgr_CurrentAppointmentChanged moves BsProdTimes to the matching row. The other
 * handlers copy names from the cached operationTypes, projects and workstations tables and from
 * the phase lookup's SPTable. They also set each lookup column's Command or Requete just before
 * its lookup shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Project;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Ws;
using NormeLin.Base.OperationType;
using NormeLin.Base.Operation;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    #region FormEmployeesFeedbackManager

    /// <summary>
    /// Gestionnaire de Pointage des employés sur des projets.
    /// </summary>

    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        #region employeeInformationControl1

        /// <summary>
        /// Goes on only when BsProdTimes exists, its current item is an Employee_Row with a
        /// positive COM_ID, and its DataSource is an Employee_Table; each failed check ends the
        /// method with nothing shown.
        /// </summary>
        private void employeeInformationControl1_bsAppointments_CurrentChanged()
        {
            if (Form.employeeInformationControl1.BsProdTimes != null)
            {
                var employeeRow = Form.employeeInformationControl1.BsProdTimes.Current as Employee_Row;

                if (employeeRow != null && employeeRow.COM_ID.ToInt32(0) > 0)
                {
                    var employeeTable = Form.employeeInformationControl1.BsProdTimes.DataSource as Employee_Table;

                    if (employeeTable != null)
                    {
                        // The HashSet keeps each positive COM_ID once, however many rows share it;
                        // rows whose COM_ID is not positive are left out of the download.
                        var employeesIds = new HashSet<int>(employeeTable
                                                                .Where(empRow => empRow.COM_ID.ToInt32(0) > 0)
                                                                .Select(empRow => empRow.COM_ID.ToInt32(0)));

                        // The period toolbar's start and end dates, read now, bound the download;
                        // a null or empty result opens no dialog.
                        var appts = DownloadProjectAppointmentForOneCollab(Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate, employeesIds);

                        if (appts != null && appts.Count > 0)
                        {
                            // afficher les détails du pointage
                            using (var frmApptMgr = new FormAppointmentDetailsManager(new BindingSource { DataSource = appts, Position = appts.FindIndex(appt => appt == employeeRow.GetProjectAppointment()) }))
                            {
                                // s'abonner à l'evt pour recharger les données concernées en fonction 
                                // de l'apptment enregistré si changement de ligne dans le tableau ...

                                frmApptMgr.CurrentAppointmentChanged += new EventHandler(frmApptMgr_CurrentAppointmentChanged);

                                // Both handlers are attached before Load and ShowDialog, so any
                                // event raised during loading or while the modal dialog is open
                                // reaches this manager; the dialog's start position is the index
                                // of the appointment equal (==) to the current row's
                                // GetProjectAppointment(), or -1 when FindIndex finds none.
                                frmApptMgr.LoadDetailsRequired += new FormAppointmentDetailsManager.LoadDetailsRequiredEventHandler(OnLoadDetailsRequired);
                                // Load runs before ShowDialog so the dialog has its details when
                                // it appears; ShowDialog blocks until the user closes it.
                                frmApptMgr.Load();
                                frmApptMgr.ShowDialog();
                                // Detaching with new delegates works because delegates with the
                                // same target and method compare equal; this runs after the dialog
                                // closes and before the using block disposes it.
                                frmApptMgr.CurrentAppointmentChanged -= new EventHandler(frmApptMgr_CurrentAppointmentChanged);
                                frmApptMgr.LoadDetailsRequired -= new FormAppointmentDetailsManager.LoadDetailsRequiredEventHandler(OnLoadDetailsRequired);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised by the details dialog (the sender) when its current appointment changes; it moves
        /// BsProdTimes so the employee grid follows the dialog.
        /// </summary>
        private void frmApptMgr_CurrentAppointmentChanged(object a, EventArgs b)
        {
            var frmApptMgr = a as FormAppointmentDetailsManager;

            if (Form.employeeInformationControl1.BsProdTimes != null)
            {
                if (frmApptMgr != null)
                {
                    if (frmApptMgr.ProjectAppt != null)
                    {
                        var employeeTable = Form.employeeInformationControl1.BsProdTimes.DataSource as Employee_Table;

                        if (employeeTable != null)
                        {
                            // FindIndex counts rows in the table's enumeration order and compares
                            // each row's GetProjectAppointment() with ProjectAppt using ==; when
                            // no row matches the position is set to -1.
                            Form.employeeInformationControl1.BsProdTimes.Position = employeeTable.ToList().FindIndex(empRow => empRow.GetProjectAppointment() == frmApptMgr.ProjectAppt);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Refreshes OTY_NAM on the current operation from the cached operationTypes table; it
        /// needs operationTypeColumn to exist, does nothing for items that are not Operation_Row,
        /// and leaves the name unchanged when the cache is null or empty.
        /// </summary>
        private void bsOperations_CurrentChanged(object sender, EventArgs e)
        {
            if (operationTypeColumn != null)
            {
                if (Form.employeeInformationControl1.BsOperations.Current != null)
                {
                    if (Form.employeeInformationControl1.BsOperations.Current is Operation_Row)
                    {
                        var currentOperation = Form.employeeInformationControl1.BsOperations.Current as Operation_Row;

                        if (currentOperation != null)
                        {
                            if (currentOperation.OTY_ID.ToInt32(0) > 0)
                            {
                                // load name if not is data table so available ...
                                if (operationTypes != null && operationTypes.Count > 0)
                                {
                                    // The name is trimmed before storing; when OTY_ID is not
                                    // positive the else branch clears OTY_NAM instead.
                                    currentOperation.OTY_NAM = operationTypes.FindPrimaryKey(currentOperation.OTY_ID).OTY_NAM.ToTrim();
                                }
                            }
                            else currentOperation.OTY_NAM = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restricts the operation type lookup to the query from
        /// OperationType_Factory.GetQueryAllActive and switches the column to query mode each time
        /// the lookup opens.
        /// </summary>
        private void searchTextBoxOTY_NAM_ShowFilteredLookup(object a, EventArgs b)
        {
            // Obliger de faire le filtre dans l'evt ShowFilteredLookup car le système sera conduit à réinitialiser la requete lors de l'enrg
            if (operationTypeColumn != null)
            {
                operationTypeColumn.Requete = OperationType_Factory.GetQueryAllActive(); // ne charger que les actifs
                operationTypeColumn.ModeRequete = true;
            }
        }

        /// <summary>
        /// Refreshes COM_NAM on the current operation from the cached projects table, using the
        /// same pattern as the OTY_NAM handler: name copied for a positive COM_ID when the cache
        /// has rows, cleared otherwise.
        /// </summary>
        private void bsOperations_AddingNew(object a, EventArgs b)
        {
            if (companyColumn != null)
            {
                if (Form.employeeInformationControl1.BsOperations.Current != null)
                {
                    if (Form.employeeInformationControl1.BsOperations.Current is Operation_Row)
                    {
                        var currentOperation = Form.employeeInformationControl1.BsOperations.Current as Operation_Row;

                        if (currentOperation != null)
                        {
                            if (currentOperation.COM_ID.ToInt32(0) > 0)
                            {
                                // load name if not is data table so available ...
                                if (projects != null && projects.Count > 0)
                                {
                                    currentOperation.COM_NAM = projects.FindPrimaryKey(currentOperation.COM_ID).COM_NAM.ToTrim();
                                }
                            }
                            else currentOperation.COM_NAM = null;

                            // These six fields are cleared whatever COM_ID holds;
                            // bsOperations_WhatDesign builds the phase filter from COM_ID, DWG_ID
                            // and JOB_ID of this same row, so the next filter starts without the
                            // old DWG and JOB values.
                            currentOperation.DWG_ID = null;
                            currentOperation.FAS_ID = null;
                            currentOperation.DWG_NAM = null;
                            currentOperation.FAS_NAM = null;
                            currentOperation.JOB_NAM = null;
                            currentOperation.JOB_ID = null;
                        }
                    }
                }
            }
        }

        private void searchTextBoxCOM_NAM_ShowFilteredLookup(object a, EventArgs b)
        {
            // Obliger de faire le filtre dans l'evt ShowFilteredLookup car le système sera conduit à réinitialiser la requete lors de l'enrg
            if (companyColumn != null)
            {
                // element.ID and r_cpyid are read when the lookup opens, so the project command
                // follows the manager's current element; Requete is cleared and query mode set
                // after Command.
                companyColumn.Command = Project_Factory.GetCommandForOperation(element.ID, r_cpyid, false, false, null); // par défaut seul les projets associés à l'opération
                companyColumn.Requete = string.Empty;    // charger tous les items
                companyColumn.ModeRequete = true;
            }
        }

        private void searchTextBoxWS_NAM_ShowFilteredLookup(object a, EventArgs b)
        {
            // Obliger de faire le filtre dans l'evt ShowFilteredLookup car le système sera conduit à réinitialiser la requete lors de l'enrg
            if (wsColumn != null)
            {
                // Same pattern for the ws lookup: the command comes from
                // Ws_Factory.GetCommandForOperationWs with the current element.ID and r_cpyid,
                // followed by a cleared Requete and query mode.
                wsColumn.Command = Ws_Factory.GetCommandForOperationWs(element.ID, r_cpyid, false, false, false, true, null); // par défaut seul les ws associés à l'opération
                wsColumn.Requete = string.Empty;    // charger tous les items
                wsColumn.ModeRequete = true;
            }
        }

        /// <summary>
        /// Refreshes WS_NAM from the cached workstations table; it is cleared when WS_ID is not
        /// positive and left unchanged when the cache is null or empty.
        /// </summary>
        private void bsOperations1_CurrentChanged(object sender, EventArgs e)
        {
            if (wsColumn != null)
            {
                if (Form.employeeInformationControl1.BsOperations.Current != null)
                {
                    if (Form.employeeInformationControl1.BsOperations.Current is Operation_Row)
                    {
                        var currentOperation = Form.employeeInformationControl1.BsOperations.Current as Operation_Row;

                        if (currentOperation != null)
                        {
                            if (currentOperation.WS_ID.ToInt32(0) > 0)
                            {
                                // load name if not is data table so available ...
                                if (workstations != null && workstations.Count > 0)
                                {
                                    currentOperation.WS_NAM = workstations.FindPrimaryKey(currentOperation.WS_ID).WS_NAM.ToTrim();
                                }
                            }
                            else currentOperation.WS_NAM = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the phase lookup's command from the current operation each time this runs, so
        /// the phase list depends on the row's COM_ID, DWG_ID and JOB_ID.
        /// </summary>
        private void bsOperations_WhatDesign(object a, EventArgs b)
        {
            if (phaseColumn != null)
            {
                if (Form.employeeInformationControl1.BsOperations.Current != null)
                {
                    if (Form.employeeInformationControl1.BsOperations.Current is Operation_Row)
                    {
                        var currentOperation = Form.employeeInformationControl1.BsOperations.Current as Operation_Row;

                        if (currentOperation != null)
                        {
                            // Unlike the other handlers, -1 rather than 0 is the fallback passed
                            // to ToInt32 here; for example, COM_ID 12 with DWG_ID and JOB_ID just
                            // cleared by bsOperations_AddingNew leads to GetCommandByProjectId(12,
                            // -1, -1, false, null) if those fields fall back to the default.
                            var projId = currentOperation.COM_ID.ToInt32(-1);
                            var dwgId = currentOperation.DWG_ID.ToInt32(-1);
                            var jobId = currentOperation.JOB_ID.ToInt32(-1);

                            phaseColumn.Command = Phase_Factory.GetCommandByProjectId(projId, dwgId, jobId, false, null);  // positionner le filtre en fonction du projet affecté à  l'opération ...

                            // clear le requete sinon le filtre ne sera pas pris en compte ...
                            phaseColumn.Requete = string.Empty;

                            // forcer le changement de mode lorsque l'on change de code fonciton une nouvelle requete sera lancée ...
                            phaseColumn.ModeRequete = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies FAS_NAM from the phase lookup's SPTable, loaded by the command from
        /// bsOperations_WhatDesign, when the current operation has a positive FAS_ID; nothing
        /// happens before that table exists.
        /// </summary>
        private void bsOperations_PositionChanged(object sender, EventArgs e)
        {
            // maj du Design
            if (phaseColumn != null)
            {
                if (phaseColumn.SPTable != null)
                {
                    if (Form.employeeInformationControl1.BsOperations.Current != null)
                    {
                        if (Form.employeeInformationControl1.BsOperations.Current is Operation_Row) // na est le plus souvent null
                        {
                            var currentOperation = Form.employeeInformationControl1.BsOperations.Current as Operation_Row;

                            if (currentOperation != null)
                            {
                                if (currentOperation.FAS_ID.ToInt32(0) > 0)
                                {
                                    var dwgTbl = phaseColumn.SPTable as Phase_Table;

                                    // FindPrimaryKey gets the FAS_ID already converted to int,
                                    // with 0 as the fallback passed to ToInt32; the check above
                                    // has already ruled out values that are not positive.
                                    var phaseRow = dwgTbl.FindPrimaryKey(currentOperation.FAS_ID.ToInt32(0));

                                    if (phaseRow != null)
                                    {
                                        // When no phase in the table has this FAS_ID, FAS_NAM
                                        // keeps its old value rather than being cleared.
                                        currentOperation.FAS_NAM = phaseRow.FAS_NAM.ToTrim();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion
}
