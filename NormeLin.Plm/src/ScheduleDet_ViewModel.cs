namespace NormeLin.Plm
{
  namespace WorkResource
  {
    using DevComponents.Schedule.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;

    namespace ScheduleDet
    {
      /// <summary>
      /// A view model implementation for <see cref="ScheduleDet_Row"/>. This one will provide abstraction
      /// over a <see cref="ScheduleDet_Table"/>. Use it to make the UI support a custom plan.
      /// </summary>
      public class ScheduleDet_ViewModel
        : INotifyPropertyChanged
      {
        private ScheduleDet_Table table;
        private List<ScheduleDetItem> items;
        /// <summary>
        /// Event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aTable">table to be bound with this view model</param>
        public ScheduleDet_ViewModel(ScheduleDet_Table aTable)
        {
          items = new List<ScheduleDetItem>();
          table = aTable;
          // The list is filled at once, so ScheduleDetItemList is never empty just because nothing
          // has read it yet.
          this.LoadItems();
        }
        /// <summary>
        /// Creates a summary about working/non-working periods for monday
        /// </summary>
        public string MondaySummary
        {
          get
          {
            return DaySummary(DayOfWeek.Monday);
          }
        }
        /// <summary>
        /// Creates a summary about working/non-working periods for tuesday
        /// </summary>
        public string TuesdaySummary
        {
          get
          {
            return DaySummary(DayOfWeek.Tuesday);
          }
        }
        /// <summary>
        /// Creates a summary about working/non-working periods for wednesday
        /// </summary>
        public string WednesdaySummary
        {
          get
          {
            return DaySummary(DayOfWeek.Wednesday);
          }
        }
        /// <summary>
        /// Creates a summary about working/non-working periods for thursday
        /// </summary>
        public string ThursdaySummary
        {
          get
          {
            return DaySummary(DayOfWeek.Thursday);
          }
        }
        /// <summary>
        /// Creates a summary about working/non-working periods for friday
        /// </summary>
        public string FridaySummary
        {
          get
          {
            return DaySummary(DayOfWeek.Friday);
          }
        }
        /// <summary>
        /// Creates a summary about working/non-working periods for saturday
        /// </summary>
        public string SaturdaySummary
        {
          get
          {
            return DaySummary(DayOfWeek.Saturday);
          }
        }
        /// <summary>
        /// Creates a summary about working/non-working periods for sunday
        /// </summary>
        public string SundaySummary
        {
          get
          {
            return DaySummary(DayOfWeek.Sunday);
          }
        }

        /// <summary>
        ///   The list of <see cref="ScheduleDetItem"/> which is used to hold the plan.
        /// </summary>
        public List<ScheduleDetItem> ScheduleDetItemList
        {
          get
          {
            // The list is rebuilt on every read, so it reflects edits made through the Declare
            // methods and drops whatever filter the last call left.
            this.LoadItems();
            return this.items;
          }
        }

        /// <summary>
        /// This method will declare a working periode in the cuttent <see cref="ScheduleDet_ViewModel"/>.
        /// In case any existing planning, it will be all overridden in the stipulated periode.
        /// </summary>
        /// <param name="scdId">schedule plan that will contain the reservation</param>
        /// <param name="dayOfWeek">the day of the week when the planning will be declared</param>
        /// <param name="startWorkTime">start time to work</param>
        /// <param name="endWorkTime">end time to work</param>
        public void DeclareWorkingPeriode(
          int scdId,
          DayOfWeek dayOfWeek,
          WorkTime startWorkTime,
          WorkTime endWorkTime)
        {
          this.DeclareWorkingPeriodeCore(scdId,dayOfWeek,startWorkTime,endWorkTime);
        }

        /// <summary>
        /// This method will declare a non-working periode for the cuttent <see cref="ScheduleDet_ViewModel"/>.
        /// In case any existing planning, it will be all overridden in the stipulated periode.
        /// </summary>
        /// <param name="scdId">schedule plan that will contain the reservation</param>
        /// <param name="dayOfWeek">the day of the week when the planning will be declared</param>
        /// <param name="startNonWorkTime">start time to do not work</param>
        /// <param name="endNonWorkTime">end time to do not work</param>
        public void DeclareNonWorkingPeriode(
          int scdId,
          DayOfWeek dayOfWeek,
          WorkTime startNonWorkTime,
          WorkTime endNonWorkTime)
        {
          this.DeclareNonWorkingPeriodeCore(scdId,dayOfWeek,startNonWorkTime,endNonWorkTime);
        }

        /// <summary>
        /// Creates a summary about working/non-working periods for a specific day of the week.
        /// </summary>
        /// <param name="dayOfWeek">day of week to be <i>summarized</i>.</param>
        public string DaySummary(DayOfWeek dayOfWeek)
        {
          int xday=(int)dayOfWeek;
          StringBuilder xsb = new StringBuilder();
          // The filter stays set after this call. Any later reader of the table must set its own
          // filter.
          this.table.Filter = string.Format("(SCDD_SCOPCOD=218000005) AND (SCDD_DAY={0})",xday);
          foreach(ScheduleDet_Row xrow in this.table)
          {
            // A default DateTime serves only to carry the hour and minute. Each period is written
            // on its own line as "start - end".
            xsb.AppendFormat("{0:HH:mm} - {1:HH:mm}" + System.Environment.NewLine,
              new DateTime().AddHours(xrow.StartTime.Hour).
                AddMinutes(xrow.StartTime.Minute),
              new DateTime().AddHours(xrow.EndTime.Hour).
                AddMinutes(xrow.EndTime.Minute));
          }
          return xsb.ToString();
        }
        /// <summary>
        /// Determines whethere the periode of the specified day is full or is there an interval no working.
        /// </summary>
        /// <param name="dayOfWeek">day to be verified.</param>
        /// <returns>True in case of full periode, false in opposite case.</returns>
        public bool IsNonStop(DayOfWeek dayOfWeek)
        {
          WorkTime xtime;
          // The filter stays set after this call. LoadItems clears it before reading all days
          // again.
          this.table.Filter = string.Format("(SCDD_SCOPCOD=218000005) AND (SCDD_DAY={0})",(int)dayOfWeek);

          // A day counts as non-stop only when it has exactly one row running from 00:00 to 23:59.
          // Several rows that together cover the day still return false.
          if(this.table.Count==1)
          {
            ScheduleDet_Row xrow = this.table[0];
            xtime = xrow.StartTime;
            if(xtime.Minute>0||xtime.Hour>0)
              return false;
            xtime = xrow.EndTime;
            // 23:59 is taken as the end of the day, so any end earlier than that means there is a
            // gap.
            if(xtime.Minute<59||xtime.Hour<23)
              return false;
            return true;
          }
          return false;
        }

        /// <summary>
        /// This method will declare a working periode in the cuttent <see cref="ScheduleDet_ViewModel"/>.
        /// In case any existing planning, it will be all overridden in the stipulated periode.
        /// </summary>
        /// <param name="scdId">schedule plan that will contain the reservation</param>
        /// <param name="dayOfWeek">the day of the week when the planning will be declared</param>
        /// <param name="startWorkTime">start time to work</param>
        /// <param name="endWorkTime">end time to work</param>
        private void DeclareWorkingPeriodeCore(
          int scdId,
          DayOfWeek dayOfWeek,
          WorkTime startWorkTime,
          WorkTime endWorkTime)
        {
          PropertyDescriptorCollection xprc=TypeDescriptor.GetProperties(typeof(ScheduleDet_Row));
          ListSortDescription[] xlsda =
          {
            new ListSortDescription(xprc["SCDD_DAY"], ListSortDirection.Ascending),
            new ListSortDescription(xprc["SCDD_STIME"],ListSortDirection.Ascending),
          };
          List<ScheduleDet_Row> xlist = new List<ScheduleDet_Row>();
          WorkTime xwtbaix = startWorkTime;
          WorkTime xwtalto = endWorkTime;
          this.table.Filter=string.Format("(SCDD_SCOPCOD=218000005) AND (SCDD_DAY={1})",
            scdId,
            (int)dayOfWeek);
          // Sorting by day and then start time means the row kept in the merge is the earliest
          // one.
          this.table.ApplySort(new ListSortDescriptionCollection(xlsda));
          foreach(ScheduleDet_Row xrow in this.table)
          {
            bool xwitem=false;
            // A row that contains the new start can only stretch the merged start earlier, never
            // later.
            if(xrow.StartTime<=startWorkTime && xrow.EndTime>=startWorkTime)
            {
              xwitem=true;
              if(xrow.StartTime<xwtbaix)
                xwtbaix=xrow.StartTime;
            }
            // A row that contains the new end can only stretch the merged end later. One row may
            // hit both this test and the one above.
            if(xrow.StartTime<=endWorkTime && xrow.EndTime>=endWorkTime)
            {
              xwitem=true;
              if(xwtalto<xrow.EndTime)
                xwtalto=xrow.EndTime;
            }
            // This catches rows lying wholly inside the new period. They add nothing to the bounds
            // but must still be absorbed.
            if(startWorkTime<=xrow.StartTime && endWorkTime>=xrow.EndTime)
              xwitem=true;
            if(xwitem)
              xlist.Add(xrow);
          }
          // The first collected row is reused with the widened bounds, and the rest are dropped. A
          // new row is added only when nothing overlapped.
          if(xlist.Count>0)
          {
            int index=0;
            foreach(ScheduleDet_Row xrow in xlist)
            {
              if(index==0)
              {
                xrow.StartTime=xwtbaix;
                xrow.EndTime=xwtalto;
              }
              else
                this.table.Remove(xrow);
              index++;
            }
          }
          else
            this.table.AddNew(
              scdId,
              (int)dayOfWeek,
              xwtbaix.Hour,
              xwtalto.Hour,
              xwtbaix.Minute,
              xwtalto.Minute,
              true);
          // Only the summary of the touched day is raised, plus the full list, so the bound UI
          // refreshes just what changed.
          switch (dayOfWeek)
          {
          case DayOfWeek.Monday:
            this.NotifyPropertyChanged("MondaySummary");
            break;
          case DayOfWeek.Tuesday:
            this.NotifyPropertyChanged("TuesdaySummary");
            break;
          case DayOfWeek.Wednesday:
            this.NotifyPropertyChanged("WednesdaySummary");
            break;
          case DayOfWeek.Thursday:
            this.NotifyPropertyChanged("ThursdaySummary");
            break;
          case DayOfWeek.Friday:
            this.NotifyPropertyChanged("FridaySummary");
            break;
          case DayOfWeek.Saturday:
            this.NotifyPropertyChanged("SaturdaySummary");
            break;
          case DayOfWeek.Sunday:
            this.NotifyPropertyChanged("SundaySummary");
            break;
          }
          this.NotifyPropertyChanged("ScheduleDetItemList");
        }

        /// <summary>
        /// This method will declare a non-working periode for the cuttent <see cref="ScheduleDet_ViewModel"/>.
        /// In case any existing planning, it will be all overridden in the stipulated periode.
        /// </summary>
        /// <param name="scdId">schedule plan that will contain the reservation</param>
        /// <param name="dayOfWeek">the day of the week when the planning will be declared</param>
        /// <param name="startNonWorkTime">start time to do not work</param>
        /// <param name="endNonWorkTime">end time to do not work</param>
        private void DeclareNonWorkingPeriodeCore(
          int scdId,
          DayOfWeek dayOfWeek,
          WorkTime startNonWorkTime,
          WorkTime endNonWorkTime)
        {
          PropertyDescriptorCollection xprc = TypeDescriptor.GetProperties(typeof(ScheduleDet_Row));
          ListSortDescription[] xlsda =
          {
            new ListSortDescription(xprc["SCDD_DAY"], ListSortDirection.Ascending),
            new ListSortDescription(xprc["SCDD_STIME"],ListSortDirection.Ascending),
          };
          List<ScheduleDet_Row> xlist = new List<ScheduleDet_Row>();
          List<ScheduleDet_Row> xlistadd = new List<ScheduleDet_Row>();
          this.table.Filter = string.Format("(SCDD_SCOPCOD=218000005) AND (SCDD_DAY={1})",
            scdId,
            (int)dayOfWeek);
          this.table.ApplySort(new ListSortDescriptionCollection(xlsda));

          foreach (ScheduleDet_Row xrow in this.table)
          {
            // Rows that only touch the non-working period at an edge, or lie outside it, are left
            // untouched.
            if (endNonWorkTime <= xrow.StartTime || startNonWorkTime >= xrow.EndTime)
              continue;
            // The non-working period starts at or before this row. The row is either swallowed
            // whole or has its start pushed to the end of the gap.
            if (startNonWorkTime <= xrow.StartTime)
            {
              if(endNonWorkTime>=xrow.EndTime)
                xlist.Add(xrow);
              else
                xrow.StartTime = endNonWorkTime;
            }
            else if (xrow.StartTime <= startNonWorkTime && xrow.EndTime >= startNonWorkTime)
            {
              if (xrow.EndTime <= endNonWorkTime)
              {
                if (xrow.StartTime<startNonWorkTime)
                  xrow.EndTime = startNonWorkTime;
                else
                  xlist.Add(xrow);
              }
              else
              {
                // This is a split. For example, a row of 08:00-17:00 with a non-working period of
                // 12:00-13:00 keeps 08:00-12:00 here, and a new row takes 13:00-17:00.
                xlistadd.Add(
                  this.table.AddNew(
                  scdId,
                  (int)dayOfWeek,
                  endNonWorkTime.Hour,
                  xrow.EndTime.Hour,
                  endNonWorkTime.Minute,
                  xrow.EndTime.Minute,
                  false));
                xrow.EndTime = startNonWorkTime;
              }
            }
          }
          // Removals wait until the loop has ended, so the rows being enumerated are not taken
          // away during the enumeration.
          if(xlist.Count>0)
          {
            foreach(ScheduleDet_Row xrow in xlist)
            {
              this.table.Remove(xrow);
            }
          }
          // Rows made by a split are committed only after the enumeration and the removals are
          // done.
          if (xlistadd.Count > 0)
          {
            foreach (ScheduleDet_Row xrow in xlistadd)
            {
              this.table.NewRow(xrow);
            }
          }
          switch (dayOfWeek)
          {
          case DayOfWeek.Monday:
            this.NotifyPropertyChanged("MondaySummary");
            break;
          case DayOfWeek.Tuesday:
            this.NotifyPropertyChanged("TuesdaySummary");
            break;
          case DayOfWeek.Wednesday:
            this.NotifyPropertyChanged("WednesdaySummary");
            break;
          case DayOfWeek.Thursday:
            this.NotifyPropertyChanged("ThursdaySummary");
            break;
          case DayOfWeek.Friday:
            this.NotifyPropertyChanged("FridaySummary");
            break;
          case DayOfWeek.Saturday:
            this.NotifyPropertyChanged("SaturdaySummary");
            break;
          case DayOfWeek.Sunday:
            this.NotifyPropertyChanged("SundaySummary");
            break;
          }
          this.NotifyPropertyChanged("ScheduleDetItemList");
        }
        private void LoadItems()
        {
          this.items.Clear();
          // The filter is cleared so that rows of every day are loaded, not only those of the day
          // last filtered.
          this.table.Filter="";
          foreach(ScheduleDet_Row xrow in this.table)
          {
            this.items.Add(
              new ScheduleDetItem(
                (DayOfWeek)xrow.SCDD_DAY.ToInt32(0),
                xrow.StartTime,
                xrow.EndTime));
          }
        }
        private void NotifyPropertyChanged(string propertyName)
        {
          // No one may be subscribed. In that case the notification is simply skipped.
          if (this.PropertyChanged != null)
          {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
          }
        }
      }
    }
  }
}
