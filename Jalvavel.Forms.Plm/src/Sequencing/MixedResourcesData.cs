/*
 * Turns the resources checked in a tree into calendar owners, fills the calendar with their
 * workload appointments, and applies each owner's work schedule. Resources are collected between
 * BeginLoad, one or more AddResourceNodesToResourceData calls and EndLoad, which passes the list
 * to the base Load. AddTasks reads the calendar owners, asks the parameter's provider for
 * workloads and processing monitors, and turns each workload into a locked appointment via
 * MakeAppointment while totalling planned time per owner. ApplyBackgroundStyle joins the owners to
 * the company's resource schedules and stores that mapping, which the later day-start and day-end
 * queries read, so it must run before them.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Sequencing.Workload;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.Schedule;
using NormeLin.Plm.WorkResource.ResourceCompanySchedule;
using NormeLin.Plm.WorkResource.ScheduleDet;
using Jalvavel.Forms.Plm.WorkResource;
using System;
using System.Collections.Generic;
using System.Linq;
using CalendarView = DevComponents.DotNetBar.Schedule.CalendarView;
using Math = System.Math;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public class MixedResourcesData : ResourcesData<MixedResource, MixedResourceDataParam>, IResourcesDataShowSchedules
    {
        #region Class BasicResourceDescription
        /// <summary>
        /// Per-owner snapshot keyed by resource id so MakeAppointment can look up name, colour and
        /// time tolerance for a workload's resource without going back to the calendar owner.
        /// </summary>
        internal class BasicResourceDescription
        {
            #region Membres
            private int _rscId;
            private string _rscName;
            private ResourceType _rscType;
            private eCalendarColor _rscColor;
            /// <summary>
            /// Tolerance in minutes, taken from RSC_TIME_GAP, against which MakeAppointment checks
            /// both the machining start gap and the residual duration.
            /// </summary>
            private double _rscTimeGap;
            #endregion

            #region Accesseurs
            internal int RscId 
            {
                get { return _rscId; }
                set 
                {
                    _rscId = value;
                }
            }

            internal string RscName
            {
                get { return _rscName ; }
                set
                {
                    _rscName = value;
                }
            }

            internal ResourceType RscType
            {
                get { return _rscType; }
                set
                {
                    _rscType = value;
                }
            }

            internal eCalendarColor RscColor
            {
                get { return _rscColor; }
                set
                {
                    _rscColor = value;
                }
            }

            internal double RscTimeGap
            {
                get { return _rscTimeGap; }
                set
                {
                    _rscTimeGap = value;
                }
            }
            #endregion
        }
        #endregion

        #region Membres
        /// <summary>
        /// Filled by AddResourceNodesToResourceData and handed to the base Load by EndLoad;
        /// BeginLoad empties it so a new selection does not keep earlier resources.
        /// </summary>
        List<MixedResource> _mixedResources = new List<MixedResource>();

        /// <summary>
        /// Both set by ApplyBackgroundStyle; the model is the one whose owners get their WorkDays
        /// replaced.
        /// </summary>
        private CalendarView _calView = null;
        private CalendarModel _calModel = null;

        /// <summary>
        /// One entry per distinct resource and schedule pair from the join in ApplyBackgroundStyle;
        /// ResourceScheduleViewModel takes the first pair for a resource, so it stays null until
        /// ApplyBackgroundStyle has run.
        /// </summary>
        private List<ScheduleResource> _scheduleResources = null;
        /// <summary>
        /// Schedule details loaded once per schedule id, shared by every resource that uses that
        /// schedule.
        /// </summary>
        Dictionary<int, ScheduleDet_ViewModel> _scheduleListByScdId = null;
        #endregion

        #region Constructeurs
        public MixedResourcesData() : base(ResourceType.Undefined)
        {
            Schedule_Factory.GetSchedules4CpyByRsc(1);
        }
        #endregion

        /// <summary>
        /// Does nothing unless both the parameter and its WorkloadTableProvider are set. Every
        /// owner's Tag must be a MixedResource, and owners must have distinct RSC_ID values, since
        /// ToDictionary throws on a duplicate key.
        /// </summary>
        public override void AddTasks(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, MixedResourceDataParam param)
        {
            if (param != null)
            {
                if (param.WorkloadTableProvider != null)
                {
                    List<int> resIDs = null;

                    var resDictionary = calendarModel.Owners.Select(o => new BasicResourceDescription()
                    {
                        RscId = (o.Tag as MixedResource).ResourceRow.RSC_ID.ToInt32(0),
                        RscName = o.Key,
                        RscType = (o.Tag as MixedResource).ResourceType,
                        RscColor = o.ColorScheme,
                        RscTimeGap = (o.Tag as MixedResource).ResourceRow.RSC_TIME_GAP.ToDouble()
                    }).ToDictionary(r => r.RscId);

                    // The provider receives the ids of exactly the owners currently on the
                    // calendar, so only their workloads come back.
                    resIDs = resDictionary.Keys.ToList();

                    var workloadAndMonitors = param.WorkloadTableProvider(resIDs, startDateTime, endDateTime, false);
                    var workloads = workloadAndMonitors.Worloads;
                    var processingMonitors = workloadAndMonitors.ProcessingMonitors;

                    if (workloads != null && workloads.Count() > 0)
                    {
                        foreach (Workload_Row w in workloads)
                        {

                            // The appointment's owner key is the resource name stored as the owner
                            // key, so the lookup below finds the owner the workload belongs to.
                            var appointment = MakeAppointment(w, resDictionary, processingMonitors, workloadAndMonitors.ProcessingMefChkProd);
                            calendarModel.Appointments.Add(appointment);

                            var mxR = calendarModel.Owners[appointment.OwnerKey].Tag as IResource;

                            if (mxR.ResourceRow != null)
                            {
                                // PlanTime is added to here, not reset, so it totals WKL_DUR over
                                // all of this owner's workloads in the loop; for example, two
                                // workloads of 1800 and 3600 give 5400.
                                mxR.ResourceRow.PlanTime += w.WKL_DUR.ToInt32();
                            }
                        }
                    }
                    // Owners with planned time show it on a second line; 5400 seconds is formatted
                    // as the span 1:30:00, while owners with none show just their name.
                    foreach (var o in calendarModel.Owners)
                    {
                        var mxR = o.Tag as IResource;
                        if (mxR.ResourceRow.PlanTime > 0)
                            o.DisplayName = mxR.Name + Environment.NewLine + ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(mxR.ResourceRow.PlanTime), true, true, false, null, false);
                        else
                            o.DisplayName = mxR.Name;
                    }
                }
            }
        }

        #region MakeAppointment
        /// <summary>
        /// Appointment times default to the workload's own start and end. Only a workload in
        /// Processing status with a matching processing monitor gets the monitor's machining start
        /// and PCM_SPD end instead, plus the extra gap lines in the tooltip. A workload whose
        /// RSC_ID is not among the owners throws KeyNotFoundException at the dictionary lookup.
        /// </summary>
        private Appointment MakeAppointment(Workload_Row wkl, Dictionary<int, BasicResourceDescription> resDictionary, IEnumerable<Processing_Monitor_Row> processingMonitors, Dictionary<int, int> processingMefChkProd)
        {
            Processing_Monitor_Row pcm = null;

            var wklId = wkl.WKL_ID.ToInt32();
            var rscId = wkl.RSC_ID.ToInt32();
            var pcsId = wkl.PCS_ID.ToInt32();
            // Stays -1 outside Processing status, where no monitor is searched for.
            var pcfOrd = -1;
            var wklStart = wkl.WKL_DATE_START.ToDateTime();
            var wklEnd = wkl.WKL_DATE_END.ToDateTime();
            var wklDur = wkl.WKL_DUR.ToDouble();
            var wklSta = (WorkloadStatus)wkl.WKL_STA.ToInt32();
            double? wklPlantDur = null;
            var wklNam = wkl.WKL_NAM.ToString().Trim();
            var rscNam = resDictionary[rscId].RscName;
            var wklImage = string.Empty;

            var resDesc = resDictionary[rscId];

            bool isOutOfOffice = false;
            bool hasProcessingMonitor = false;
            string markedAs = string.Empty;

            var startTime = wklStart;
            var endTime = wklEnd;
            TimeSpan delta;

            // Two durations are kept: the stated WKL_DUR and the span end minus start, both
            // rounded to whole seconds; for example, 08:00 to 10:00 gives 02:00:00 for the span.
            TimeSpan wklRealDurTs = TimeSpan.FromSeconds(Math.Round(wklDur));
            delta = wklEnd - wklStart;
            var wklDurTs = TimeSpan.FromSeconds(Math.Round(delta.TotalSeconds));

            TimeSpan? wklRealPlantDurTs = null;
            TimeSpan? wklResidualDurTs = null;
            TimeSpan? startGapTs = null;
            // Processing workloads are always marked out of office, whether or not a monitor is
            // found.
            if (wklSta == WorkloadStatus.Processing)
            {
                isOutOfOffice = true;
                markedAs = Appointment.TimerMarkerOutOfOffice;

                pcfOrd = wkl.PCF_ORD.ToInt32();
                if (pcfOrd >= 0)
                    pcm = processingMonitors.Where(pcmi => pcmi.PCS_ID.ToInt32() == pcsId && pcmi.PCF_ORD.ToInt32() == pcfOrd).FirstOrDefault();

                if (pcm != null)
                {
                    hasProcessingMonitor = true;

                    // Writes the workload id back into the shared monitor row, so the caller's
                    // monitor collection is changed by building appointments.
                    pcm["WKL_ID_PCM"] = wklId;

                    var pcmStart = pcm["WKL_STARTMACHING"].ToDateTime();
                    var pcmEnd = pcm["PCM_SPD"].ToDateTime();

                    wklPlantDur = pcm["PCM_DUR"].ToDouble();

                    wklRealPlantDurTs = TimeSpan.FromSeconds(Math.Round(wklPlantDur.Value));

                    // Positive when machining started after the planned start: planned 08:00 and
                    // machining at 08:20 give a gap of +00:20:00.
                    delta = pcmStart - wklStart;
                    startGapTs = TimeSpan.FromSeconds(Math.Round(delta.TotalSeconds));

                    // Monitor duration minus planned duration: PCM_DUR 7200 and WKL_DUR 5400 give
                    // a residual of +00:30:00.
                    wklResidualDurTs = TimeSpan.FromSeconds(Math.Round(wklPlantDur.Value - wklDur));

                    startTime = pcmStart;
                    endTime = pcmEnd;

                    // From here the reported real duration is the monitor's, not WKL_DUR.
                    wklRealDurTs = wklRealPlantDurTs.Value;
                }
            }
            else
            {
                // On-hold workloads get the parking image; other statuses get the tentative marker
                // image only when processingMefChkProd has a positive count for the process.
                if (wklSta == WorkloadStatus.OnHold)
                {
                    wklImage = "parking";
                }
                else
                {
                    if (processingMefChkProd.ContainsKey(pcsId) && processingMefChkProd[pcsId] > 0)
                    {
                        wklImage = Appointment.TimerMarkerTentative;
                    }
                }
            }


            // The owner key is the resource name, so the appointment lands in that resource's
            // column.
            var appointment = new Appointment(startTime, endTime, "Ps#" + wklNam + "#Pp#", rscNam);

            appointment.Id = wklId;
            // The category is the resource colour's enum name followed by "Category"; for example,
            // a colour named Blue gives "BlueCategory".
            var categoryColor = GetWorkloadStatusColorName(wkl, resDesc.RscColor);
            if (!string.IsNullOrWhiteSpace(categoryColor))
                appointment.CategoryColor = categoryColor;
            appointment.Locked = true;
            appointment.Tag = wkl;
            appointment.TimeMarkedAs = markedAs;
            appointment.ImageKey = wklImage;
            // Only appointments without a marker that start before now become tentative;
            // Processing workloads keep their out-of-office marker.
            if (string.IsNullOrWhiteSpace(appointment.TimeMarkedAs))
            {
                if (startTime < DateTime.Now)
                {
                    appointment.TimeMarkedAs = Appointment.TimerMarkerTentative;
                }
            }
            // Placeholder {7} is the real duration (WKL_DUR, or PCM_DUR when a monitor was found),
            // and {8} is the span end minus start.
            appointment.Tooltip = String.Format(
                "N° Pp: {0}" +
                "\n{1}" +
                "\n{2} : {5}" +
                "\n{3} : {6}" +
                "\n{4} {7} ({8})" +
                "\n" +
                "\nD = Durée = End - Start (-)" +
                "\nR = Durée en temps fabrication réelle = PCM_SPD - MEF_DLD (+)" +
                "\nL = Durée en production liée à la M-Ef (-)" +
                "\nG = Durée du wkl pour le matériel sélectionné = Réaliser - Ajouter (+)" +
                "\nF = Réaliser" +
                "\nA = Ajouter (+/-)",
                wklNam,
                Traduction.TradWord("Ressource de charge"),
                Traduction.TradWord("Début de l'opération"),
                Traduction.TradWord("Fin de l'opération"),
                Traduction.TradWord("D = Durée:"),
                startTime,
                endTime,
                wklRealDurTs,
                wklDurTs);

            if (isOutOfOffice)
            {
                if (hasProcessingMonitor)
                {
                    var resGap = "";
                    var resGapDoWithOutOfOffice = "";

                    var gapType = "";
                    var gapDoDescr = "";
                    var gapDo = "";
                    var gapDoDo = "";

                    // A gap of zero counts as under production, not extra.
                    gapType = (startGapTs.Value.TotalSeconds > 0) ?
                                    Traduction.TradWord("Production complère en extra:")
                                    : Traduction.TradWord("Sous production:");

                    // A residual of zero or less gets the remove label; only a positive residual
                    // gets the add label.
                    gapDoDescr = (wklResidualDurTs.Value.TotalSeconds > 0) ?
                                        Traduction.TradWord("Ajout sur le wkl d'origine:")
                                        : Traduction.TradWord("Ôter sur le wkl d'origine");

                    // RscTimeGap is compared in minutes; the start gap warns when its size, ahead
                    // or behind, is at or above the tolerance, while the residual below warns only
                    // when strictly above it.
                    if (Math.Abs(startGapTs.Value.TotalMinutes) >= resDesc.RscTimeGap)
                    {
                        resGap = "Attention:";
                        resGapDoWithOutOfOffice = "Dépasse l'avance/retard de production tolérée";
                    }

                    // With a tolerance of 15 minutes, a residual of +30 minutes warns, while a
                    // residual of -10 minutes falls to the else branch and gets the add label with
                    // the tolerance text.
                    if (wklResidualDurTs.Value.TotalMinutes > resDesc.RscTimeGap)
                    {
                        gapDo = "Attention:";
                        gapDoDo = "Dépasse l'avance/retard de production tolérée";
                    }
                    else
                    {
                        if (wklResidualDurTs.Value.TotalMinutes < 0)
                        {
                            gapDo = "Ajout sur le wkl d'origine:";
                            gapDoDo = "Dépasse l'avance/retard de production tolérée";
                        }
                    }

                    // Appended only for Processing workloads that have a monitor, because
                    // startGapTs and wklResidualDurTs have values only in that case.
                    appointment.Tooltip += String.Format("\n\nF = Réaliser = PCM_SPD - WKL_DATE_START → Durée réelle qui est affectée à la nouvelle opération" +
                    "\nA = Ajouter = End - Real → Reliquat affaecté à la nouvelle opération" +
                    "\n" +
                    "\n{0} {2} F = Réaliser: {3} {4}" +
                    "\n{1} {5} A = Ajouter à la nouvelle opération: {6} {7}"
                    , gapType, gapDoDescr, resGap, startGapTs,
                    resGapDoWithOutOfOffice, gapDo, wklResidualDurTs, gapDoDo);
                }
            }
            return appointment;
        }
        #endregion


        /// <summary>
        /// The name comes from the resource colour alone, so every workload of one resource shares
        /// a category colour.
        /// </summary>
        private string GetWorkloadStatusColorName(Workload_Row wkl, eCalendarColor resColor)
        {
            var resourceColorNmae = Enum.GetName(typeof(eCalendarColor), resColor);

            return resourceColorNmae + "Category";
        }

        public override MixedResource GetItem(Resource_Row resourceRow, Row row)
        {
            return new MixedResource(resourceRow, row);
        }

        #region IResourcesDataShowSchedules implementation
        /// <summary>
        /// Clears existing background slots, maps each owner to its company schedule by RSC_ID, and
        /// replaces that owner's WorkDays with the schedule's days. Owners without a company
        /// schedule entry keep whatever WorkDays they already had.
        /// </summary>
        public void ApplyBackgroundStyle(CalendarView calView)
        {
            // apply background style for schedules
            _calView = calView;
            _calModel = _calView.CalendarModel;

            Jalvavel.Forms.Plm.WorkResource.CalendarViewFactory.RemoveAllBGSlots(_calView);

            // Owner Tags must be MixedResource here as well, or reading ResourceRow throws.
            var rscNtyListAll = _calModel.Owners.Select(o => new { RscId = (o.Tag as MixedResource).ResourceRow.RSC_ID.ToInt32(0), OwnKey = o.Key }).ToList();
            var companyScheduleAll = ResourceCompanySchedule_Factory.GetByCpyId(CurrentCompany.ID);
            // A resource with several schedule rows yields several entries; Distinct removes only
            // exact duplicates, which for this struct means equal field values.
            _scheduleResources = rscNtyListAll.Join(companyScheduleAll, r => r.RscId, rsr => rsr.RSC_ID.ToInt32(0), (r, rsr) => new ScheduleResource()
                {
                    RscId = r.RscId,
                    OwnKey = r.OwnKey,
                    ScdId = rsr.SCD_ID.ToInt32(0)
                }
            ).Distinct().ToList();
            var schedulesDescriptionGrp = _scheduleResources.GroupBy(rks => rks.ScdId);
            var scheduleResourcesGrpdByScdId = schedulesDescriptionGrp.ToDictionary(g => g.Key);
            var listIdsSchedules = scheduleResourcesGrpdByScdId.Keys.ToList();
            _scheduleListByScdId = new Dictionary<int, ScheduleDet_ViewModel>();
            foreach (var scdId in listIdsSchedules)
            {
                var schedule = new ScheduleDet_ViewModel(ScheduleDet_Factory.GetBySCD_ID(scdId));
                _scheduleListByScdId.Add(scdId, schedule);
                // One WorkDay per weekday that has items, spanning from FirstStart to LastEnd of
                // that day's schedule items.
                var workDays = schedule.ScheduleDetItemList.GroupBy(s => s.DayOfWeek, (d, s) => new DevComponents.Schedule.Model.WorkDay(d, s.FirstStart(), s.LastEnd())).ToList();
                // WorkDays is cleared per schedule, so a resource linked to two schedules ends up
                // with the days of whichever schedule is processed last.
                foreach (var rks in scheduleResourcesGrpdByScdId[scdId])
                {
                    _calModel.Owners[rks.OwnKey].WorkDays.Clear(); // reset to avoid the accumulation
                    foreach (var wd in workDays)
                        _calModel.Owners[rks.OwnKey].WorkDays.Add(wd);
                }
            }
        }
        #endregion

        #region AvailabilityTimesProvider methods

        /// <summary>
        /// Must be called before the node walk, otherwise resources from a previous load would be
        /// passed to Load again.
        /// </summary>
        public void BeginLoad()
        {
            _mixedResources.Clear();
        }

        /// <summary>
        /// Walks the tree recursively: unchecked nodes and their whole subtree are skipped, checked
        /// or partly checked parents are descended into, and only leaves become resources. Every
        /// node must be a ResourceNode, or the cast gives null and CheckState throws.
        /// </summary>
        public void AddResourceNodesToResourceData(NodeCollection nodes, Ws_Table wsTable, Employee_Table empTable)
        {
            foreach (var n in nodes)
            {
                var node = n as ResourceNode;

                if (node.CheckState != System.Windows.Forms.CheckState.Unchecked)
                {
                    if (node.Nodes != null && node.Nodes.Count > 0)
                        AddResourceNodesToResourceData(node.Nodes, wsTable, empTable);
                    else
                    {
                        int rscId = 0;
                        int rscTyp = 0;

                        rscTyp = node.UnderlyingResource.RSC_TYP.ToInt32(0);
                        rscId = node.UnderlyingResource.RSC_ID.ToInt32(0);

                        // Resource types other than the three handled cases are ignored.
                        switch (rscTyp)
                        {
                            case (int)ResourceType.Undefined:
                                var rsc = GetItem(node.UnderlyingResource, node.UnderlyingResource);
                                // The colour index wraps modulo 13; for example, ColorIndex 15
                                // gives colour 2.
                                rsc.CalendarColor = (eCalendarColor)(node.ColorIndex % 13);
                                if (rsc != null)
                                    _mixedResources.Add(rsc);
                                break;
                            case (int)ResourceType.Workstation:
                                var refWs = wsTable.Where(w => w.RSC_ID.ToInt32(0) == rscId).FirstOrDefault();
                                // With no workstation row for this resource, the loop moves on to
                                // the next node and no resource is added.
                                if (refWs == null) continue;
                                var wsRes = GetItem(node.UnderlyingResource, refWs);
                                if (wsRes != null)
                                {
                                    wsRes.CalendarColor = (eCalendarColor)(node.ColorIndex % 13);
                                    _mixedResources.Add(wsRes);
                                }
                                break;
                            case (int)ResourceType.Employe:
                                // With no employee row for this resource, nothing is added.
                                var wsE = empTable.Where(e => e.RSC_ID.ToInt32(0) == rscId).FirstOrDefault();
                                if (wsE != null)
                                {

                                    var empRsc = GetItem(node.UnderlyingResource, wsE);
                                    empRsc.CalendarColor = (eCalendarColor)(node.ColorIndex % 13);

                                    if (empRsc != null)
                                        _mixedResources.Add(empRsc);
                                }
                                break;
                        }
                    }
                }
            }
        }

        public void EndLoad()
        {
            Load(_mixedResources);
        }
        #endregion

        #region variables privées
        /// <summary>
        /// A struct, so Distinct in ApplyBackgroundStyle compares RscId, OwnKey and ScdId by value.
        /// </summary>
        struct ScheduleResource
        {
            public int RscId { get; set; }
            public string OwnKey { get; set; }
            public int ScdId { get; set; }
        }
        #endregion

        #region ResourceScheduleDays
        /// <summary>
        /// The time part of day is ignored; the search starts at midnight of the following day.
        /// </summary>
        public DateTime ResourceNextDayStart(int rscId, DateTime day)
        {
            return ResourceDayStart(rscId, day.Date.AddDays(1));
        }

        /// <summary>
        /// Steps forward one day at a time until the schedule gives a non-empty start, then returns
        /// that date plus the start's hour and minute. For example, if Saturday and Sunday are
        /// empty and Monday starts at 07:30, a Saturday gives Monday 07:30. If the search reaches
        /// the last representable date, DateTime.MaxValue is returned.
        /// </summary>
        public DateTime ResourceDayStart(int rscId, DateTime day)
        {
            // iterate until it found a work day
            var d = day.Date;
            WorkTime wt = ResourceDayStartWT(rscId, d);
            while (wt.IsEmpty && d.Date < DateTime.MaxValue.Date)
            {
                d = d.AddDays(1);
                wt = ResourceDayStartWT(rscId, d);
            }
            if (d.Date >= DateTime.MaxValue.Date)
                return DateTime.MaxValue;
            return d.Date.AddHours(wt.Hour).AddMinutes(wt.Minute);
        }

        public WorkTime ResourceDayStartWT(int rscId, DateTime day)
        {
            var byRscIdSchedule = ResourceScheduleViewModel(rscId);
            if (byRscIdSchedule != null)
            {
                // caution ScheduleDetItemList is List<ScheduleDetItem> so day.DayOfWeek
                // will take always the first appears in schedule item, ordered by day;
                // never it will be a hole !!!
                return byRscIdSchedule.ScheduleDetItemList.Where(sd => sd.DayOfWeek == day.DayOfWeek).FirstStart();
            }
            // A default WorkTime is returned when the resource has no known schedule.
            return new WorkTime();
        }

        /// <summary>
        /// Mirror of ResourceDayStartWT, taking LastEnd of the weekday's items instead of
        /// FirstStart; also returns a default WorkTime when no schedule is known.
        /// </summary>
        public WorkTime ResourceDayEndWT(int rscId, DateTime day)
        {
            var byRscIdSchedule = ResourceScheduleViewModel(rscId);
            if (byRscIdSchedule != null)
            {
                // caution ScheduleDetItemList is List<ScheduleDetItem> so day.DayOfWeek
                // will take always the first appears in schedule item, ordered by day;
                // never it will be a hole !!!
                return byRscIdSchedule.ScheduleDetItemList.Where(sd => sd.DayOfWeek == day.DayOfWeek).LastEnd();
            }
            return new WorkTime();
        }
        #endregion

        #region ResourceScheduleViewModel
        /// <summary>
        /// Uses the first schedule id paired with the resource in _scheduleResources.
        /// FirstOrDefault gives 0 when there is no pair, and 0 or an id without loaded details
        /// returns null.
        /// </summary>
        public ScheduleDet_ViewModel ResourceScheduleViewModel(int rscId)
        {
            int scdId = _scheduleResources.Where(sr => sr.RscId == rscId).Select(sr => sr.ScdId).FirstOrDefault();
            if (scdId > 0 && _scheduleListByScdId.ContainsKey(scdId))
                return _scheduleListByScdId[scdId];
            return null;
        }
        #endregion
    }
}
