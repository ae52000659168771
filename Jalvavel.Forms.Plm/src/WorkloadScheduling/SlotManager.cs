/*
 * Builds fixed-length time slots for each weekday of one week, on demand. The constructor sets
 * every weekday's running cursor to midnight of that day's date, counting from the configured
 * first analysis day. GetSlot asks GenerateSlots to extend a day's list when the requested index
 * is past its end. GenerateSlots chains new slots end to end from that cursor, so a day's slots
 * are contiguous and never overlap.
 */
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public class SlotManager
    {
        /// <summary>
        /// Length of each slot in minutes, since GenerateSlots passes it to TimeSpan.FromMinutes.
        /// </summary>
        private int timeSlotDuration;
        /// <summary>
        /// Slots already built for each day, in time order; the list index is the slot index that
        /// GetSlot takes.
        /// </summary>
        private Dictionary<DayOfWeek, List<Slot>> dicSlotByDayOfWeek = new Dictionary<DayOfWeek, List<Slot>>();
        /// <summary>
        /// End time of the most recently generated slot for each day, which is where the next slot
        /// starts. The constructor replaces every MinValue here with a real date.
        /// </summary>
        private Dictionary<DayOfWeek, DateTime> dicLastSlotByDayOfWeek = new Dictionary<DayOfWeek, DateTime>
        {
            { DayOfWeek.Sunday, DateTime.MinValue },
            { DayOfWeek.Monday, DateTime.MinValue },
            { DayOfWeek.Tuesday, DateTime.MinValue },
            { DayOfWeek.Wednesday, DateTime.MinValue },
            { DayOfWeek.Thursday, DateTime.MinValue },
            { DayOfWeek.Friday, DateTime.MinValue },
            { DayOfWeek.Saturday, DateTime.MinValue },
        };
        private Dictionary<DayOfWeek, DateTime> dicLastSlotDateByDayOfWeek = new Dictionary<DayOfWeek, DateTime>
        {
            { DayOfWeek.Sunday, DateTime.MinValue },
            { DayOfWeek.Monday, DateTime.MinValue },
            { DayOfWeek.Tuesday, DateTime.MinValue },
            { DayOfWeek.Wednesday, DateTime.MinValue },
            { DayOfWeek.Thursday, DateTime.MinValue },
            { DayOfWeek.Friday, DateTime.MinValue },
            { DayOfWeek.Saturday, DateTime.MinValue },
        };
        public SlotManager(int timeSlotDuration, WeekNumber currentWeek)
        {
            this.timeSlotDuration = timeSlotDuration;
            // Rebuilds the date at 00:00:00 so any time of day on FirstDate is dropped.
            DateTime firstDateOfWeek = new DateTime(currentWeek.FirstDate.Year, currentWeek.FirstDate.Month, currentWeek.FirstDate.Day, 0, 0, 0);
            GenerateLastDateInSlotPerDay(firstDateOfWeek);
        }

        private void GenerateLastDateInSlotPerDay(DateTime firstDateOfWeek)
        {
            for (int i = 0; i < 7; i++)
            {
                // Offsets from the configured first day and wraps modulo 7, so the seven passes
                // cover each weekday once. For example, with Monday (1) as first day, i = 6 gives
                // (1 + 6) % 7 = 0, so Sunday gets the first date plus six days.
                var dayOfWeek = (DayOfWeek)(((int)Param.AnalysisFirstDayOfWeek + i) % 7);
                dicLastSlotDateByDayOfWeek[dayOfWeek] = firstDateOfWeek.Date.AddDays(i);
                dicLastSlotByDayOfWeek[dayOfWeek] = firstDateOfWeek.Date.AddDays(i);
            }
        }

        public Slot GetSlot(DayOfWeek dayOfWeek, int index)
        {
            // Rejects negative indexes before any list is created for the day.
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index", "index < 0");
            }

            if (!dicSlotByDayOfWeek.ContainsKey(dayOfWeek))
            {
                dicSlotByDayOfWeek.Add(dayOfWeek, new List<Slot>());
            }

            // Builds only the missing slots up to and including index. For example, with 3 slots
            // built and index 5, it generates 5 - 3 + 1 = 3 slots, filling indexes 3, 4 and 5.
            if (index >= dicSlotByDayOfWeek[dayOfWeek].Count)
            {
                GenerateSlots(dayOfWeek, index - dicSlotByDayOfWeek[dayOfWeek].Count + 1);
            }

            return dicSlotByDayOfWeek[dayOfWeek][index];
        }

        private void GenerateSlots(DayOfWeek dayOfWeek, int value)
        {
            for (int i = 0; i < value; i++)
            {
                // Each slot starts where the previous one ended. With a 30-minute duration, slot 0
                // runs 00:00–00:30 and slot 1 runs 00:30–01:00; nothing stops later slots from
                // running past midnight.
                DateTime lastSlot = dicLastSlotByDayOfWeek[dayOfWeek];
                DateTime lastSlotDate = lastSlot + TimeSpan.FromMinutes(timeSlotDuration);
                dicSlotByDayOfWeek[dayOfWeek].Add(new Slot(lastSlot, lastSlotDate));
                dicLastSlotByDayOfWeek[dayOfWeek] = lastSlotDate;
            }
        }
    }
}
