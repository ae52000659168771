/*
 * Wraps an optional WeekNumber and reads year, week, universal number and date range through it;
 * without one, numbers give 0 and dates DateTime.MinValue.
 */
using ValvoNia.Base.Tools;
using System;
using System.Diagnostics;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("{this.DebuggerDisplay}")]
    public class WeekInfo : IWeekInfo, ILogicObject
    {

        private WeekNumber weekNumber;

        /// <summary>
        /// Kept out of JSON; shows the week's text, or NewDate when none is set.
        /// </summary>
        [JsonIgnore]
        public string DebuggerDisplay => weekNumber?.ToString() ?? "NewDate";

        /// <summary>
        /// Leaves weekNumber null, so every property falls back to its default.
        /// </summary>
        public WeekInfo()
        {

        }
        public WeekInfo(WeekNumber weekNumber)
        {
            this.weekNumber = weekNumber;
        }

        public int Year => weekNumber?.Year ?? 0;
        public int Number => weekNumber?.Number ?? 0;
        public int UniversalNumber => weekNumber?.UniversalNumber ?? 0;
        public DateTime FirstDate => weekNumber?.FirstDate ?? DateTime.MinValue;
        public DateTime LastDate => weekNumber?.LastDate ?? DateTime.MinValue;
    }
}
