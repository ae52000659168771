/*
 * Turns planning data for workstations into calendar appointments and holds the filter parameters
 * the queries need. Each ResourcesData subclass here maps workstation rows to WorkstationRessource
 * items through GetItem and Load. Its AddTasks opens a database reader for a date range, turns the
 * rows into appointments and adds them to a CalendarModel; a null parameter clears the model
 * instead. The parameter classes give project or contract filter ids through IResourceDataParam
 * and return -1 when they have none. ItemEventArgs carries an id, a resource type and an optional
 * appointment to event handlers.
 */
namespace ElnoRa.Data.Alridex.Plan
{
    using DevComponents.Schedule.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using NormeLin.Plm.Feedback.FeedbackFbkCsl;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using ElnoRa.Data.Alridex.Plan.ResourceData;
    using NormeLin;
    using NormeLin.Base.Enums;
    using NormeLin.Plm.Enums;
    using NormeLin.Plm.Plan;
    using NormeLin.Plm.Plan.CalendarEventColor;
    using NormeLin.Plm.WorkResource.Resource;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using NormeLin.Plm.Ws;

    /// <summary>
    /// Read-only event payload: the constructor sets all three values once, and Appointment stays
    /// null when the caller leaves it out.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        private int id = -1;
        private ResourceType resourceType;
        private Appointment appointment;

        public int Id
        {
            get
            {
                return this.id;
            }
        }

        public ResourceType ResourceType
        {
            get
            {
                return this.resourceType;
            }
        }

        public Appointment Appointment
        {
            get
            {
                return this.appointment;
            }
        }

