/*
 * Turns employee rows into plan resources and fills a schedule calendar with employee feedback
 * tasks for a date range. AddTasks reads feedback rows in reader order, adding one operation task
 * each time F_RNOP differs from the previous row and one condition task for every row. A null
 * param clears the calendar instead of reading anything. Load(Employee_Table) wraps each employee
 * row without a resource row and passes the list to the base class, which keeps only its first
 * load.
 */
using DevComponents.Schedule.Model;
using System.Collections.Generic;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Plan.CalendarEventColor;
using NormeLin.Plm.WorkResource.Resource;


namespace ElnoRa.Data.Alridex.Plan
{
    //RESSOURCE

    public class EmployeeResourcesDataParam : IResourceDataParam
    {
        /// <summary>
        /// Both filters are fixed at -1 and are reachable only through the IResourceDataParam
        /// interface, not through the class itself.
        /// </summary>
        int IResourceDataParam.ProjectFilterId
        {
            get { return -1; }
        }
        int IResourceDataParam.ContractFilterId
        {
            get { return -1; }
        }
    }

    public class EmployeeResourcesData : ResourcesData<EmployeeRessource, EmployeeResourcesDataParam>
    {
        //-------------------------------------------------------------------------------
        // CONSTRUCTOR
        //-------------------------------------------------------------------------------
        public EmployeeResourcesData() : base(ValvoNia.Base.Enums.ResourceType.Employe) { }

        //-------------------------------------------------------------------------------
        // GET ITEMS
        //-------------------------------------------------------------------------------
        public override EmployeeRessource GetItem(Resource_Row resourceRow, Row row)
        {
            // The cast throws InvalidCastException for any row that is not an Employee_Row, so
            // this class only suits LoadEmp and Load(Employee_Table).
            return new EmployeeRessource(resourceRow, (Employee_Row)row);
        }

        //-------------------------------------------------------------------------------
        // ADD APPOINMENT
        //-------------------------------------------------------------------------------
        public override void AddTasks(CalendarModel calendarModel, System.DateTime startDateTime, System.DateTime endDateTime, EmployeeResourcesDataParam param)
        {
            //Param is null -> clean table (Resource footprint not loaded)
            if (param != null)
            {
                //Get data reader
                using (var reader = FeedbackFbkCsl_Factory.GetReaderForEmployeePlan(startDateTime, endDateTime))
                {
                    // Starting at -1 makes the first row open an operation task unless its F_RNOP
                    // itself reads as -1.
                    var noop = -1;

                    while (reader.Read())
                    {
                        var rnoop = reader["F_RNOP"].ToInt32();

                        var WpName = reader["WPA_NAM"].ToString().Trim();
                        var WpdName = reader["WPD_NAM"].ToString().Trim();

                        System.DateTime? plannedDateFrom, plannedDateTo;

                        //Operation changed -> add operation task
                        if (noop != reader["F_RNOP"].ToInt32(-1))
                        {
                            noop = reader["F_RNOP"].ToInt32(-1);

                            // The operation task takes both its start and its end from FBK_DEB.
                            plannedDateFrom = reader["FBK_DEB"].ToDateTime(true);
                            plannedDateTo = reader["FBK_DEB"].ToDateTime(true);

                            var appointmentOperation = CalendarEventColorUtil.GetTaskFromRow(rnoop,
                                WpdName,
                                plannedDateFrom,
                                plannedDateTo,
                                WpName,
                                CalendarEventColorName.RuptureDeStock5,
                                ResourceType,
                                ""
                                );
                            if (appointmentOperation != null)
                            {
                                calendarModel.Appointments.Add(appointmentOperation);
                            }
                        }


                        // Each condition bound falls back to FBK_DEB when its own column is
                        // DBNull, so a row with neither FBK_DEB_C nor FBK_FIN_C starts and ends at
                        // FBK_DEB.
                        plannedDateFrom = reader["FBK_DEB_C"] != System.DBNull.Value ? reader["FBK_DEB_C"].ToDateTime(true) : reader["FBK_DEB"].ToDateTime(true);
                        plannedDateTo = reader["FBK_FIN_C"] != System.DBNull.Value ? reader["FBK_FIN_C"].ToDateTime(true) : reader["FBK_DEB"].ToDateTime(true);


                        #region Feedback color
                        // FBK_COL wins when present; otherwise FBKC_COL is used.
                        var colorFB = reader["FBK_COL"] != System.DBNull.Value
                            ? reader["FBK_COL"].ToString().Trim()
                            : reader["FBKC_COL"].ToString().Trim();

                        // Only the exact trimmed text "0" counts as OK; any other value, an empty
                        // string included, gives ConditionNOK6.
                        CalendarEventColorName CONDITION_COLOR =
                            (colorFB == "0"
                                ? CalendarEventColorName.ConditionOK4
                                : CalendarEventColorName.ConditionNOK6);

                        #endregion

                        // The legend goes to the condition task only; the operation task is given
                        // an empty legend.
                        var colorLegend = reader["FBK_COL_LEGEND"].ToString().Trim();

                        var appointmentCondition = CalendarEventColorUtil.GetTaskFromRow(rnoop,
                            WpdName,
                            plannedDateFrom,
                            plannedDateTo,
                            WpName,
                            CONDITION_COLOR,
                            ResourceType,
                            colorLegend
                            );
                        if (appointmentCondition != null)
                        {
                            calendarModel.Appointments.Add(appointmentCondition);
                        }
                    }
                }
            }
            //We just clean because resource footprint not loaded ATM
            else
            {
                // This empties the whole appointment collection, including appointments added by
                // other code.
                calendarModel.Appointments.Clear();
            }
        }
        public void Load(Employee_Table employeeTable)
        {
            var resourceDataList = new List<EmployeeRessource>();
            foreach (Employee_Row employeeeRow in employeeTable)
            {
                // No resource row is passed, so ResourceRow stays null on every resource built
                // here.
                var resource = GetItem(null, employeeeRow);
                if (resource != null) resourceDataList.Add(resource);
            }

            // If this instance was already loaded, the new list is discarded.
            base.Load(resourceDataList);
        }

    }

    public class EmployeeRessource : Resource<Employee_Row>
    {
        public override string Name { get { return Row.FULL_NAME.Trim(); } }

        //-------------------------------------------------------------------------------
        // CONSTRUCTOR
        //-------------------------------------------------------------------------------
        public EmployeeRessource(Resource_Row resourceRow, Employee_Row employeRow) : base(resourceRow, employeRow) { }
    }
}
