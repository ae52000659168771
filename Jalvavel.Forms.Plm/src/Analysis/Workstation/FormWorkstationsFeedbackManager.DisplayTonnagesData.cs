/*
 * Fills lazily created XY charts on the workstation feedback form and handles the button that
 * starts attendance at the current workstation. Each Display method builds its chart on the first
 * call, attaches it once to its chart control on the form, then sets the title and hands newly
 * built points to SetPoints. Later calls reuse the chart kept in its field. Durations that arrive
 * in seconds are divided by 3600 so they plot in hours, and the parts of a cycle are plotted as
 * percentages of RMT1. The attendance click takes the current workstation row, asks for a start
 * time no later than now, and records a check-in only when the dialog returns OK with a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa.Chart;
using ElnoRa.Chart.Xy;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ValvoNia.UI.Forms;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Feedback.FeedbackRtmCsl;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsActivity;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using ZalneBex;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using Math = System.Math;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    /// <summary>
    /// Analysis of the feedback of the selected workstation
    /// </summary>
    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        #region Functions private

        #region XyChart

        /// <summary>
        /// Displays the tonnages.
        /// </summary>
        void DisplayTonnagesData(List<TonnageInfo> tonnagePoints)
        {
            #region code

            // Creates the chart if it is not
            if (this.runtimeChart == null)
            {
                // The chart is kept in a field, so it is built and attached to bgwChart2 only
                // once. Later calls only replace its title and points.
                this.runtimeChart =
                    new XyChart(null, false, true, false, DateTimeDisplay.Day);

                this.Form.bgwChart2.Chart2.SetChart(this.runtimeChart, false);
            }

            // Displays the points
            var points = new List<DateTimeXyPoint>();
            Console.WriteLine("DisplayTonnagesData");
            // The title spans two lines: the translated word, then the workstation name in
            // brackets. For a workstation named A this gives "Runtime" followed by "[A]" on the
            // next line.
            this.runtimeChart.Title = Traduction.TradWord("Runtime") + String.Format("\n[{0}]", this.data.Name);
            // A null or empty list still reaches SetPoints below, with no points.
            if (tonnagePoints != null && tonnagePoints.Count > 0)
            {
                foreach (var tonnagePoint in tonnagePoints)
                {
                    DateTime dt = tonnagePoint.Date;
                    dt.ToShortDateString();
                    double tonnage = tonnagePoint.Time;
                    ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(tonnage), true, false, false, null);
                    // Time is treated as seconds (it is also passed to TimeSpan.FromSeconds) and
                    // converted to hours, so 5400 gives a point at 1.5.
                    var point = new DateTimeXyPoint(tonnagePoint.Date, tonnage / 3600);
                    points.Add(point);
                }
            }

            // The series label joins the translated word with an untranslated "Hours", for example
            // "Runtime [Hours]".
            this.runtimeChart.SetPoints(string.Format("{0} [{1}]", Traduction.TradWord("Runtime"), "Hours"), points, ChartMeasure.TimeHours);
            #endregion
        }

        /// <summary>
        /// Displays the cycletimes.
        /// </summary>
        /// <param name="detailedTimesPoints"></param>        
        void DisplayCycleTimes(DetailedTimes detailedTimesPoints)
        {
            #region code

            // Creates the chart if it is not
            if (this.cycleTimesChart == null)
            {
                this.cycleTimesChart =
                    new XyChart(null, true, true, false, DateTimeDisplay.Day);

                this.Form.bgwChart3.Chart2.SetChart(this.cycleTimesChart, false);
            }

            // Displays the points
            var points = new List<StringXyPoint>();
            Console.WriteLine("DisplayCycleTimes");
            this.cycleTimesChart.Title = Traduction.TradWord("CycleTimes") + String.Format("\n[{0}]", this.data.Name);
            if (detailedTimesPoints != null)
            {
                // Percentages are computed only when RMT1 is positive, which keeps the division
                // below away from zero. With a zero or negative RMT1, or a null argument, the
                // chart gets an empty point list.
                var allKbBasicTimesArePtv = detailedTimesPoints.RMT1 > 0 ? true : false;
                if (allKbBasicTimesArePtv)
                {
                    System.Type type = typeof(DetailedTimes);
                    // Each public property of DetailedTimes becomes one labelled bar, in the order
                    // GetProperties returns them. That order is not guaranteed by the runtime, so
                    // the bar order is not fixed.
                    PropertyInfo[] properties = type.GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        PropertyInfo property = properties[i];
                        // This match is made on the upper-case property name. The STARTUP match
                        // below is an exact, case-sensitive comparison.
                        if (property.Name.ToUpperInvariant() == ConstWsRtm.RTMT)
                            continue;

                        var name = property.Name;
                        // The label is replaced before translation, so the bar shows the
                        // translation of "PaY0" instead of the property name.
                        if (property.Name == ConstWsRtm.STARTUP)
                            name = "PaY0";

                        // Each property value is divided by RMT1, multiplied by 100 and rounded to
                        // two decimals. For example, 30 against an RMT1 of 120 gives 25. A
                        // property holding the same value as RMT1 gives 100.
                        var value =
                            Math.Round((double)property.GetValue(detailedTimesPoints, null).ToDouble(0)
                                / detailedTimesPoints.RMT1 * 100,
                            2);
                        var point = new StringXyPoint(Traduction.TradWord(name), value);
                        points.Add(point);
                    }
                }
            }

            // The series has no name, and its values are plotted as percentages.
            this.cycleTimesChart.SetPoints(string.Empty, points, ChartMeasure.Percent);
            #endregion
        }
        #endregion XyChart

        /// <summary>
        /// Gets the production times of the current workstation.
        /// </summary>
        /// <returns></returns>
        DataTable EnterpriseStationDates()
        {
            #region code

            // The results are limited to the current workstation and to the period held in periodStart
            // and periodEnd.
            return FeedbackRtmCsl_Factory.GetProductionTimesByWsId(this.data.ID, this.periodStart, this.periodEnd);

            #endregion
        }

        /// <summary>
        /// Displays the operative grades.
        /// </summary>
        /// <param name="operativeDegreePoints">The operative degree points.</param>
        void DisplayOperativeDegrees(DataTable operativeDegreePoints)
        {
            #region code

            // Creates the chart if it is not
            if (this.operativeDegreesChart == null)
            {
                this.operativeDegreesChart =
                    new XyChart(null, false, true, false, DateTimeDisplay.Day);

                this.Form.bgwChart4.Chart2.SetChart(this.operativeDegreesChart, false);
            }

            // This chart alone is cleared before it is filled, because the loop below calls
            // SetPoints once for each data column.
            this.operativeDegreesChart.Clear();
            Console.WriteLine("DisplayOperativeDegrees");
            this.operativeDegreesChart.Title = Traduction.TradWord("OperativeDegree") + String.Format("\n[{0}]", this.data.Name);
            // Displays the points
            if (operativeDegreePoints != null && operativeDegreePoints.Rows.Count > 0)
            {
                foreach (DataColumn dataColumn in operativeDegreePoints.Columns)
                {
                    // Every column except the activity date becomes its own bar series. The
                    // activity date supplies the X value of every row.
                    if (dataColumn.ColumnName.ToUpperInvariant() != ConstWsPsl.ACTIVITY_DATE)
                    {
                        var points = new List<DateTimeXyPoint>();
                        foreach (DataRow dataRow in operativeDegreePoints.Rows)
                        {
                            DateTime? activityDate = null;
                            // If a row's date cannot be converted, the exception is swallowed and
                            // activityDate stays null, so that row is skipped. This conversion is
                            // repeated for every value column.
                            try
                            {
                                activityDate = dataRow[ConstWsPsl.ACTIVITY_DATE].ToDateTime(true);
                            }
                            catch
                            {
                            }

                            if (activityDate != null)
                            {
                                var time = dataRow[dataColumn].ToDouble(0);
                                // The column value is taken as seconds and plotted in hours, so
                                // 7200 gives 2.
                                var point = new DateTimeXyPoint(activityDate.Value, time / 3600);
                                points.Add(point);
                            }
                        }
                        // Each series is named after the translated column name and drawn as bars.
                        this.operativeDegreesChart.SetPoints(Traduction.TradWord(dataColumn.ColumnName),
                            points, ChartMeasure.TimeHours, true, PointsType.Bar);
                    }
                }
            }

            #endregion
        }
        /// <summary>
        /// Displays the manufactured units.
        /// </summary>
        /// <param name="manufacturedUnitsData">The manufactured units data.</param>
        void DisplayManufacturedUnits(List<QuantityInfo> manufacturedUnitsData)
        {
            #region code

            Console.WriteLine("DisplayManufacturedUnits");
            // Creates the chart if it is not
            if (this.manufacturedUnitsChart == null)
            {
                this.manufacturedUnitsChart =
                    new XyChart(null, false, true, false, DateTimeDisplay.Day);
                
                this.Form.bgwChart5.Chart2.SetChart(this.manufacturedUnitsChart, false);
            }
            // Unlike the runtime, cycle-time and operative charts, this title does not include the
            // workstation name.
            this.manufacturedUnitsChart.Title = Traduction.TradWord("ManufacturedUnits");
            // Displays the points
            var manufacturedUnits = new List<DateTimeXyPoint>();
            if (manufacturedUnitsData != null && manufacturedUnitsData.Count > 0)
            {
                foreach (var manufacturedUnit in manufacturedUnitsData)
                {
                    // Quantities are plotted as they are, with one point per entry and no scaling.
                    manufacturedUnits.Add(new DateTimeXyPoint(manufacturedUnit.Date, manufacturedUnit.Quantity));
                }
            }

            // A null or empty list still reaches SetPoints with no points, and the series has an
            // empty name.
            this.manufacturedUnitsChart.SetPoints("", manufacturedUnits);
            #endregion
        }
        /// <summary>
        /// Displays the restarts.
        /// </summary>
        /// <param name="restartsData">The restarts data.</param>
        void DisplayRestarts(List<QuantityInfo> restartsData)
        {
            #region code

            Console.WriteLine("DisplayRestarts");
            // Creates the chart if it is not
            if (this.restartsChart == null)
            {
                this.restartsChart =
                    new XyChart(null, false, true, false, DateTimeDisplay.Day);
                
                this.Form.bgwChart6.Chart2.SetChart(this.restartsChart, false);
            }
            this.restartsChart.Title = Traduction.TradWord("Restarts");
            // Displays the points
            var restarts = new List<DateTimeXyPoint>();
            if (restartsData != null && restartsData.Count > 0)
            {
                foreach (var restart in restartsData)
                {
                    // Each entry gives one point at its date, with its quantity unscaled.
                    restarts.Add(new DateTimeXyPoint(restart.Date, restart.Quantity));
                }
            }

            // As with manufactured units, the series name is empty and an empty list is still
            // passed.
            this.restartsChart.SetPoints("", restarts);
            #endregion
        }

        /// <summary>
        /// Follows the same pattern as the restarts chart, but names its series with the translated
        /// word "Failure".
        /// </summary>
        private void DisplayFailures(List<QuantityInfo> failuresData)
        {
            #region code            
            // Creates the chart if it is not
            if (this.failuresChart == null)
            {
                this.failuresChart =
                    new XyChart(null, false, true, false, DateTimeDisplay.Day);

                this.Form.bgwChart7.Chart2.SetChart(this.failuresChart, false);
            }

            // Unlike the other quantity charts, the chart is created before this trace line and
            // the title below, not after.
            Console.WriteLine("DisplayFailures");
            this.failuresChart.Title = Traduction.TradWord("Failures");
            // Displays the points
            var failures = new List<DateTimeXyPoint>();
            if (failuresData != null && failuresData.Count > 0)
            {
                foreach (var failure in failuresData)
                {
                    failures.Add(new DateTimeXyPoint(failure.Date, failure.Quantity));
                }
            }

            this.failuresChart.SetPoints(Traduction.TradWord("Failure"), failures);
            #endregion
        }

        void m_btnAttendanceActivate_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The enabled and visible states of both attendance buttons are recomputed each time
            // the popup opens, so they reflect the rights and state at that moment. Enabled comes
            // from the HasRight check and Visible from the Enable check.
            this.Form.btnAttendanceActivate.Enabled =
                this.aAttendanceBeginAdd_HasRight(Form.btnAttendanceActivate);

            #region code

            this.Form.btnAttendanceActivate.Visible =
                this.aAttendanceBeginAdd_Enable(this.Form.btnAttendanceActivate);

            this.Form.btnAttendanceDeactivate.Enabled =
                this.aAttendanceBeginAdd_HasRight(Form.btnAttendanceDeactivate);

            this.Form.btnAttendanceDeactivate.Visible =
                this.aAttendanceBeginAdd_Enable(this.Form.btnAttendanceDeactivate);
            #endregion
        }

        void m_btnAttendanceActivate_Click(object sender, EventArgs e)
        {
            #region code

            Log.WriteLogClickButton(Form.btnAttendanceActivate);

            // When there is no binding source, no current item, or the current item is not a
            // Ws_Row, the click only writes the log entry.
            if (this.Form.bsWorkstation != null && this.Form.bsWorkstation.Current != null)
            {
                Ws_Row ws = this.Form.bsWorkstation.Current as Ws_Row;
                if (ws != null)
                {
                    // The using block disposes of the dialog once it closes, whatever its result.
                    using (FormInputDateTimeManager frm =
                            new FormInputDateTimeManager(FormInputDateTimeManager.InputMode.StartAttendance,
                                false, true))
                    {
                        // The description is wrapped in quotes and spaces only when it is not
                        // blank. A blank description therefore adds nothing to the message.
                        var strWsName = ws.WS_DES.ToTrim();
                        if (!string.IsNullOrWhiteSpace(strWsName))
                            strWsName = " \"" + strWsName + "\" ";

                        frm.Load();
                        frm.SetTitle("");
                        // In the format string, {0} receives the trimmed WS_NAM after
                        // ToHtmlString, and {1} receives the quoted description built above.
                        frm.SetMessage(String.Format(
                            Traduction.TradWord("Do you wish to write an effective presence time for the workstation{0}{1}{0} and to confirm that? "),
                            StringFunctions.ToHtmlString(ws.WS_NAM.ToTrim()),
                            strWsName));
                        frm.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;

                        DateTime startDate = DateTime.Now;
                        // Drops the milliseconds so the value is a whole second. For example,
                        // 10:15:30.742 becomes 10:15:30.
                        startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);
                        frm.ValueObject = startDate;
                        // MaxDate is one second after the truncated start, so the current second
                        // can be chosen but no later time can.
                        frm.MaxDate = startDate + new TimeSpan(0, 0, 1);
                        // AllowEmptyState is off, so the user cannot confirm the dialog without a
                        // value.
                        frm.AllowEmptyState = false;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The check-in is written only when the value is a DateTime, using
                            // WS_ID converted to an int.
                            if (frm.ValueObject is DateTime)
                                WsActivity_Factory.CheckInWorkstation(ws.WS_ID.ToInt32(), (DateTime)frm.ValueObject);
                        }
                    }
                }
            }

            #endregion
        }
        #endregion Functions private

    }
}
