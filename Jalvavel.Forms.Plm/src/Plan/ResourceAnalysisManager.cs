/*
 * Gathers one resource's planning, budget and production figures for a given year so they can be
 * read one week at a time. The constructor does all loading. It builds a single-resource schedule
 * model from planning tables, then loads the year's weekly budget and the weekly work-done table,
 * recording success of each part in its own flag. Each GetXWeekData method checks its flag and
 * returns a pair of numbers for the week, falling back to (0, 0). Budget and production load
 * failures are shown in a message box instead of being thrown, while planning load errors
 * propagate out of the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkResource.Resource;

namespace Jalvavel.Forms.Plm.Plan
{
   public class ResourceAnalysisManager
   {
       /// <summary>
       /// Together with _rscTaskItems, this table only decides whether planning is built; the items
       /// themselves come from the tables passed to the constructor.
       /// </summary>
       private NormeLin.Plm.WorkResource.Resource.Resource_Table                _resource;
       private NormeLin.Plm.Plan.TaskItem.TaskItem_Table              _rscTaskItems;
       /// <summary>
       /// Rows giving a throughput target for a date range, used by GetPlanningWeekData to weight
       /// allocated hours.
       /// </summary>
       private NormeLin.SP_DataTable                                  _plannedThroughput;

       private ElnoRa.Data.Alridex.Plan.DataControl.ScheduleManager _scheduleManager;
       private ElnoRa.Data.Alridex.Plan.DataControl.ResourceSchedule _resourceSchedule;
       private DlhSoft.Windows.Data.ResourceManager                  _resourceManager;
       private DlhSoft.Windows.Data.TaskManager                      _taskManager;

       private ObservableCollection<DlhSoft.Windows.Data.ResourceItem> _resourceItems;
       private ObservableCollection<DlhSoft.Windows.Data.TaskItem>   _taskItems;

       private int                                                   _cpyId = -1; 
       private int                                                   _rscId = -1;
       private int                                                   _year = -1;
       private NormeLin.Plm.Plan.ResourceYearBudget.ResourceYearBudget_Table _yearBudget;
       private NormeLin.Plm.Plan.ResourceWeekBudget.ResourceWeekBudget_Table _weekBudget;
       
       /// <summary>
       /// Stays -1 unless a year budget row exists.
       /// </summary>
       private int                                                   _rybId = -1;
       private NormeLin.SP_DataTable                                  _workDone;
       /// <summary>
       /// Set only by the constructor; each flag guards the reads of the matching week method.
       /// </summary>
       private bool                                                  _isPlanningLoaded, _isBudgetLoaded, _isProdLoaded;
       
       public bool                                                   IsPlanningLoaded    { get { return _isPlanningLoaded; } }
       public bool                                                   IsBudgetLoaded      { get { return _isBudgetLoaded; } }
       public bool                                                   IsProdLoaded        { get { return _isProdLoaded; } }

       public ResourceAnalysisManager(int cpyId, int rscId, int year, NormeLin.Plm.WorkResource.Resource.Resource_Table resourceTable, NormeLin.Plm.Plan.TaskItem.TaskItem_Table taskItemTable)
       {
           _rscId = rscId;
           _cpyId = cpyId;
           _year = year;
           _resource = NormeLin.Plm.WorkResource.Resource.Resource_Factory.GetById(rscId);
           _plannedThroughput = NormeLin.Plm.WorkResource.Resource.Resource_Factory.GetPlannedThroughputByRscId(rscId);
           _rscTaskItems = NormeLin.Plm.Plan.TaskItem.TaskItem_Factory.GetByRscId(_cpyId, _rscId, false);

           // Planning is built only when both factory lookups return rows; otherwise
           // _resourceManager stays null and IsPlanningLoaded is false.
           if (_resource != null && _resource.Count > 0 && _rscTaskItems != null && _rscTaskItems.Count > 0)
           {
               _resourceItems = new ObservableCollection<DlhSoft.Windows.Data.ResourceItem>();
               _taskItems = new ObservableCollection<DlhSoft.Windows.Data.TaskItem>();

               _scheduleManager = new ElnoRa.Data.Alridex.Plan.DataControl.ScheduleManager(rscId: rscId);
               _resourceManager = new DlhSoft.Windows.Data.ResourceManager(_resourceItems);
               // The task manager shares _resourceItems through _resourceManager, so allocations
               // computed for tasks appear on the resource added below.
               _taskManager = new DlhSoft.Windows.Data.TaskManager(_taskItems, _resourceManager, _scheduleManager.MainSchedule.Schedule, false, true, true);

               // Assumes the caller passes a non-empty resource table; only its first row becomes
               // a resource.
               var row = resourceTable[0];
               _resourceSchedule = _scheduleManager[rscId];
               var resourceItem = new ElnoRa.Data.Alridex.Plan.DataControl.ResourceRowResourceItem(row);
               // The resource gets the per-resource schedule from the schedule manager before its
               // bindings are refreshed.
               resourceItem.Schedule = _resourceSchedule.Schedule;
               resourceItem.ResetBinding();

               // This is the only resource added, so index 0 in the week methods always refers to
               // it.
               _resourceItems.Add(resourceItem);

               foreach (NormeLin.Plm.Plan.TaskItem.TaskItem_Row taskRow in taskItemTable)
               {
                   var taskItem = new ElnoRa.Data.Alridex.Plan.DataControl.TaskItemRowTaskItem(taskRow); 
                   {
                       // All tasks are flat, at indentation 0.
                       taskItem.Indentation = 0;
                   }
                   taskItem.ResetBinding();

                    _taskItems.Add(taskItem);
               }

               _isPlanningLoaded = true;
           }

           try
           {
               _yearBudget = NormeLin.Plm.Plan.ResourceYearBudget.ResourceYearBudget_Factory.GetByCpyRscYear(_cpyId, _rscId, _year);
               // Only the first matching year budget row is used; its id selects the week budget
               // rows.
               if (_yearBudget.Count > 0)
               {
                   _rybId = _yearBudget[0].RYB_ID.ToInt32(0);
                   _weekBudget = NormeLin.Plm.Plan.ResourceWeekBudget.ResourceWeekBudget_Factory.GetByRybId(_rybId);
                   _isBudgetLoaded = true;
               }
               else
               {
                   _isBudgetLoaded = false;
               }
           }
           catch (Exception ex)
           {
               // The error is shown rather than rethrown, so construction continues and production
               // data still loads.
               ElnoRa.Data.MessageBox.Show(ex);
               _isBudgetLoaded = false;
           }
           try
           {
               _workDone = NormeLin.Plm.WorkResource.Resource.Resource_Factory.GetWorkDoneByWeek(rscId, year);
               _isProdLoaded = true;
           }
           catch (Exception ex)
           {
               ElnoRa.Data.MessageBox.Show(ex);
               _isProdLoaded = false;
           }
       }

       /// <summary>
       /// Returns the budget row's RWB_HCOUNT and RWB_PCOUNT for the week, or (0, 0) when the
       /// budget is not loaded, empty or has no row for that week.
       /// </summary>
       public Tuple<double, double> GetBudgetWeekData(int weekNum)
       {
           
               if (IsBudgetLoaded)
               {
                   
                   if (_weekBudget.Count > 0)
                   {
                       // The filter is cleared again before this call returns, so later reads
                       // of _weekBudget see the whole table.
                       _weekBudget.Filter = string.Format("WK_NUM = {0}", weekNum);
                       
                       // If no row matches the week, the filtered view is empty and zeros are
                       // returned below.
                       try
                       {
                           if (_weekBudget.Count > 0)
                               return Tuple.Create(_weekBudget[0].RWB_HCOUNT.ToDouble(0), _weekBudget[0].RWB_PCOUNT.ToDouble(0));
                       }
                       finally
                       {
                           _weekBudget.Filter = string.Empty;
                       }
                   }
               }
               return Tuple.Create(0.0, 0.0);
           
       }

       /// <summary>
       /// Item1 sums allocation units times duration in hours. Item2 sums throughput target times
       /// allocated hours, divided by 1000.
       /// </summary>
       public Tuple<double,double> GetPlanningWeekData(int weekNum)
       {
           

           DateTime first = default(DateTime), last = default(DateTime);
           if (IsPlanningLoaded)
           {
               // The week range is computed from the constructor's year, so weekNum is read within
               // that year.
               first = ValvoNia.Base.Tools.DateTimeFunctions.GetFirstDayOfWeek(_year, weekNum);
               last = ValvoNia.Base.Tools.DateTimeFunctions.GetLastDayOfWeek(_year, weekNum);
           
               var allocations = new List<DlhSoft.Windows.Data.Allocation>();
               allocations.AddRange(_resourceManager.GetResourceAt(0).GetAllocations(startTime: first, finishTime: last));
               var result = 0.0;
               var result2 = 0.0;

               // Example: one allocation of 1.0 units over 8 hours gives 28800 seconds, so Item1
               // is 8.0. With one throughput row of target 500 covering it, Item2 is 500 × 8 /
               // 1000 = 4.0.
               foreach (var alloc in allocations)
               {
                   if (!alloc.IsEmptyAllocation)
                   {
                       result = result + (alloc.Units * alloc.TimeInterval.Duration.TotalSeconds);

                       // Only throughput rows whose date range covers the whole allocation
                       // interval count. If several overlapping rows match, each adds its share;
                       // if none match, the allocation adds to Item1 only.
                       List<double> KPHlist = _plannedThroughput.AsEnumerable().Where(thr => thr["WEE_DATE_START"].ToDateTime(true) <= alloc.TimeInterval.Start && thr["WEE_DATE_END"].ToDateTime(true) >= alloc.TimeInterval.Finish).Select(thr => thr["WEE_KPHTARGET"].ToDouble(0)).ToList();

                        foreach (var KPH in KPHlist)
                        {
                            result2 = result2 + (KPH * alloc.TimeInterval.Duration.TotalHours);
                        }
                    }
                }

                // Dividing by 3600 turns the unit-seconds total into unit-hours.
                return Tuple.Create(result / 3600, result2 / 1000);
           }

           return Tuple.Create(0.0, 0.0);

       }
       /// <summary>
       /// Returns the DUR_HOUR and PDS_TON of the work-done row for the week, or (0, 0) when
       /// production is not loaded or no row matches.
       /// </summary>
       public Tuple<double, double> GetProductionWeekData(int weekNum)
       {
           if (IsProdLoaded)
           {
               int weekNumX = weekNum;
               List<Tuple<double, double>> Rows = _workDone.AsEnumerable().Where(line => line["YEA_WK"].ToInt32(0) == weekNumX).Select(line => Tuple.Create(line["DUR_HOUR"].ToDouble(0), line["PDS_TON"].ToDouble(0))).ToList();

               if (Rows.Count > 0)
               {
                   // If several rows share the week number, only the first is returned.
                   return Tuple.Create(Rows[0].Item1, Rows[0].Item2);
               }
           }

           return Tuple.Create(0.0, 0.0);
    }

       /// <summary>
       /// Lists each non-empty allocation of the resource over a fixed date range as one text line.
       /// It needs IsPlanningLoaded, since otherwise _resourceManager is null.
       /// </summary>
       public string Test()
       {
           #region Planning
           var text = "";
           var allocations = new List<DlhSoft.Windows.Data.Allocation>();
          allocations.AddRange(_resourceManager.GetResourceAt(0).GetAllocations(startTime: new DateTime(2013,5,1), finishTime: new DateTime(2013, 6, 1)));


           foreach (var alloc in allocations)
           {
               // Empty allocations are skipped, as in GetPlanningWeekData.
               if (!alloc.IsEmptyAllocation)
               {
                   text = text
                       + string.Format("Start: {0}, Finish: {1}, Units: {2}, Excess Units: {3}"
                                       , alloc.TimeInterval.Start.ToString("dd/MM/yyyy")
                                       , alloc.TimeInterval.Finish.ToString("dd/MM/yyyy")
                                       , alloc.Units, alloc.ExcessUnits) + Environment.NewLine;
               }
           }

           return text;
           #endregion
       }
   }
}
