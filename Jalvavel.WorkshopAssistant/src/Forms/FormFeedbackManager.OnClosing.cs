/*
 * Handles closing of the feedback manager and holds the row tests and refresh routine the manager
 * uses. On close, it builds a warning from the production lock, the user's checking-job rows and
 * the menu settings, then shows a confirmation and possibly a mandatory mood form; declining
 * either cancels the close. When the close goes ahead, it detaches the parent form's resize
 * handlers and closes the form preview. The predicates compare rows with the current employee id
 * or with the keys selected in the form's lookup boxes. DataActualisation reloads workstation
 * lists, feedback data, employees and operations in a fixed sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Validator;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms.Base.WA;
using ZalneBex.Enums.Plm;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Feedback;
using Jalvavel.Processes.Plm.Production;
using Jalvavel.WorkshopAssistant.Modules;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Phase;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Plm.Stock;
using Control = System.Windows.Forms.Control;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        protected override void OnClosing(ClosingEventArgs e)
        {
            // With attendance analysis off, the base closing logic runs first, and any cancel it
            // sets is checked just below before a dialog is shown. With analysis on, the base call
            // is deferred until after the confirmation and mood steps succeed.
            if (Context.Company.Parameters.EmployeeAttendanceAnalysis == false)
            {
                base.OnClosing(e);
            }

            // If the base logic already cancelled, no warning or mood form is shown, and the
            // cleanup at the end is skipped too, because it checks the same flag.
            if (e.Cancel == false)
            {
                string msg = string.Empty;
                string submsg = string.Empty;
                var validInfo = true;

                // The warning is built from the current user's job rows. The stock line only
                // counts rows when LockCheckInProduction() is true and _checkingJobs holds at least one row.
                if (LockCheckInProduction() && _checkingJobs.Count() > 0)
                {
                    // The result of FirstOrDefault is discarded, so this call alone sets nothing.
                    // The branch below is decided by _currentCheckingJob, not by whether a job is in progress for
                    // this user.
                    _checkingJobs.FirstOrDefault(_BarProBradavan_Predicate);
                    // A current checking job gives the in-production message, and the sub-message
                    // depends on menu selection. For example, MenuSelection false gives
                    // YourAsInProduction with YouWillNotBeAbleTo underneath.
                    if (_currentCheckingJob != null)
                    {
                        msg = Properties.Resources.YourAsInProduction;
                        if (Context.MenuSelection == false)
                            submsg = Properties.Resources.YouWillNotBeAbleTo;
                        else
                            submsg = Properties.Resources.Attention;
                    }
                    else
                    {
                        if (Context.MenuSelection == false)
                        {
                            msg = Properties.Resources.YouWillNotBeAbleTo;
                            submsg = string.Empty;
                        }
                        else
                        {
                            // With menu selection active and _currentCheckingJob null, validInfo is false. No
                            // dialog is shown, and closing goes on to the cleanup below.
                            validInfo = false;
                        }
                    }
                }
                else
                {
                    // This branch is reached when the production lock is off or there are no
                    // checking rows. A warning appears only when both menu selection and the local
                    // feedback menu option are false. Every other combination clears validInfo.
                    if (Context.MenuSelection == false)
                    {
                        if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Menu == false)
                        {
                            msg = Properties.Resources.YouWillNotBeAbleTo;
                            submsg = string.Empty;
                        }
                        else
                        {
                            validInfo = false;
                        }
                            
                    }
                    else
                        validInfo = false;
                }               

                // When validInfo is false, the confirmation, the mood check and the deferred base
                // call at the end of this block are all bypassed. Closing then goes straight to
                // the cleanup.
                if (validInfo)
                {
                        // Any result other than OK, including closing the dialog, cancels the
                        // close.
                        if (new FormConfirm(msg, Properties.Resources.Attention, true, false, submsg, ConfirmMode.Warning) { StartPosition = FormStartPosition.CenterParent, Font = Form.Font }.ShowDialog() != DialogResult.OK)
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            if (Context.Employee.TodayMoodParam == MoodStatus.Mandatory)
                            {
                                // The mood form opens only when mood is mandatory and today's
                                // value, cast to int, equals -1. Any other value lets the close
                                // continue without it.
                                if ((int)Context.Employee.TodayMoodValue == -1)
                                {
                                    var frm = new FormEmployeeMood(Context.Employee, false)
                                    {
                                        StartPosition = FormStartPosition.CenterParent,
                                        Font = Form.Font
                                    };

                                    if (frm.ShowDialog() != DialogResult.OK)
                                    {
                                        e.Cancel = true;
                                    }
                                }
                            }
                            // Here the base logic runs only in the attendance-analysis case and
                            // only after neither dialog cancelled. In the other case it has
                            // already run at the top of the method.
                            if (e.Cancel == false && Context.Company.Parameters.EmployeeAttendanceAnalysis)
                                base.OnClosing(e);
                        }
                    
                }
            }
            if (e.Cancel == false)
            {
                // Removing the handlers stops the parent form from calling into this manager on
                // later resizes. A ParentForm of null means there is nothing to detach.
                if (Form.ParentForm != null)
                {
                    Form.ParentForm.ResizeBegin -= SuspendFabricationLayout;
                    Form.ParentForm.ResizeEnd -= ResumeFabricationLayout;
                }

                Program.App.CloseFormPreview();
            }
        }

        /// <summary>
        /// True for checking-job rows that IsInProgressForCurrentUser reports for Context.EmpId.
        /// Find2, Find3 and _BarProBradavan_Predicate apply the same test.
        /// </summary>
        bool _BarAllocTpl_Predicate(CheckingProductionJob_Row a)
        {
            return a.IsInProgressForCurrentUser(Context.EmpId);
        }

        bool _BarProBradavanTpl_Find1(CheckingProduction_Row a)
        {
            // Matches the current employee's checking rows that have a finish date. The
            // IsNullOrDbNull test treats both null and DBNull as no finish date.
            return a.EMP_ID.ToInt32() == Context.EmpId && a.CHP_DAT_FIN.IsNullOrDbNull() == false;
        }

        bool _BarProBradavanTpl_Find2(CheckingProductionJob_Row a)
        {
            return a.IsInProgressForCurrentUser(Context.EmpId);
        }

        bool _BarProBradavanTpl_Find3(CheckingProductionJob_Row a)
        {
            return a.IsInProgressForCurrentUser(Context.EmpId);
        }

        bool _BarProBradavanTpl_Find4(CheckingProduction_Row a)
        {
            // Matches the current employee's rows whose finish date equals DBNull.Value, meaning
            // rows still open.
            return a.EMP_ID.ToInt32() == Context.EmpId && a.CHP_DAT_FIN == DBNull.Value;
        }

        bool _BarProBradavanTpl_Find5(CheckingProduction_Row a)
        {
            // The same open-row test as Find4, but for rows of every employee except the current
            // one.
            return a.EMP_ID.ToInt32() != Context.EmpId && a.CHP_DAT_FIN == DBNull.Value;
        }

        bool _BarValidation_Predicate(View_Feedback_Man.View_Feedback_Man_Row a)
        {
            // Both sides go through ToInt32, so the view row's MEF_ID and the box key are compared
            // as integers whatever their stored types.
            return a.MEF_ID.ToInt32() == Form.dbstbFabjob.ValeurCleInt.ToInt32();
        }

        bool _ComPhase_Predicate(Phase_Row a)
        {
            // Same test as _PhaseRow_Predicate, matching the phase selected in dbstbPhase.
            return a.FAS_ID.ToInt32() == Form.dbstbPhase.ValeurCleInt.ToInt32();
        }

        bool _EmployeeFilter_Predicate2(Phase_Row a)
        {
            // Same test as _JobCpyID_Predicate, matching the job selected in dbstbJob.
            return a.JOB_ID.ToInt32() == Form.dbstbJob.ValeurCleInt.ToInt32();
        }

        void _EmployeeFilter_SelectedIndexChanged(object a, EventArgs c)
        {
            // The employee combo is highlighted orange whenever the selection differs from _selectedComboItem,
            // and the highlight is cleared when it matches.
            if (Form.cbEmployee.SelectedItem == _selectedComboItem)
            {
                Form.highlighter.SetHighlightColor(Form.cbEmployee, eHighlightColor.None);
            }
            else
            {
                Form.highlighter.SetHighlightColor(Form.cbEmployee, eHighlightColor.Orange);
            }

            // UpdateHighlights is needed for the colour change made above to show.
            Form.highlighter.UpdateHighlights();
        }

        bool _JobCpyID_Predicate(Phase_Row a)
        {
            return a.JOB_ID.ToInt32() == Form.dbstbJob.ValeurCleInt.ToInt32();
        }

        bool _PhaseRow_Predicate(Phase_Row a)
        {
            return a.FAS_ID.ToInt32() == Form.dbstbPhase.ValeurCleInt.ToInt32();
        }

        bool _POH_Predicate(CheckingProductionJob_Row a)
        {
            // _POH and _POS split the active rows by whether they belong to the current employee.
            // _POC keeps all of the current employee's rows, active or not.
            return a.IsActive() && a.EMP_ID.ToInt32() == Context.EmpId;
        }

        bool _POS_Predicate(CheckingProductionJob_Row a)
        {
            return a.IsActive() && a.EMP_ID.ToInt32() != Context.EmpId;
        }

        bool _POC_Predicate(CheckingProductionJob_Row a)
        {
            return a.EMP_ID.ToInt32() == Context.EmpId;
        }

        void DataActualisation()
        {
            // The workstation id lists are fetched before the feedback table loads, and
            // LoadOperations runs last, after employees and the cast-input state are set.
            this._plateWsIds = Ws_Factory.GetPlateWsIdList(Context.CpyId);
            this._bradavanWsIds = Ws_Factory.GetBradavanWsIdsByTolCor(15, Context.CpyId);
            LoadFeedBackDataTable();

            if (Context.EmpSuper)
            {
                // Supervisors get the company's employees filtered by current date. Any other user
                // gets only the employees matching their own badge.
                _employees = Employee_Factory.GetEmployees(Context.CpyId, null, null, ZalneBex.Enums.ProjectManager.EmployeeFilter.CurrentDate);
            }
            else
            {
                _employees = Employee_Factory.GetByBadgeNum(Context.Badge);
            }

            // _assemblyTrackingInfo is reset on every refresh, so no value is carried over from the previous load.
            _assemblyTrackingInfo = null;

            // A result of 0 or less skips GetLastCastInput, so no last cast input is restored for
            // this workstation.
            _assemblyQuantity = WsParamGetter.GetFeedbackKeepCastInput(Context.WsId);
            // GetLastCastInput only runs when the workstation keeps cast input, meaning _assemblyQuantity is greater than 0.
            if (_assemblyQuantity > 0)
            {
                GetLastCastInput();
            }

            LoadOperations();
        }

        bool _BarProBradavan_Predicate(CheckingProductionJob_Row a)
        {
            return a.IsInProgressForCurrentUser(Context.EmpId);
        }

        /// <summary>
        /// A mutable record of a name pair with a total quantity. The constructor sets only three
        /// fields, so pceQtyAlloc starts at 0 and pceAllocDet stays null until someone assigns it.
        /// </summary>
        private class MutableTuple
        {
            public string comNam;
            public string pceNam;
            public int pceQtyTot;
            public int pceQtyAlloc;
            public List<View_Feedback_Man.View_Feedback_Man_Row> pceAllocDet;

            public MutableTuple(string comNam, string pceNam, int pceQtyTot)
            {
                this.comNam = comNam;
                this.pceNam = pceNam;
                this.pceQtyTot = pceQtyTot;
            }
        }
    }
}