        public ItemEventArgs(int id, ResourceType resourceType, Appointment appointment = null)
        {
            this.id = id;
            this.appointment = appointment;
            this.resourceType = resourceType;
        }
    }

    /// <summary>
    /// Parameter for the fabjob entity plan: it carries only MefId, and both of its interface
    /// filter ids always return -1.
    /// </summary>
    public class WorkstationFabjobEntityResourcesDataParam : IResourceDataParam
    {
        public int MefId
        {
            get
            {
                return mefId;
            }

            set
            {
                mefId = value;
            }
        }

        private int mefId = -1;

        public WorkstationFabjobEntityResourcesDataParam(int mefId)
        {
            this.mefId = mefId;
        }

        /// <summary>
        /// Explicit interface member, so it is reachable only through IResourceDataParam; it always
        /// returns -1 because this parameter has no project id.
        /// </summary>
        int IResourceDataParam.ProjectFilterId
        {
            get
            {
                return -1;
            }
        }

        int IResourceDataParam.ContractFilterId
        {
            get
            {
                return -1;
            }
        }
    }

    public class WorkstationFabjobEntityResourcesData : ResourcesData<WorkstationRessource, WorkstationFabjobEntityResourcesDataParam>
    {
        public WorkstationFabjobEntityResourcesData() : base(ResourceType.Workstation) { }

        /// <summary>
        /// Casts the generic row to Ws_Row, so a row of any other type throws InvalidCastException;
        /// Load passes null for resourceRow.
        /// </summary>
        public override WorkstationRessource GetItem(NormeLin.Plm.WorkResource.Resource.Resource_Row resourceRow, Row row)
        {
            return new WorkstationRessource(resourceRow, (NormeLin.Plm.Ws.Ws_Row)row);
        }

        /// <summary>
        /// For each reader row, adds a pair of linked appointments for one workstation: the
        /// workstation span and the operation span.
        /// </summary>
        public override void AddTasks(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, WorkstationFabjobEntityResourcesDataParam param)
        {
            if (param != null)
            {
                // The reader covers the requested range and is limited to param.MefId; the finally
                // block below closes it.
                DbDataReader reader = FeedbackFbkCsl_Factory.GetReaderForFabjobEntityWSPlan(startDateTime, endDateTime, param.MefId);
                try
                {
                    while (reader.Read())
                    {
                        // nameof gives the member name as a string, so these column keys are the
                        // row classes' field names.
                        int wsId = reader[nameof(NormeLin.Plm.Ws.Ws_Row.ws_id)].ToInt32();
                        string jobName = reader[nameof(NormeLin.Plm.Fabjob.Fmef_Row.job_nm)].ToString().Trim();
                        string subJob = reader[nameof(NormeLin.Plm.Fabjob.Fbj_Row.subjob_cd)].ToString().Trim();
                        Appointment wsTask = null, operationTask = null;
                        DateTime wsStartDateTime = reader["feedback_wsr_dtetime_st"].ToDateTime(fallbackMin: true);
                        DateTime wsEndDateTime = reader["feedback_wsr_dtetime_en"].ToDateTime(fallbackMin: true);
                        DateTime operationStartDateTime = reader["feedback_opr_dtetime_st"].ToDateTime(fallbackMin: true);
                        DateTime operationEndDateTime = reader["feedback_opr_dtetime_en"].ToDateTime(fallbackMin: true);
                        // Both tasks use the same ws id, job name and sub job; the operation task
                        // is told apart by the "^^" suffix on its name and the BasicStep colour.
                        wsTask = CalendarEventColorUtil.GetTaskFromRow(wsId, jobName, wsStartDateTime, wsEndDateTime, subJob, CalendarEventColorName.Workstation, ResourceType, "", "");
                        operationTask = CalendarEventColorUtil.GetTaskFromRow(wsId, jobName + "^^",
                            operationStartDateTime, operationEndDateTime,
                            subJob, CalendarEventColorName.BasicStep, ResourceType, "", "");
                        // Tag links each appointment to its partner so either can reach the other;
                        // a partner can be null when GetTaskFromRow returned null for it.
                        if (wsTask != null)
                        {
                            wsTask.Tag = operationTask;
                            calendarModel.Appointments.Add(wsTask);
                        }

                        if (operationTask != null)
                        {
                            operationTask.Tag = wsTask;
                            calendarModel.Appointments.Add(operationTask);
                        }
                    }
                }
                finally
                {
                    // Runs even when reading throws, so the reader is always closed and disposed.
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                    }
                }
            }
            else
            {
                // A null parameter removes every appointment in the model, not only those from
                // this resource type.
                calendarModel.Appointments.Clear();
            }
        }

        /// <summary>
        /// Builds one resource per row of wsTable with no resource row, skips null results and
        /// hands the list to the base Load.
        /// </summary>
        public void Load(NormeLin.Plm.Ws.Ws_Table wsTable)
        {
            List<WorkstationRessource> workstationRessourceList = new List<WorkstationRessource>();
            foreach (NormeLin.Plm.Ws.Ws_Row wsRow in wsTable)
            {
                WorkstationRessource workstationRessource = GetItem(null, wsRow);
                if (workstationRessource != null)
                {
                    workstationRessourceList.Add(workstationRessource);
                }
            }
            base.Load(workstationRessourceList);
        }
    }

    /// <summary>
    /// Parameter for the project workstation plan: Level chooses whether ItemIds holds project or
    /// contract ids.
    /// </summary>
    public class WorkstationProjectResourcesDataParam : IResourceDataParam
    {
        private ProjectAnalysisFilter level;

        public ProjectAnalysisFilter Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
            }
        }

        private int[] itemIds;

        public int[] ItemIds
        {
            get
            {
                return itemIds;
            }

            set
            {
                itemIds = value;
            }
        }

        public WorkstationProjectResourcesDataParam(ProjectAnalysisFilter level, int[] itemIds)
        {
            this.level = level;
            this.itemIds = itemIds;
        }

        /// <summary>
        /// Returns the first id only when Level is Project. For example, Level Project with ItemIds
        /// {12, 15} gives 12, and ContractFilterId then gives -1. A null or empty array gives -1.
        /// </summary>
        int IResourceDataParam.ProjectFilterId
        {
            get
            {
                if (level == ProjectAnalysisFilter.Project)
                {
                    if (itemIds != null && itemIds.Length > 0)
                    {
                        return itemIds[0];
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// Mirror of ProjectFilterId for the Contract level: the first id when Level is Contract
        /// and the array is not empty, otherwise -1.
        /// </summary>
        int IResourceDataParam.ContractFilterId
        {
            get
            {
                if (level == ProjectAnalysisFilter.Contract)
                {
                    if (itemIds != null && itemIds.Length > 0)
                    {
                        return itemIds[0];
                    }
                }
                return -1;
            }
        }
    }

    public class WorkstationProjectResourcesData : ResourcesData<WorkstationRessource, WorkstationProjectResourcesDataParam>
    {
        public WorkstationProjectResourcesData() : base(ResourceType.Workstation) { }

        public override WorkstationRessource GetItem(NormeLin.Plm.WorkResource.Resource.Resource_Row resourceRow, Row row)
        {
            return new WorkstationRessource(resourceRow, (NormeLin.Plm.Ws.Ws_Row)row);
        }

        /// <summary>
        /// Merges runs of reader rows into one appointment per employee stretch, then turns each
        /// merged entry into a calendar appointment.
        /// </summary>
        public override void AddTasks(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, WorkstationProjectResourcesDataParam param)
        {
            if (param != null)
            {
                DbDataReader reader = FeedbackFbkCsl_Factory.GetReaderForProjectWSPlan(startDateTime, endDateTime, param.Level, param.ItemIds);
                try
                {
                    // Entries are gathered first and turned into appointments only after all rows
                    // have been read, because later rows can still change ItemCount and EndTime.
                    List<ProjectAppointment> appointmentList = new List<ProjectAppointment>();
                    ProjectAppointment projectAppointment = null;
                    // Starts at -1, so the first row opens a new entry whenever its emp_id is not
                    // -1.
                    int currentEmpId = -1;
                    // Pre-decremented on each new entry, so ids run -1, -2, -3 and so on.
                    int i = 0;
                    while (reader.Read())
                    {
                        int itemId = reader["item_id"].ToInt32();
                        int wsId = reader["ws_id"].ToInt32();
                        int empId = reader["emp_id"].ToInt32();
                        int projectId = reader["project_id"].ToInt32();
                        string projectName = reader["project_nm"].ToTrim();
                        string wsName = reader[nameof(NormeLin.Plm.Ws.Ws_Row.ws_nm)].ToTrim();
                        string empName = reader["emp_fullnm"].ToTrim();
                        DateTime startTime = reader["wsr_dtetime_st"].ToDateTime(fallbackMin: true);
                        DateTime endTime = reader["wsr_dtetime_en"].ToDateTime(fallbackMin: true);
                        int feedbackWsrAllocatedQty = reader["feedback_wsr_allocated_qty"].ToInt32();
                        // A new entry starts when the employee changes or the allocated quantity
                        // is above Param.AnalysisProjectDowntime; otherwise the row joins the
                        // current entry. Merging depends on reader order. For example, if the
                        // threshold is above 0, rows for emp 5 (qty 0, ending 10:00), emp 5 (qty
                        // 0, ending 11:00) and emp 7 give two entries, the first with ItemCount 2
                        // and ending at 11:00.
                        if (empId != currentEmpId || feedbackWsrAllocatedQty > ValvoNia.Base.Param.AnalysisProjectDowntime)
                        {
                            // Workstation, project and item fields come only from the row that
                            // opens the entry; rows merged into it later do not change them.
                            projectAppointment = new ProjectAppointment(startTime, endTime)
                            {
                                Id = --i,
                                ResType = ResourceType.Station,
                                EmpId = empId,
                                WsId = wsId,
                                WsName = wsName,
                                ProjectId = projectId,
                                ProjectName = projectName,
                                EmpName = empName,
                                ItemId = itemId,
                                ItemCount = 1,
                                Level = param.Level
                            };
                            currentEmpId = empId;
                            appointmentList.Add(projectAppointment);
                        }
                        else
                        {
                            // A merged row raises the count and can only move EndTime later; the
                            // start time stays the one from the opening row.
                            projectAppointment.ItemCount++;
                            if (endTime > projectAppointment.EndTime)
                            {
                                projectAppointment.EndTime = endTime;
                            }
                        }
                    }

                    // Entries that GetTaskFromRow turns into null are skipped.
                    if (appointmentList.Count > 0)
                    {
                        foreach (ProjectAppointment pa in appointmentList)
                        {
                            Appointment appointment = CalendarEventColorUtil.GetTaskFromRow(pa);
                            if (appointment != null)
                            {
                                calendarModel.Appointments.Add(appointment);
                            }
                        }
                    }
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                    }
                }
            }
            else
            {
                // A null parameter removes every appointment in the model, the same as in the
                // fabjob version.
                calendarModel.Appointments.Clear();
            }
        }

        /// <summary>
        /// Builds one resource per row of wsTable with no resource row, skips null results and
        /// loads the list into the base.
        /// </summary>
        public void Load(NormeLin.Plm.Ws.Ws_Table wsTable)
        {
            List<WorkstationRessource> workstationRessourceList = new List<WorkstationRessource>();
            foreach (NormeLin.Plm.Ws.Ws_Row wsRow in wsTable)
            {
                WorkstationRessource workstationRessource = GetItem(null, wsRow);
                if (workstationRessource != null)
                {
                    workstationRessourceList.Add(workstationRessource);
                }
            }
            base.Load(workstationRessourceList);
        }
    }

    /// <summary>
    /// Parameter that chooses which kinds of workstation events to load and how they are grouped;
    /// it has no project or contract filter.
    /// </summary>
    public class WorkstationResourcesDataParam : IResourceDataParam
    {
        private bool loadWaitingTime;

        public bool LoadWaitingTime
        {
            get
            {
                return loadWaitingTime;
            }

            set
            {
                loadWaitingTime = value;
            }
        }

        private bool loadActivity;

        public bool LoadActivity
        {
            get
            {
                return loadActivity;
            }

            set
            {
                loadActivity = value;
            }
        }

        private bool loadInactivity;

        public bool LoadInactivity
        {
            get
            {
                return loadInactivity;
            }

            set
            {
                loadInactivity = value;
            }
        }

        private AnalysisEventGroupMode eventGroupMode;
        public AnalysisEventGroupMode EventGroupMode
        {
            get
            {
                return eventGroupMode;
            }

            set
            {
                eventGroupMode = value;
            }
        }

        public WorkstationResourcesDataParam(bool loadWaitingTime, bool loadActivity, bool loadInactivity, AnalysisEventGroupMode eventGroupMode)
        {
            this.loadWaitingTime = loadWaitingTime;
            this.loadActivity = loadActivity;
            this.loadInactivity = loadInactivity;
            this.eventGroupMode = eventGroupMode;
        }

        /// <summary>
        /// Uses only loadWaitingTime. This agrees with Equals, because two equal instances always
        /// share that flag.
        /// </summary>
        public override int GetHashCode()
        {
            return loadWaitingTime.GetHashCode();
        }

        /// <summary>
        /// Compares the three load flags only; EventGroupMode is not compared, so two parameters
        /// that differ only in grouping are equal. The is check also accepts subclasses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is WorkstationResourcesDataParam)
            {
                if (((WorkstationResourcesDataParam)obj).LoadActivity == LoadActivity && ((WorkstationResourcesDataParam)obj).LoadWaitingTime == LoadWaitingTime)
                {
                    return ((WorkstationResourcesDataParam)obj).loadInactivity == loadInactivity;
                }
            }
            return false;
        }

        /// <summary>
        /// Always -1, as this parameter carries no project id.
        /// </summary>
        int IResourceDataParam.ProjectFilterId
        {
            get
            {
                return -1;
            }
        }

        int IResourceDataParam.ContractFilterId
        {
            get
            {
                return -1;
            }
        }
    }
}
