/*
 * Wraps a styled DevComponents ChartXy to show named series of IXyPoint data as stacked bars or
 * lines, on one category axis and one or more value axes. SetPoints turns points into a series,
 * binds it to a value axis chosen by ChartMeasure (creating tagged ancillary axes on demand), sets
 * up the category axis for dates when the data is DateTime, and returns a SeriesPointList handle
 * stored in the series Tag. Axis Tags (a ChartMeasure or a DateTimeDisplay) drive axis titles in
 * SetTitle and text in GetAxisText and GetLabels, which AlignPoints uses to match points across
 * series by category. Each point listens to its IXyPoint for value and visibility changes, and the
 * inner chart class dims every series except the one whose legend item is under the mouse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using System.ComponentModel;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Charts.Style;
using Colors = ValvoNia.UI.Constants.Colors;

namespace ElnoRa.Chart.Xy
{
    public class XyChart : BaseChart
    {
        const bool defaultHorizontal = false;
        const bool defaultCrosshair = true;
        ChartXy xyChart;

        /// <summary>
        /// Chooses the orientation: when true, X is the value axis and Y the category axis, and the
        /// other way round when false.
        /// </summary>
        bool horizontal;
        bool crosshair = defaultCrosshair;
        /// <summary>
        /// Applied to every series added by SetPoints and to the category axis configuration.
        /// </summary>
        DateTimeDisplay dateTimeDisplay = DateTimeDisplay.Day;

        public XyChart(Color[] palette = null, bool horizontal = defaultHorizontal, bool crosshair = defaultCrosshair, bool barOverlay = false, DateTimeDisplay dateTimeDisplay = DateTimeDisplay.Day)
            :base(palette)
        {
            // The chart is built from the parameters directly, so it does not depend on the fields
            // assigned below.
            xyChart = CreateNewChart(palette, horizontal, crosshair, barOverlay);
            this.crosshair = crosshair;
            this.horizontal = horizontal;
            this.dateTimeDisplay = dateTimeDisplay;
        }

        /// <summary>
        /// Returns the main category axis, the one that carries point Data: Y for horizontal
        /// charts, X otherwise.
        /// </summary>
        ChartAxis GetDataAxis()
        {
            if (horizontal)
                return xyChart.AxisY;
            else
                return xyChart.AxisX;
        }

        /// <summary>
        /// Returns the value axis for a measure: the main value axis when no measure is given,
        /// otherwise the ancillary axis tagged with that measure, created if needed.
        /// </summary>
        ChartAxis GetDataAxis(ChartMeasure? mesure)
        {
            if (horizontal)
            {
                if (!mesure.HasValue)
                    return xyChart.AxisX;
                else
                    return GetAncillaryDataAxis(xyChart.AncillaryAxesX, mesure.Value);
            }
            else
            {
                if (!mesure.HasValue)
                    return xyChart.AxisY;
                else
                    return GetAncillaryDataAxis(xyChart.AncillaryAxesY, mesure.Value);
            }
        }

        /// <summary>
        /// Scans the collection for an axis whose Tag equals the measure; the first match wins, and
        /// a new axis is created and added only when none matches, so each measure gets at most one
        /// ancillary axis per collection.
        /// </summary>
        ChartAxis GetAncillaryDataAxis(ChartAxesCollection axes, ChartMeasure mesure)
        {
            ChartAxis axis = null;
            if (axes == null)
                throw new ArgumentNullException(nameof(axes));
            foreach (ChartAxis ca in axes)
            {
                if (ca.Tag is ChartMeasure)
                    if ((ChartMeasure)ca.Tag == mesure)
                    {
                        axis = ca;
                        break;
                    }
            }
            if (axis == null)
                return CreateAncillaryDataAxis(axes, mesure);
            else
                return axis;
        }

        /// <summary>
        /// Builds an axis of the collection's kind, tags it with the measure so later lookups and
        /// GetAxisText can find and format it, styles it, adds it, and gives it a title.
        /// </summary>
        ChartAxis CreateAncillaryDataAxis(ChartAxesCollection axes, ChartMeasure mesure)
        {
            if (axes == null)
                throw new ArgumentNullException(nameof(axes));
            ChartAxis axis = null;
            if (axes is ChartAxesXCollection)
            {
                axis = new ChartAxisX();
            }
            else if (axes is ChartAxesYCollection)
            {
                axis = new ChartAxisY();
            }

            // The Tag must be set before SetTitle, which reads it to choose the title text.
            axis.Tag = mesure;

            InitChartAxis(axis);

            if (axis is ChartAxisX)
                axes.Add(axis);
            else if (axis is ChartAxisY)
                axes.Add(axis);
            else
                throw new ArgumentException();

            SetTitle(axis, xyChart);

            // Percentage axes get a fixed 0 to 100 range; for every other measure both bounds are
            // set to null.
            axis.MinValue = mesure == ChartMeasure.Prct ? (object)0 : null;
            axis.MaxValue = mesure == ChartMeasure.Prct ? (object)100 : null;

            return axis;
        }

        /// <summary>
        /// Collects the main value axis and all ancillary value axes for the current orientation.
        /// </summary>
        ChartAxis[] GetAllAxis()
        {
            List<ChartAxis> axis = new List<ChartAxis>();

            if (horizontal)
            {
                axis.Add(xyChart.AxisX);
                foreach (ChartAxis ca in xyChart.AncillaryAxesX)
                    axis.Add(ca);
            }
            else
            {
                axis.Add(xyChart.AxisY);
                foreach (ChartAxis ca in xyChart.AncillaryAxesY)
                    axis.Add(ca);
            }

            return axis.ToArray();
        }

        /// <summary>
        /// Hides every value axis; SetPoints calls this and then makes only the axes used by series
        /// visible again, so ancillary axes left without series stay hidden.
        /// </summary>
        void DisplayAxis()
        {
            foreach (ChartAxis axis in GetAllAxis())
                axis.Visible = false;
        }
        /// <summary>
        /// Reads the value axis a series is bound to, using the same orientation rule as
        /// SetDataAxis.
        /// </summary>
        ChartAxis GetDataAxis(CChartSeries series)
        {
            if (horizontal)
                return series.AxisX;
            else
                return series.AxisY;
        }

        void SetDataAxis(CChartSeries series, ChartAxis axis)
        {
            if (horizontal)
                series.AxisX = axis;
            else
                series.AxisY = axis;
        }

        /// <summary>
        /// Align points of each serie with the same number of points, corresponding to the string present in serie's legend
        /// </summary>
        /// <param name="referencePointes"></param>
        public void AlignPoints(IPointList referencePointes)
        {
            // Does nothing when no series has this handle in its Tag; the handle must be one
            // returned by SetPoints for this chart.
            if (referencePointes == null)
                throw new ArgumentNullException(nameof(referencePointes));

            ChartSeries referenceSeries = null;
            List<ChartSeries> othersSeries = new List<ChartSeries>();

            //Init ChartSeries
            foreach (ChartSeries ch in xyChart.ChartSeries)
            {
                // Reference equality with the SeriesPointList stored in the series Tag by
                // SetPoints.
                if (ch.Tag == referencePointes)
                    referenceSeries = ch;
                else
                    othersSeries.Add(ch);
            }

            if (referenceSeries != null)
            {
                foreach (ChartSeries series in othersSeries)
                {
                    List<SeriesPoint> toRemove = new List<SeriesPoint>();
                    //Remove points which not included in reference series
                    for (int i = 0; i < series.SeriesPoints.Count; i++)
                    {
                        var point = series.SeriesPoints[i];

                        // Points with a blank label are not removed here, but they are not in
                        // orderedPoints either, so the Clear below drops them too.
                        var pointLabel = GetLabels(series, point).Data;
                        if (!string.IsNullOrWhiteSpace(pointLabel))
                            if (!referenceSeries.SeriesPoints.Any(dp => GetLabels(referenceSeries, dp).Data == pointLabel))
                                toRemove.Add(point);
                    }

                    if (toRemove.Count > 0)
                        foreach (var point in toRemove)
                            series.SeriesPoints.Remove(point);

                    // Keyed by the reference point's index, so enumeration yields the reference
                    // order; keys are unique because each index is added once.
                    SortedDictionary<int, CChartSeriesPoint> orderedPoints = new SortedDictionary<int, CChartSeriesPoint>();

                    for (int i = 0; i < referenceSeries.SeriesPoints.Count; i++)
                    {
                        CChartSeriesPoint p = (CChartSeriesPoint)referenceSeries.SeriesPoints[i];

                        var pointLabel = GetLabels(referenceSeries, p).Data;
                        if (!string.IsNullOrWhiteSpace(pointLabel))
                        {
                            // If the series holds several points with the same label, only the
                            // first is kept, and the rest are lost when the series is rebuilt.
                            var l = (CChartSeriesPoint)series.SeriesPoints.FirstOrDefault(dp => GetLabels(series, dp).Data == pointLabel);
                            if (l == null)
                            {
                                // The missing point is a zero-valued clone of the reference
                                // point's IXyPoint, built with the reference point's measure and
                                // date display, so its category value matches exactly.
                                var x = ((IXyPoint)p.Tag).Clone();
                                x.Value = 0;
                                l = new CChartSeriesPoint(x, p.Mesure, p.DateTimeDisplay);

                                series.SeriesPoints.Add(l);
                                // New points also need their data label registered, as
                                // NewChartSeries does for the points it builds.
                                if (l.Label != null)
                                    series.DataLabels.Add(l.Label);
                            }

                            orderedPoints.Add(i, l);
                        }
                    }

                    //Reorder points of series
                    series.SeriesPoints.Clear();
                    foreach (var point in orderedPoints)
                        series.SeriesPoints.Add(point.Value);
                }
            }
        }

        /// <summary>
        /// Sets fixed bounds on the main category axis, the one returned by GetDataAxis with no
        /// arguments, not on a value axis.
        /// </summary>
        public void SetMinMaxDataAxis(object min, object max)
        {
            var axis = GetDataAxis();
            axis.MinValue = min;
            axis.MaxValue = max;
        }

        /// <summary>
        /// With add false, all existing series are removed first; with null points nothing is added
        /// and null is returned, which is how Clear empties the chart. The returned handle is what
        /// AlignPoints and GetPointList work with.
        /// </summary>
        public IPointList SetPoints(string name, IEnumerable<IXyPoint> points, ChartMeasure? mesure = null, bool add = false, PointsType pointsType = PointsType.Bar, Color? color = null)
        {
            SeriesPointList pointList = null;
            Color[] fLocalPalette = this.Palette;
            if (fLocalPalette == null)
                fLocalPalette = ValvoNia.UI.Constants.Colors.Gray.Palette;

            if (!add)
                xyChart.ChartSeries.Clear();

            if (points != null)
            {
                //is time line
                bool timeline = false;
                // Only the first point is checked, so a sequence is treated as dates when its
                // first Data is a DateTime.
                if(points.Any())
                {
                    if(points.First().Data is DateTime)
                    {
                        timeline = true;
                    }
                }

                var axis = GetDataAxis(mesure);
                var axisData = GetDataAxis();

                if (!color.HasValue)
                    color = GetPaletteColorAt(fLocalPalette, xyChart.ChartSeries.Count);

                CChartSeries series = NewChartSeries(name, points, color.Value, horizontal, mesure, pointsType, dateTimeDisplay);
                if(timeline)
                {
                    // Week points carry numeric X values (a week number or an OLE date), so the X
                    // scale is switched to quantitative.
                    if(dateTimeDisplay == DateTimeDisplay.Week)
                        series.ScaleTypeX = ScaleType.Quantitative;
                }
                SetDataAxis(series, axis);

                HashSet<ChartAxis> other = new HashSet<ChartAxis>();
                pointList = new SeriesPointList(series);
                series.Tag = pointList;
                // The series Name becomes the handle's Guid, replacing the name set in
                // NewChartSeries; the legend still shows that name through LegendText.
                series.Name = pointList.Guid.ToString();
                xyChart.ChartSeries.Add(series);

                // Gathers each distinct value axis used by any series, including series added
                // earlier with add true.
                foreach (CChartSeries ch in xyChart.ChartSeries)
                {
                    var axisX = GetDataAxis(ch);
                    other.Add(axisX);
                }

                DisplayAxis();

                AxisAlignment align = horizontal ? AxisAlignment.Near : AxisAlignment.Far;
                // Used value axes are shown and given alternating sides: each next axis in the set
                // takes the side opposite to the one before, starting on the far side for vertical
                // charts and the near side for horizontal ones.
                foreach (ChartAxis ca in other)
                {
                    ca.Visible = true;
                    ca.AxisAlignment = align;
                    align = align == AxisAlignment.Far ? AxisAlignment.Near : AxisAlignment.Far;
                }

                IXyPoint dataFirst = null;
                if (timeline)
                {
                    // The earliest date, not the first in sequence, sets the start of the axis.
                    dataFirst = points.OrderBy(a => a.Data).First();
                }

                // The Tag tells SetTitle and GetAxisText how to title and format the category
                // axis; a null Tag gives no title and raw values.
                axisData.Tag = (timeline ? dateTimeDisplay : (DateTimeDisplay?)null);
                SetTitle(axisData, xyChart);
                axisData.GridSpacing = timeline ? (dateTimeDisplay == DateTimeDisplay.Week ? 1d: 1d) : 0;
                axisData.MinorTickmarks.Visible = !timeline;
                // Applies only to timelines: the minimum is placed one period before the earliest
                // date; for other data the bound is null.
                axisData.MinValue = timeline ? GetAxisMinValue(dateTimeDisplay, (DateTime)dataFirst.Data, points.Count()) : null;
                axisData.MaxValue = null;

                switch (dateTimeDisplay)
                {
                    case DateTimeDisplay.Year:
                        axisData.DateTimeUnits = DateTimeUnits.Years;
                        axisData.DateTimeUnitsLimit = DateTimeUnits.Years;
                        break;
                    case DateTimeDisplay.Month:
                        axisData.DateTimeUnits = DateTimeUnits.Months;
                        axisData.DateTimeUnitsLimit = DateTimeUnits.Months;
                        break;
                    case DateTimeDisplay.Day:
                        axisData.DateTimeUnits = DateTimeUnits.Days;
                        axisData.DateTimeUnitsLimit = DateTimeUnits.Days;
                        break;
                    // Week leaves the axis units as they already are, because week values are
                    // plain numbers rather than dates.
                    case DateTimeDisplay.Week:
                        break;
                }
            }

            // The legend appears only when more than one series is present.
            xyChart.Legend.Visible = xyChart.ChartSeries.Count > 1;
            return pointList;
        }

        /// <summary>
        /// Returns an axis start one period before the first date. Example: Month with March 2021
        /// gives 2021-02-01 and January 2021 gives 2020-12-01; Year with 2020 gives 2019-12-31 for
        /// several points and 2018-12-31 for a single point.
        /// </summary>
        static object GetAxisMinValue(DateTimeDisplay dateTimeDisplay, DateTime first, int count)
        {
            switch (dateTimeDisplay)
            {
                case DateTimeDisplay.Year :
                    return count > 1 ? new DateTime(first.Year - 1, 12, 31) : new DateTime(first.Year - 2, 12, 31);
                case DateTimeDisplay.Month:
                    return first.Month == 1 ? new DateTime(first.Year - 1, 12, 1) : new DateTime(first.Year, first.Month - 1, 1);
                case DateTimeDisplay.Day:
                    return first - TimeSpan.FromDays(1);
                case DateTimeDisplay.Week:
                    // For weeks the result is a number, one below the first week's
                    // UniversalNumber, matching the numeric X values of week points; null when no
                    // week number is found.
                    var weekNumber = WeekNumber.GetWeekNumber(first);
                    if (weekNumber != null)
                        return weekNumber.UniversalNumber -1;
                    else
                        return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each series is expected to carry a SeriesPointList in its Tag, as SetPoints gives it;
        /// the cast would fail for a series added any other way.
        /// </summary>
        public override IEnumerable<IPointList> GetPointList()
        {
            List<IPointList> chs = new List<IPointList>();
            foreach (ChartSeries ch in xyChart.ChartSeries)
            {
                chs.Add((SeriesPointList)ch.Tag);
            }
            return chs;
        }

        public override void Clear()
        {
            SetPoints(null, null, null);
        }

        protected override DevComponents.DotNetBar.Charts.BaseChart GetChart()
        {
            return xyChart;
        }

        /// <summary>
        /// After this the chart field is null, so any later call that reaches the chart throws.
        /// </summary>
        protected override void DisposeControl()
        {
            this.xyChart.Dispose();
            this.xyChart = null;
        }

        /// <summary>
        /// Returns null whenever the axis Tag gives no format for the value, and callers fall back
        /// to the raw value in that case.
        /// </summary>
        public static string GetAxisText(ChartAxis axis, object value, bool isTickmark)
        {
            if (axis == null)
                throw new ArgumentNullException(nameof(axis));

            // Measure axes format only double values; values of other types fall through and end
            // at the final null.
            if (axis.Tag is ChartMeasure && value is double)
            {
                // Tickmark text on measure axes is left to the chart.
                if (isTickmark)
                    return null;
                var fonc = ChartControl.GetFormatter((ChartMeasure)axis.Tag);
                if (fonc == null)
                    return null;
                else
                    return fonc((double)value);
            }

            if (axis.Tag is DateTimeDisplay)
            {
                var dateTimeDisplay = (DateTimeDisplay)axis.Tag;

                if (dateTimeDisplay == DateTimeDisplay.Week)
                {
                    // Week values may arrive as int or double; Convert.ToInt32 rounds a double to
                    // the nearest integer before the lookup.
                    if (!(value is Int32) && !(value is double))
                        return null;

                    var weekNumber = WeekNumber.GetWeekNumber(Convert.ToInt32(value));
                    // The full text is asked for only when the call is not for a tickmark.
                    if (weekNumber != null)
                        return weekNumber.GetText(!isTickmark);

                    // A number with no matching week is shown as is.
                    return value.ToString();
                }


                if (dateTimeDisplay == DateTimeDisplay.Day)
                {
                    if (!(value is DateTime))
                        return null;

                    var date = (DateTime)value;
                    // Day values use the current culture's short date pattern.
                    return date.ToShortDateString();
                }


                if (dateTimeDisplay == DateTimeDisplay.Month)
                {
                    if (!(value is DateTime))
                        return null;
                    // The "y" format gives the culture's year and month pattern.
                    return String.Format("{0:y}", value);
                }

                if (dateTimeDisplay == DateTimeDisplay.Year)
                {
                    if (!(value is DateTime))
                        return null;
                    return String.Format("{0:yyyy}", value);
                }

            }

            return null;
        }

        /// <summary>
        /// A series without its own X axis is drawn on the chart's main X axis, so that axis is
        /// returned; the series parent must be a ChartXy.
        /// </summary>
        static ChartAxis GetChartX(ChartSeries chartSeries)
        {
            if (chartSeries == null)
                throw new ArgumentNullException(nameof(chartSeries));

            ChartXy ch = (ChartXy)chartSeries.Parent;

            if (chartSeries.AxisX == null)
                return ch.AxisX;
            else
                return chartSeries.AxisX;
        }

        /// <summary>
        /// Same rule as GetChartX for the Y axis.
        /// </summary>
        static ChartAxis GetChartY(ChartSeries chartSeries)
        {
            if (chartSeries == null)
                throw new ArgumentNullException(nameof(chartSeries));

            ChartXy ch = (ChartXy)chartSeries.Parent;

            if (chartSeries.AxisY == null)
                return ch.AxisY;
            else
                return chartSeries.AxisY;
        }

        /// <summary>
        /// SeriesPoint values are stored as an object array by CChartSeriesPoint, so the first
        /// element is used as the Y value.
        /// </summary>
        public static PointLabels GetLabels(ChartSeries chartSeries, SeriesPoint point)
        {
            if (chartSeries == null)
                throw new ArgumentNullException(nameof(chartSeries ));
            if (point == null)
                throw new ArgumentNullException(nameof(point));
            var valuesY = (object[])point.ValueY;
            return GetLabels(chartSeries, point.ValueX, valuesY != null && valuesY.Length > 0 ? valuesY[0] : (object)valuesY);
        }
        /// <summary>
        /// Formats each value with the axis that displays it: for horizontal stacked bars the X
        /// axis holds the values, so the roles are swapped. In both orientations the second
        /// PointLabels argument is the text for valueX (the category) and the third the text for
        /// the Y value.
        /// </summary>
        public static PointLabels GetLabels(ChartSeries chartSeries, object valueX, object valueY)
        {
            if (chartSeries == null)
                throw new ArgumentNullException(nameof(chartSeries));
            ChartAxis axisX = GetChartX(chartSeries);
            ChartAxis axisY = GetChartY(chartSeries);
            var isY = chartSeries.SeriesType == SeriesType.HorizontalStackedBar;
            var dataY = isY ? valueY : valueX;
            var dataX = isY ? valueX : valueY;
            var txtY = GetAxisText(axisX, dataY, false);
            var txtX = GetAxisText(axisY, dataX, false);
            // When the axis gives no text, the raw value is used and turned into text by ToString
            // below.
            var labelY = txtY != null ? txtY : dataY;
            var labelX = txtX != null ? txtX : dataX;

            var txtRealY = (isY ? labelX : labelY).ToString();
            var txtRealX = (isY ? labelY : labelX).ToString();

            return new PointLabels(chartSeries.LegendText, txtRealY, txtRealX);
        }

        /// <summary>
        /// Titles an axis from its Tag: a measure gives the title from ChartControl.GetTitle, a
        /// DateTimeDisplay gives a translated word, and anything else, including a null title,
        /// hides the title.
        /// </summary>
        static void SetTitle(ChartAxis chartAxis, DevComponents.DotNetBar.Charts.BaseChart chart)
        {
            if (chartAxis == null)
                throw new ArgumentNullException(nameof(chartAxis ));

            string title = null;

            ChartMeasure? measure = null;
            if (chartAxis.Tag is ChartMeasure)
            {
                measure = (ChartMeasure)chartAxis.Tag;
                title = ChartControl.GetTitle(measure.Value);
            }
            else if (chartAxis.Tag is DateTimeDisplay)
            {
                switch ((DateTimeDisplay)chartAxis.Tag)
                {
                    case DateTimeDisplay.Day:
                        // Each date display passes its own key to Traduction.TradWord.
                        title = Traduction.TradWord("jour");
                        break;
                    case DateTimeDisplay.Week:
                        title = Traduction.TradWord("semaine");
                        break;
                    case DateTimeDisplay.Month:
                        title = Traduction.TradWord("mois");
                        break;
                    case DateTimeDisplay.Year:
                        title = Traduction.TradWord("année");
                        break;
                }
            }

            if (title != null)
            {
                chartAxis.Title.ChartTitleVisualStyle.Alignment = Alignment.MiddleCenter;
                chartAxis.Title.ChartTitleVisualStyle.TextColor = Colors.Blue.Normal;
                chartAxis.Title.Visible = true;
                chartAxis.Title.Text = title;
            }
            else
            {
                chartAxis.Title.Text = null;
                chartAxis.Title.Visible = false;
            }
        }

        /// <summary>
        /// Shared styling for the main and ancillary axes; gridlines start hidden and date units
        /// default to days until SetPoints sets them.
        /// </summary>
        static void InitChartAxis(ChartAxis ax)
        {
            ax.ChartAxisVisualStyle.AxisColor = ValvoNia.UI.Constants.Colors.Blue.Light;
            ax.MajorTickmarks.StaggerLabels = false;
            ax.MajorTickmarks.LabelVisualStyle.TextColor = ValvoNia.UI.Constants.Colors.Blue.Normal;
            ax.UseAlternateBackground = false;
            ax.ChartAxisVisualStyle.AlternateBackground = new Background(Color.FromArgb(240, 240, 240));
            ax.MajorGridLines.Visible = false;
            ax.MinorGridLines.Visible = false;
            ax.MajorGridLines.GridLinesVisualStyle.LineColor = Color.Gainsboro;
            ax.MinorGridLines.GridLinesVisualStyle.LineColor = Color.WhiteSmoke;
            ax.DateTimeUnitsLimit = DateTimeUnits.Days;
            ax.DateTimeUnits = DateTimeUnits.Days;
            ax.AxisNearMargin = 1;
        }

        /// <summary>
        /// Builds the SPChartXy with its palette, axes, crosshair, data labels, legend and
        /// container styles; a null palette is replaced by the gray palette.
        /// </summary>
        static ChartXy CreateNewChart(Color[] palette = null, bool horizontal = false, bool crosshair = true, bool barOverlayEnabled = false)
        {
            if (palette == null)
                palette = ValvoNia.UI.Constants.Colors.Gray.Palette;
            SPChartXy ch = new SPChartXy();
            ch.CustomPalette = palette;
            ch.PaletteGroup = PaletteGroup.Purple;
            ChartAxis[] axes = new ChartAxis[] { ch.AxisX, ch.AxisY };

            for (int i = 0; i < axes.Length; i++)
            {
                InitChartAxis(axes[i]);
            }

            ch.AxisX.AxisAlignment = AxisAlignment.Near;
            ch.AxisY.AxisAlignment = AxisAlignment.Far;

            ch.ChartCrosshair.Visible = crosshair;
            ch.ChartCrosshair.ShowValueXLabels = true;
            ch.ChartCrosshair.ShowValueXLine = true;
            ch.ChartCrosshair.ShowValueYLabels = true;
            ch.ChartCrosshair.ShowValueYLine = true;
            ch.ChartCrosshair.HighlightPoints = true;

            ch.ChartCrosshair.ShowCrosshairLabels = true;
            // The crosshair follows the category axis, Y for horizontal charts and X otherwise.
            ch.ChartCrosshair.AxisOrientation = horizontal ? AxisOrientation.Y : AxisOrientation.X;
            // With bar overlay, one shared crosshair label is used instead of a label for the
            // nearest series.
            ch.ChartCrosshair.CrosshairLabelMode = barOverlayEnabled ? CrosshairLabelMode.Common : CrosshairLabelMode.NearestSeries;

            ch.ChartVisualStyle.Background = new Background(Color.White);
            ch.ChartVisualStyle.BorderColor = new BorderColor(Color.Gray);
            ch.ChartVisualStyle.BorderThickness = new Thickness(0);

            ch.ChartCrosshair.CrosshairVisualStyle.Background = new Background(Color.White);
            ch.ChartCrosshair.CrosshairVisualStyle.BorderColor = ValvoNia.UI.Constants.Colors.Blue.Light;
            ch.ChartCrosshair.CrosshairVisualStyle.TextColor = ValvoNia.UI.Constants.Colors.Blue.Normal;
            ch.ChartCrosshair.CrosshairVisualStyle.ValueXLineStyle.LinePattern = LinePattern.Dash;
            ch.ChartCrosshair.CrosshairVisualStyle.ValueXLineStyle.LineColor = ValvoNia.UI.Constants.Colors.Blue.Light;
            ch.ChartCrosshair.CrosshairVisualStyle.ValueYLineStyle.LinePattern = LinePattern.Dash;
            ch.ChartCrosshair.CrosshairVisualStyle.ValueYLineStyle.LineColor = ValvoNia.UI.Constants.Colors.Blue.Light;
            ch.ChartCrosshair.CrosshairLabelVisualStyle.Background = new Background(ValvoNia.UI.Constants.Colors.Blue.Light);
            ch.ChartCrosshair.CrosshairLabelVisualStyle.BorderColor = new BorderColor(ValvoNia.UI.Constants.Colors.Blue.Normal);
            ch.ChartCrosshair.CrosshairLabelVisualStyle.TextColor = Color.White;
            ch.ChartCrosshair.CrosshairLabelVisualStyle.Margin = new Padding(20);
            ch.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.BorderColor = ValvoNia.UI.Constants.Colors.Blue.Normal;
            ch.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Background = new Background(Color.FromArgb(125, ValvoNia.UI.Constants.Colors.Blue.Light));
            ch.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Size = new Size(15, 15);
            ch.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Type = PointMarkerType.Circle;

            //point label
            ch.PointLabelDisplayMode = crosshair ? PointLabelDisplayMode.BarCenter: PointLabelDisplayMode.AllOuterCenter;
            ch.DataLabelVisualStyle.Background = new Background(Color.White);
            ch.DataLabelVisualStyle.BorderPattern = LinePattern.Solid;
            ch.DataLabelVisualStyle.BorderColor = ValvoNia.UI.Constants.Colors.Blue.Light;
            ch.DataLabelVisualStyle.BorderThickness = 1;
            ch.DataLabelVisualStyle.DrawConnector = Tbool.False;
            ch.DataLabelVisualStyle.TextColor = ValvoNia.UI.Constants.Colors.Blue.Normal;
            ch.DataLabelVisualStyle.HighlightBackground = new Background(ValvoNia.UI.Constants.Colors.Blue.Light);
            ch.DataLabelVisualStyle.HighlightBorderColor = ValvoNia.UI.Constants.Colors.Blue.Normal;
            ch.DataLabelVisualStyle.HighlightBorderPattern = LinePattern.Solid;
            ch.DataLabelVisualStyle.HighlightTextColor = Color.White;
            ch.DataLabelVisualStyle.RotateDegrees = RotateDegrees.RotateDegrees0;
            ch.BarLabelPosition = BarLabelPosition.OuterTopOrRight;
            ch.BarOverlayEnabled = barOverlayEnabled;

            //legend
            ch.Legend.Alignment = Alignment.TopRight;
            ch.Legend.AlignVerticalItems = true;
            ch.Legend.ChartLegendVisualStyles.Default.BorderThickness = new Thickness(0);
            ch.Legend.ChartLegendVisualStyles.Default.Padding = new Padding(4);
            ch.Legend.ChartLegendVisualStyles.Default.Background = new Background(Color.FromArgb(200, 255, 255, 255));
            ch.Legend.ChartLegendVisualStyles.Default.BorderColor = new BorderColor(Color.Black);
            ch.Legend.ChartLegendVisualStyles.Default.DropShadow.Enabled = Tbool.False;
            ch.Legend.ChartLegendVisualStyles.Default.Margin = new Padding(8);
            ch.Legend.Direction = Direction.RightTop;
            ch.Legend.ChartLegendItemVisualStyles.Default.TextColor = ValvoNia.UI.Constants.Colors.Blue.Normal;
            ch.Legend.ChartLegendItemVisualStyles.MouseOver.Background = new Background(ValvoNia.UI.Constants.Colors.Blue.Light);
            ch.Legend.ChartLegendItemVisualStyles.MouseOver.TextColor = Color.White;
            ch.Legend.MaxHorizontalPct = 75; // long legend
            // The legend starts hidden; SetPoints shows it once there is more than one series.
            ch.Legend.Visible = false;
            ch.Legend.Placement = Placement.Outside;
            ch.Legend.ShowCheckBoxes = false;

            //container
            ch.ContainerVisualStyles.Default.BorderThickness = new Thickness(0);
            ch.ContainerVisualStyles.Default.DropShadow.Enabled = Tbool.False;
            ch.ContainerVisualStyles.Default.Background = new Background(Color.White);
            ch.ContainerVisualStyles.Default.BorderColor = new BorderColor(Color.DimGray);
            ch.ChartVisualStyle.Margin = new Padding(25, 25, 25, 25);
            ch.ContainerVisualStyles.Default.Padding.Top = 15;

            ch.Name = "Chart";
            return ch;
        }

        /// <summary>
        /// Builds a series of CChartSeriesPoint wrappers, one per input point, with its type and
        /// colors taken from the arguments. Both line kinds produce Line series and differ only in
        /// line pattern below; PointsType values other than the three handled leave SeriesType
        /// unchanged.
        /// </summary>
        static CChartSeries NewChartSeries(string name, IEnumerable<IXyPoint> points, Color color, bool horizontal, ChartMeasure? mesure, PointsType pointsType, DateTimeDisplay dateTimeDisplay)
        {
            CChartSeries series = new CChartSeries();
            series.ChartLineDisplayMode = ChartLineDisplayMode.All;
            series.Name = name;
            if (pointsType == PointsType.PointLine)
            {
                series.SeriesType = SeriesType.Line;
            }
            else if (pointsType == PointsType.PointDashLine)
            {
                series.SeriesType = SeriesType.Line;
            }
            else if (pointsType == PointsType.Bar)
            {
                series.SeriesType = horizontal ? SeriesType.HorizontalStackedBar : SeriesType.VerticalStackedBar;
            }

            // The color is kept on the series so SPChartXy can restore it after dimming the
            // series.
            series.Color = color;
            series.ChartSeriesVisualStyle.LineStyle.LineColor = color;
            series.ChartSeriesVisualStyle.LineStyle.LinePattern = pointsType == PointsType.PointDashLine ? LinePattern.Dash : LinePattern.Solid;
            series.ChartSeriesVisualStyle.BarVisualStyle.Border.LineColor = color;
            series.LegendText = name;

            series.ChartSeriesVisualStyle.MarkerVisualStyle.Type = PointMarkerType.Circle;
            series.DataLabelVisualStyle.DrawPointMarker = Tbool.True;
            series.ChartSeriesVisualStyle.MarkerVisualStyle.Background.Color1 = ValvoNia.UI.Constants.Colors.Blue.Light;
            series.ChartSeriesVisualStyle.ItemColor = color;
            series.ChartSeriesVisualStyle.BarVisualStyle.Background = new Background(color);
            series.ChartSeriesVisualStyle.BarVisualStyle.Border.LineWidth = 0;
            series.ChartSeriesVisualStyle.MarkerVisualStyle.BorderColor = ValvoNia.UI.Constants.Colors.Blue.Light;
            series.ChartSeriesVisualStyle.MarkerVisualStyle.Size = new Size(4, 4);
            
            foreach (IXyPoint point in points)
            {
                CChartSeriesPoint sp = new CChartSeriesPoint(point, mesure, dateTimeDisplay);
                series.SeriesPoints.Add(sp);
                // Each point's data label is registered with the series so it is drawn.
                if (sp.Label != null)
                    series.DataLabels.Add(sp.Label);
            }

            return series;
        }

        /// <summary>
        /// Walks the palette and wraps to the start, which gives palette[index mod length].
        /// Example: index 4 with three colors steps 0, 1, 2, 0, 1 and returns the second color. A
        /// null or empty palette and a negative index throw.
        /// </summary>
        static Color GetPaletteColorAt(Color[] palette, int index)
        {
            if (palette == null || palette.Length == 0)
                throw new ArgumentNullException(nameof(palette));
            if (index < 0)
                throw new ArgumentOutOfRangeException(nameof(index));

            int colorIndex = 0;
            for (int i = 0; i <= index; i++)
            {
                if (i == index)
                    return palette[colorIndex];

                if (colorIndex < palette.Length - 1)
                    colorIndex++;
                else
                    colorIndex = 0;
            }

            throw new ArgumentException();
        }

        /// <summary>
        /// Handle returned to callers: Text and Visible read and write the series legend text and
        /// visibility, and the Guid identifies the series through its Name.
        /// </summary>
        class SeriesPointList : IPointList
        {
            ChartSeries series;
            Guid guid = Guid.NewGuid();

            public Guid Guid { get { return guid; } }

            public string Text
            {
                get { return series.LegendText; }
                set { series.LegendText = value; }
            }

            public bool Visible
            {
                get { return series.Visible; }
                set { series.Visible = value; }
            }

            public SeriesPointList(ChartSeries series)
            {
                if (series == null)
                    throw new ArgumentNullException(nameof(series));
                this.series = series;
            }
        }

        /// <summary>
        /// Adds the base color that SPChartXy uses to restore a series after highlighting.
        /// </summary>
        class CChartSeries : ChartSeries
        {
            public Color Color { get; internal set; }
        }

        /// <summary>
        /// Chart point bound to one IXyPoint: X comes from the point's Data, Y from its Value
        /// through the measure's converter, and a data label shows its formatted value; all three
        /// are refreshed when the IXyPoint raises PropertyChanged.
        /// </summary>
        class CChartSeriesPoint : SeriesPoint
        {
            ChartMeasure? mesure;

            IXyPoint point;
            DataLabel dataLabel;

            Func<double, object> converter;
            Func<double, string> formatter;

            DateTimeDisplay dateTimeDisplay = DateTimeDisplay.Day;

            public DataLabel Label { get { return dataLabel; } }

            public string FormattedValue { get { return dataLabel.Text; } }

            public ChartMeasure? Mesure { get { return mesure; } }
            public DateTimeDisplay DateTimeDisplay { get { return dateTimeDisplay; } }

            public CChartSeriesPoint(IXyPoint point, ChartMeasure? mesure, DateTimeDisplay dateTimeDisplay)
            {
                if (point == null)
                    throw new ArgumentNullException(nameof(point));

                this.dateTimeDisplay = dateTimeDisplay;
                this.mesure = mesure;
                formatter = mesure.HasValue ? ChartControl.GetFormatter(mesure.Value) : null;
                converter = mesure.HasValue ? ChartControl.GetConverter(mesure.Value) : null;
                this.point = point;
                // The Tag holds the IXyPoint so AlignPoints can clone it when it fills missing
                // points.
                Tag = this.point;

                // The subscription is removed in Dispose.
                point.PropertyChanged += Point_PropertyChanged;

                if(point.Data is DateTime)
                {
                    if(dateTimeDisplay == DateTimeDisplay.Week)
                    {
                        // For week display a date becomes its UniversalNumber, the number
                        // GetAxisText turns back into week text; when no week number is found the
                        // OLE date is used.
                        var weekNumber = WeekNumber.GetWeekNumber((DateTime)point.Data);

                        if(weekNumber != null)
                            ValueX = weekNumber.UniversalNumber;
                        else
                            ValueX = ((DateTime)point.Data).ToOADate();
                    }
                    else 
                        ValueX = point.Data;
                }
                else
                    ValueX = point.Data;

                // Y must be set before the label is built, since both read the point.
                UpdateValueY();

                dataLabel = new DataLabel(this);
                dataLabel.BarLabelPosition = BarLabelPosition.OuterTopOrRight;

                UpdateDataLabel();
            }

            private void Point_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(IXyPoint.Value))
                {
                    UpdateValueY();
                    UpdateDataLabel();
                    // Visible is inverted and then restored, so it ends unchanged after the value
                    // update.
                    Visible = !Visible;
                    Visible = !Visible;
                }
                else if (e.PropertyName == nameof(IXyPoint.Visible))
                {
                    Visible = point.Visible;
                }
            }

            void UpdateValueY()
            {
                // ValueY is stored as a one-element array, the shape that GetLabels reads back.
                object oValue = this.point.Value;
                if (converter != null)
                    oValue = converter(this.point.Value);
                base.ValueY = new object[] { oValue };
            }

            void UpdateDataLabel()
            {
                // DisplayValue, when present, replaces the plotted Value in the label only; the
                // bar or line still uses Value.
                double value = point.Value;

                if (point.DisplayValue != null)
                    value = point.DisplayValue.Value;

                // Without a formatter the text is the double's ToString in the current culture; a
                // null from the formatter becomes an empty label.
                string txt = value.ToString();
                if (formatter != null)
                    txt = formatter(value);

                dataLabel.Text = txt ?? "";

                dataLabel.InvalidateLayout();
            }

            
            /// <summary>
            /// Unsubscribes from the IXyPoint before the base disposal.
            /// </summary>
            public override void Dispose()
            {
                if (point != null)
                {
                    point.PropertyChanged -= Point_PropertyChanged;
                    point = null;
                }
                base.Dispose();
            }
        }

        /// <summary>
        /// Chart that highlights the series whose legend item is under the mouse and catches
        /// exceptions thrown by the base mouse and key handlers.
        /// </summary>
        class SPChartXy : ChartXy
        {
            CChartSeries mouseOverSeries = null;

            public CChartSeries MouseOverSeries
            {
                get { return mouseOverSeries; }
                // Restyles every series only when the hovered series actually changes, not on
                // every mouse move.
                private set
                {
                    if (mouseOverSeries != value)
                    {
                        mouseOverSeries = value;
                        SetLineWidth();
                    }
                }
            }

            public SPChartXy() 
                :base()
            {
            }

            /// <summary>
            /// Every series must be a CChartSeries, because the loop casts to it to read the stored
            /// color; SetPoints adds only such series.
            /// </summary>
            void SetLineWidth() 
            {
                foreach (CChartSeries series in ChartSeries)
                {
                    if(MouseOverSeries != null)
                    {
                        if (series == MouseOverSeries)
                        {
                            series.ChartLineDisplayMode = ChartLineDisplayMode.All;
                            series.ChartSeriesVisualStyle.BarVisualStyle.Background.Color1 = series.Color;
                            series.ChartSeriesVisualStyle.BarVisualStyle.Border.LineColor = series.Color;
                            series.ChartSeriesVisualStyle.LineStyle.LineColor = series.Color;
                            series.ChartSeriesVisualStyle.LineStyle.LineWidth = 2;
                        }
                        else
                        {
                            // Other series are dimmed: bars become transparent and borders and
                            // lines drop to alpha 30 of their base color.
                            series.ChartLineDisplayMode = ChartLineDisplayMode.EveryPoint;

                            series.ChartSeriesVisualStyle.BarVisualStyle.Background.Color1 = Color.Transparent;
                            series.ChartSeriesVisualStyle.BarVisualStyle.Border.LineColor = Color.FromArgb(30, series.Color);

                            series.ChartSeriesVisualStyle.LineStyle.LineWidth = 1;
                            series.ChartSeriesVisualStyle.LineStyle.LineColor = Color.FromArgb(30, series.Color);
                        }
                    }
                    else
                    {
                        // With no hover, every series returns to its base color and a line width
                        // of 1.
                        series.ChartLineDisplayMode = ChartLineDisplayMode.All;
                        series.ChartSeriesVisualStyle.LineStyle.LineColor = series.Color;

                        series.ChartSeriesVisualStyle.BarVisualStyle.Border.LineColor = series.Color;
                        series.ChartSeriesVisualStyle.BarVisualStyle.Background.Color1 = series.Color;

                        series.ChartSeriesVisualStyle.LineStyle.LineWidth = 1;
                    }
                }
            }

            protected override bool OnMouseMove(System.Windows.Forms.MouseEventArgs e)
            {
                try
                {
                // The hovered series is found before the base handler runs, so the highlight
                // follows the pointer even if the base handler then fails.
                MouseOverSeries = GetMouseOverSeries();
                return base.OnMouseMove(e); }
                catch
                {
                    // Any exception from the hover update or the base handler is swallowed and the
                    // move is reported as not handled.
                    return false;
                }
            }
            protected override bool OnMouseClick(System.Windows.Forms.MouseEventArgs e)
            {
                try
                {
                    return base.OnMouseClick(e);
                }
                catch
                {
                    return false;
                }
            }
            protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
            {
                try
                {
                    return base.OnMouseDown(e);
                }
                catch
                {
                    return false;
                }
            }
            protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
            {
                try
                {
                    return base.OnMouseUp(e);
                }
                catch
                {
                    return false;
                }
            }
            protected override void OnKeyDown(System.Windows.Forms.Keys keyData)
            {
                try
                {
                    base.OnKeyDown(keyData);
                }
                catch
                {
                }
            }

            /// <summary>
            /// Returns the first series whose legend item reports the mouse over it, or null when
            /// none does or the series has no legend item.
            /// </summary>
            CChartSeries GetMouseOverSeries()
            {
                if (ChartSeries != null)
                {
                    foreach (CChartSeries s in ChartSeries)
                    {
                        if (s.LegendItem != null)
                        {
                            if (s.LegendItem.IsMouseOver)
                                return s;
                        }
                    }
                }

                return null;
            }
        }
    }
}
