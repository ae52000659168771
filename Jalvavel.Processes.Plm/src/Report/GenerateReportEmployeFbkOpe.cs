/*
 * Builds and runs one SQL batch that fills Report_Employe_Fbk_Ope with operation feedback rows for
 * the current company, tagged with the GUID given to the constructor. OnRun first turns the
 * optional ReportFilter into an employee ID set and a start and end date. It then appends SQL
 * clauses and adds command parameters under the same conditions, so each placeholder in the text
 * has a matching parameter. The batch holds a SELECT on the report table followed by an INSERT ...
 * SELECT from Feedback_Operation_V and Employe_V, and errors are logged and reported through
 * OnAborted.
 */
using System;
using System.Collections.Generic;

using System.Data.Common;

using ValvoNia.Base;
using NormeLin;
using Jalvavel.Edition;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Enums;


namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportEmployeFbkOpe : ApplicationProcess
    {
        private string _guid;
        private ReportFilter _reportFilter;


        public override string Name
        {
            get
            {
                return "GenerateReportEmployeFbkOpe";
            }
        }

        public override string Text
        {
            get
            {
                return "";
            }
        }

        #region Constructors

        public GenerateReportEmployeFbkOpe(string guid, ReportFilter reportFilter)
            : base()
        {
            this._reportFilter = reportFilter;
            this._guid = guid;

        }


        protected override void OnRun(RunParam<object, object> param)
        {
            this.OnLog(LogEventType.Debug, "GenerateReportEmployeFbkOpe.OnAsyncRun");
            this.OnStarted("");

            try
            {
                // Null, MinValue and MaxValue act as "no filter" markers, and every later clause
                // and parameter is chosen by comparing against them, so a filter date equal to
                // DateTime.MinValue or DateTime.MaxValue is treated as unset.
                HashSet<int> empIdList = null;
                DateTime startDate = DateTime.MinValue;
                DateTime endDate = DateTime.MaxValue;


                if (_reportFilter != null)
                {
                    if (_reportFilter.EmployeeCriteria.Check)
                    {
                        // A checked criterion with no values leaves empIdList null, so an empty
                        // selection applies no employee restriction at all rather than matching
                        // nobody.
                        if (_reportFilter.EmployeeCriteria.Values.Count > 0)
                            empIdList = new HashSet<int>(_reportFilter.EmployeeCriteria.Values);
                    }


                    if (_reportFilter.PeriodCriteria.Check)
                    {
                        if (_reportFilter.PeriodCriteria.UseStartDate)
                            startDate = _reportFilter.PeriodCriteria.StartDate;
                    }
                    if (_reportFilter.PeriodCriteria.Check)
                    {
                        if (_reportFilter.PeriodCriteria.UseEndDate)
                            endDate = _reportFilter.PeriodCriteria.EndDate;
                    }
                }

                #region "Select"

                string sqlScript = "SELECT Report_Employe_Fbk_Ope.* ";
                sqlScript += "FROM Rep_Cal WITH(NOLOCK), Employe_V WITH(NOLOCK), Report_Employe_Fbk_Ope  WITH(NOLOCK) " + Environment.NewLine;
                // This join is paired with the "T.ID IS NOT NULL" test added below under the same
                // condition, and together they keep only listed employees.
                if (empIdList != null)
                    sqlScript += "LEFT JOIN @EMP_LIST T ON T.ID = Report_Employe_Fbk_Ope.EMPL_ID " + Environment.NewLine;

                // The company ID is written into the SQL text, while the dates and the employee
                // list go in as parameters.
                sqlScript += "WHERE Emp_COM_ID = " + CurrentCompany.ID + Environment.NewLine;
                if (startDate != DateTime.MinValue)
                    sqlScript += "AND Rce_Date >= @DATE_START " + Environment.NewLine;
                if (endDate != DateTime.MaxValue)
                    sqlScript += "AND Rce_Date <= @DATE_END " + Environment.NewLine;
                sqlScript += "AND Rce_Week = Wor_Week AND Rce_Week = Rep_Cal.Wor_Week " + Environment.NewLine;
                sqlScript += "AND Wor_WEE_ID = Wee_ID " + Environment.NewLine;
                if (empIdList != null)
                    sqlScript += "AND T.ID IS NOT NULL " + Environment.NewLine;
                sqlScript += "AND Emp_ID = Report_Employe_Fbk_Ope.EMPL_ID " + Environment.NewLine;
                sqlScript += "AND Wor_COM_ID = " + CurrentCompany.ID + Environment.NewLine;
                // With both dates set, a work week is kept when its range overlaps the period: it
                // must end on or after the start and begin on or before the end.
                if (startDate != DateTime.MinValue)
                    sqlScript += "AND Wor_DTE_END >= @DATE_START " + Environment.NewLine;
                if (endDate != DateTime.MaxValue)
                    sqlScript += "AND Wor_DTE_START <= @DATE_END " + Environment.NewLine;

                #endregion

                #region "Select type insert"

                sqlScript += "INSERT INTO Report_Employe_Fbk_Ope (REF_GUID, FK_COM_ID, EMPL_ID, EMPL_CODE, EMPL_FIRSTNAME, EMPL_LASTNAME, " +
                    "EMPL_BARCODE, EMPL_TEAM, EQP_CODE, EQP_DESIGNATION, EQG_ID, EQG_CODE, EQG_DESIGNATION, EQP_ID, " +
                    "FBK_DATE_START, FBK_DATE_END, FBK_WORK_COUNT, FBK_COMPONENT_COUNT, FBD_COMMENT, ABS_ID, JOB_ID) " + Environment.NewLine;

                sqlScript += "SELECT @EMP_LIST_GUID, Emp_COM_ID, Emp_ID, Emp_CODE, Emp_FIRSTNAME, Emp_LASTNAME, Emp_BARCODE, Emp_TEAM, " +
                    "Eqp_CODE, Eqp_DESIGNATION, EqG_ID, EqG_CODE, EqG_DESIGNATION, Eqp_ID, Fbk_DTE_START, Fbk_DTE_END, " +
                    "Fbk_WORK_COUNT, Fbk_COMPONENT_COUNT, Fbk_COMMENT, Fbk_ABS_ID, " +
                    "CASE Fbk_TYPE WHEN 0 THEN NULL WHEN 2 THEN Employe_V.Emp_ID ELSE Employe_V.Emp_ID END " + Environment.NewLine;

                sqlScript += "FROM Feedback_Operation_V INNER JOIN Employe_V ON Emp_ID = Fbk_EMPL_ID AND Emp_COM_ID = Eqp_COM_ID " +
                    "AND Eqp_ID = Fbk_EQP_ID AND EqP_EQG_ID = EqG_ID AND Fbk_ABS_ID IS NULL " + Environment.NewLine;
                // As in the SELECT part, this INSERT pairs the list join with a "T.ID IS NOT NULL"
                // test, so only listed employees are inserted.
                if (empIdList != null)
                    sqlScript += "LEFT JOIN @EMP_LIST T ON T.ID = Employe_V.Emp_ID " + Environment.NewLine;

                sqlScript += "WHERE Emp_COM_ID = " + CurrentCompany.ID + Environment.NewLine;
                if (empIdList != null)
                    sqlScript += "AND T.ID IS NOT NULL " + Environment.NewLine;

                // Here the period is tested on the feedback start date only, so a feedback
                // starting inside the period is inserted even if it ends after @DATE_END.
                if (startDate != DateTime.MinValue)
                    sqlScript += "AND Fbk_DTE_START >= @DATE_START " + Environment.NewLine;
                if (endDate != DateTime.MaxValue)
                    sqlScript += "AND Fbk_DTE_START <= @DATE_END " + Environment.NewLine;

                #endregion
                using DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlScript);

                // Parameters follow the same tests used to build the SQL, so each conditional
                // placeholder is bound exactly when it appears; the command is disposed when the
                // try block ends.
                ConnexionManager.PlmMain.AddStringParameter(cmd, "@EMP_LIST_GUID", this._guid);
                if (empIdList != null)
                {
                    ConnexionManager.PlmMain.AddIntListParameter(cmd, "@EMP_LIST", empIdList);
                }

                if (startDate != DateTime.MinValue)
                    ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@DATE_START", startDate);
                if (endDate != DateTime.MaxValue)
                    ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@DATE_END", endDate);

                // The SELECT and INSERT go to the server as one batch, and the affected row count
                // returned here is not used.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                this.OnLog(ex, "Error execute report: ");
                this.OnAborted(ex);
            }

        }


        #endregion
    }
}
