using Microsoft.Win32;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Hmi;
using ZalneBex.Plm;
using Jalvavel.Processes.Plm;
using System;
using System.Windows.Forms;
using Math = ValvoNia.Base.Tools.Math;
using ValueType = ElnoRa.ValueType;

namespace Jalvavel.Forms.Plm.ProjectScheduling {
    /// <summary>
    /// Converts between stored seconds and what the user sees, switching on
    /// Param.PlanTimeEntryFormatMode: whole decimal hours in Decimal mode, a time span or hours and
    /// minutes otherwise.
    /// </summary>
    public static class Helper {
        internal static string GetDurationFromOptionStringEmpty(object obj) {
            // Double à Heure
            if (obj == null) { return ""; }

            // Ex: 11h30 => 11.5h => 41400sec
            if (Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Decimal) {
                // Rounds to whole hours, so 5400 seconds (1.5 h) gives "2" and 1800 seconds gives
                // "0", which then shows as empty.
                obj = Math.Round(obj.ToDouble() / 3600.0, 0);
            } else {
                // Outside Decimal mode the stored value is returned as is, so zero is not blanked
                // here.
                return obj.ToString();
            }

            if (obj.ToDouble() != 0) {
                return obj.ToString();
            }
            return "";
        }

        /// <summary>
        /// A null input is not checked here; outside Decimal mode the result is a TimeSpan, in
        /// Decimal mode a double of whole hours.
        /// </summary>
        internal static object GetDurationFromOptionTimeSpanOrDouble(object obj) {
            // HH:mm:ss To HH:mm => Double
            if (Param.PlanTimeEntryFormatMode != PlanTimeEntryFormatModeValues.Decimal)
                return TimeSpan.FromSeconds(obj.ToDouble());

            // (Double) Secondes To Heures (Double)
            return Math.Round(LongTimeSpanEdit.ObjectToTimeSpan(obj,
                ValueType.Seconds).TotalHours, 0);
        }

        /// <summary>
        /// The hours part uses TotalHours, so 26 h 5 min gives "26:05" rather than wrapping at a
        /// day; the seconds argument has no slot in the format and is never shown.
        /// </summary>
        internal static string GetDurationFromOptionForToolTip(TimeSpan timeSpan) {
            if (Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Decimal) {
                return Math.Round(timeSpan.TotalHours, 0).ToString();
            } else {
                // HH:mm
                return String.Format("{0:00}:{1:00}", (int)timeSpan.TotalHours,
                    (int)Math.AbsRound(timeSpan.Minutes, 2), (int)Math.AbsRound(timeSpan.Seconds, 2));
            }
        }

        /// <summary>
        /// Inverse of GetDurationFromOption: in Decimal mode 2 hours is stored as 7200 seconds; in
        /// the other mode the value is taken as seconds already.
        /// </summary>
        internal static double SetDurationFromOption(object obj) {
            // De Double (Heures) à Seconde
            if (Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Decimal) {
                // Ex: 1h => 3600sec
                obj = Math.Round(obj.ToDouble() * 3600.0, 0);
            }

            return obj.ToDouble();
        }

        /// <summary>
        /// Rounding to whole hours means 5400 seconds becomes 2, so converting back gives 7200
        /// seconds, not 5400.
        /// </summary>
        internal static double GetDurationFromOption(object obj) {

            // De Seconde à Double (Heures) 
            if (Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Decimal) {
                // Ex: 3600sec => 1h
                obj = Math.Round(obj.ToDouble() / 3600.0, 0);
            }

            return obj.ToDouble();
        }

        internal static void SetTooltipPlanTimeEntryFormatMode(DataGridViewColumn col) {
            // Set tooltip
            string tooltip = Traduction.TradWord(GetDurationUnitText());

            col.ToolTipText = tooltip;
        }

        /// <summary>
        /// Column titles in 'Capacité' tab (ProdCapacity grid)
        /// </summary>
        /// <returns></returns>
        internal static string SetColumnCapacityTitle() {
            // The unit in brackets follows the current mode, matching the cell format from
            // AddColumnDuration.
            return Traduction.TradWord("7Capacité") + " (" +
                Traduction.TradWord(GetDurationUnitText()) + ")";
        }

        /// <summary>
        /// Column titles in 'Forecast' tab (ProdCapacity grid)
        /// </summary>
        /// <returns></returns>
        internal static string SetColumnForecastTitle() {
            return Traduction.TradWord("7Prévisionnel") + " (" +
                Traduction.TradWord(GetDurationUnitText()) + ")";
        }

        /// <summary>
        /// Returns translation keys rather than display text; each caller translates them.
        /// </summary>
        private static string GetDurationUnitText() {
            return (Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Decimal) ?
                "7Heures" : "7HH:mm";
        }

        /// <summary>
        /// Ajoute une colonne en fonction que la durée soit en Double ou TimeSpan
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="headerText"></param>
        /// <param name="dataPropertyName"></param>
        /// <param name="name"></param>
        /// <param name="showSign"></param>
        /// <param name="scheduledEntities"> defauft false : state if the columns configuration is use for scheduling or not</param>
        internal static void AddColumnDuration(SP_DataGridView dgv, string headerText, string dataPropertyName, string name, bool showSign = false,
            bool prodCapacityDefault = false, bool scheduledEntities = false) {

            // => Double
            if (Param.PlanTimeEntryFormatMode == PlanTimeEntryFormatModeValues.Decimal || scheduledEntities) {
                // scheduledEntities forces an integer column of whole hours whatever the mode is;
                // MaxValue caps input at 9999 hours.
                IntegerInputColumn col = new IntegerInputColumn();
                col.DataPropertyName = dataPropertyName;
                col.Name = name;
                col.HeaderText = headerText;
                col.ReadOnly = false;
                // special cases where the user can input default value in 'Capacity' and 'Forecast' tab
                if (prodCapacityDefault)
                    col.MinValue = -1;
                else
                    col.MinValue = (showSign) ? -9999 : 0; // to allow negatif value
                col.MaxValue = 9999;
                dgv.Columns.Add(col);
            }
            // => TimeSpan
            else {
                LongTimeSpanEditColumn col = new LongTimeSpanEditColumn();
                col.DataPropertyName = dataPropertyName;
                col.Name = name;
                col.HeaderText = headerText;
                col.ReadOnly = false;
                // special cases where the user can input default value in 'Capacity' and 'Forecast' tab
                col.ShowSign = (prodCapacityDefault) ? true : showSign; // to allow negatif value
                col.EditSecond = true;
                col.ExactValue = true;
                // A zero duration is shown as an empty cell, like the empty string from
                // GetDurationFromOptionStringEmpty.
                col.IfZeroShowEmpty = true;
                col.CellValueType = ValueType.Seconds;

                dgv.Columns.Add(col);
            }
        }
    }
}
