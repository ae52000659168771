/*
 * Wraps a DotNetBar pie chart behind the BaseChart contract: the constructor builds a styled pie,
 * SetPoints replaces its series with at most one new series built from PiePoint items, and
 * DisposeControl tears the pie down. CreateSeries sorts the points by value, largest first, and
 * assigns palette colours in a repeating cycle, wrapping each point in a ColorPoint. Each
 * ColorPoint subscribes to its PiePoint's PropertyChanged so later value, name, colour or
 * visibility changes refresh the slice's value, legend text or visibility. Background objects
 * created for styling, and the library defaults they replace, are collected in a shared list that
 * is disposed after the pie. PointList exposes each series' Guid tag, legend text and visibility
 * through IPointList.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using static System.String;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Charts.Style;
using ValvoNia.UI;
using Colors = ValvoNia.UI.Constants.Colors;
using PaletteGroup = DevComponents.DotNetBar.Charts.PaletteGroup;
using PieSeries = DevComponents.DotNetBar.Charts.PieSeries;
using SeriesType = DevComponents.DotNetBar.Charts.SeriesType;

namespace ElnoRa.Chart.Pie
{
    /// <summary>
    /// Represents a pie chart
    /// </summary>
    public class PieChart : BaseChart
    {
        /// <summary>
        /// The wrapped library chart. DisposeControl sets it to null, so SetPoints, GetPointList
        /// and InvalidateRender must not be called after disposal.
        /// </summary>
        private DevComponents.DotNetBar.Charts.PieChart _pie;
        /// <summary>
        /// Filled by CreatePie with the Background objects it creates and the default ones it
        /// replaces; disposed at the end of DisposeControl, after the pie itself.
        /// </summary>
        private readonly List<IDisposable> _disposes;
        /// <summary>
        /// New instance
        /// </summary>
        /// <param name="palette"></param>
        public PieChart(Color[] palette = null)
            : base(palette)
        {
            _disposes = new List<IDisposable>();
            // A null palette makes CreatePie fall back to the gray palette.
            _pie = CreatePie(palette, _disposes);
        }
        /// <summary>
        /// Set points into pie
        /// </summary>
        /// <param name="points"></param>
        /// <param name="palette"></param>
        /// <param name="measure"></param>
        public void SetPoints(IEnumerable<PiePoint> points, Color[] palette = null, ChartMeasure? measure = null)
        {
            // The palette is resolved in order: the argument, then the pie's CustomPalette, then
            // the gray palette. CreatePie always sets CustomPalette, so the last step applies only
            // if it has been cleared since.
            if (palette == null)
            {
                palette = _pie.CustomPalette;
                if (palette == null)
                {
                    palette = Colors.Gray.Palette;
                }
            }
            // Each ColorPoint holds a handler on its PiePoint's PropertyChanged. Disposing the
            // points before the series are cleared removes those handlers, so the caller's
            // PiePoint objects no longer reference or update removed slices.
            foreach (var series in _pie.ChartSeries)
            {
                foreach (var seriesPoint in series.SeriesPoints)
                {
                    switch (seriesPoint)
                    {
                        case ColorPoint point:
                            point.Dispose();
                            break;
                    }
                }
            }
            // The chart carries at most one series; any earlier one is dropped here.
            _pie.ChartSeries.Clear();
            // Passing null leaves the chart empty; Clear and DisposeControl rely on this to
            // release the current points.
            if (points != null)
            {
                _pie.ChartSeries.Add(CreateSeries(points, palette, measure));
            }
        }
        /// <summary>
        /// Get all point list
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IPointList> GetPointList()
        {
            // Each PointList wraps the live series rather than a copy, so setting Text or Visible
            // on a returned item changes the chart directly.
            List<PointList> retVal = new List<PointList>();
            foreach (var series in _pie.ChartSeries)
            {
                retVal.Add(new PointList(series));
            }
            return retVal;
        }
        /// <summary>
        /// Get underlying chart
        /// </summary>
        /// <returns></returns>
        protected override DevComponents.DotNetBar.Charts.BaseChart GetChart()
        {
            return _pie;
        }
        /// <summary>
        /// Disposes control
        /// </summary>
        protected override void DisposeControl()
        {
            // The guard skips the chart teardown when the control has already been disposed,
            // because _pie is null afterwards.
            if (_pie != null)
            {
                // Releases the ColorPoint handlers before any chart object is disposed.
                SetPoints(null);
                // The panel's effective style and default visual styles are released before the
                // panel itself is disposed.
                if (_pie.ChartPanel != null)
                {
                    _pie.ChartPanel.EffectivePanelStyle.Dispose();
                    ChartControl.DisposeDefaultVisualStyle(_pie.ChartPanel.DefaultVisualStyles);
                    _pie.ChartPanel.DefaultVisualStyles = null;
                    _pie.ChartPanel.EffectiveContainerStyles.InvalidateStyles();
                    _pie.ChartPanel?.Dispose();
                }
                // Legend items are disposed one by one before the legend that owns them.
                foreach (var item in _pie.Legend.LegendItems)
                {
                    item.InvalidateStyle();
                    item.Dispose();
                }
                _pie.Legend.EffectiveItemStyles.InvalidateStyles();
                _pie.Legend.EffectiveStyles.InvalidateStyles();
                _pie.Legend?.Dispose();
                _pie.SubSliceVisualLayout.Dispose();
                _pie.HScrollBar.InvalidateStyle();
                _pie.VScrollBar.InvalidateStyle();
                _pie.ChartVisualStyle.Dispose();
                _pie.EffectiveChartStyle.Dispose();
                _pie.EffectiveContainerStyles.InvalidateStyles();
                _pie.EffectivePieCenterStyle.InvalidateStyles();
                // The pie is disposed only after its sub-objects, and nulling it marks the control
                // as disposed.
                _pie.Dispose();
                _pie = null;
            }
            // The Background objects are disposed only after the pie that used them, so none is
            // released while still assigned to a live style.
            foreach (var dispose in _disposes)
            {
                dispose?.Dispose();
            }
        }
        /// <summary>
        /// If no list is given, a local one is created and its entries are not disposed by this
        /// class.
        /// </summary>
        private static DevComponents.DotNetBar.Charts.PieChart CreatePie(Color[] palette = null, List<IDisposable> disposes = null)
        {
            if (disposes == null)
            {
                disposes = new List<IDisposable>();
            }
            // Chart and container get opaque white backgrounds; the legend's is white with alpha
            // 200, so the chart shows through it slightly.
            Background backgroundChart = new Background();
            backgroundChart.Color1 = Color.White;
            disposes.Add(backgroundChart);
            Background backgroundContainer = new Background();
            backgroundContainer.Color1 = Color.White;
            disposes.Add(backgroundContainer);
            Background backgroundLegend = new Background();
            backgroundLegend.Color1 = Color.FromArgb(200, 255, 255, 255);
            disposes.Add(backgroundLegend);
            DevComponents.DotNetBar.Charts.PieChart retVal = new DevComponents.DotNetBar.Charts.PieChart();
            if (palette == null)
            {
                palette = Colors.Gray.Palette;
            }
            retVal.CustomPalette = palette;
            retVal.PaletteGroup = PaletteGroup.Alternative1;
            // The default background is recorded for disposal before it is replaced, because no
            // reference to it remains after the assignment. The same pattern is used for the
            // container and legend backgrounds.
            disposes.Add(retVal.ChartVisualStyle.Background);
            retVal.ChartVisualStyle.Background = backgroundChart;
            retVal.ChartVisualStyle.Padding = new Padding(6);
            retVal.ChartVisualStyle.BorderThickness = new Thickness(0);
            retVal.ContainerVisualStyles.Default.Padding = new Padding(0);
            disposes.Add(retVal.ContainerVisualStyles.Default.Background);
            retVal.ContainerVisualStyles.Default.Background = backgroundContainer;
            retVal.ContainerVisualStyles.Default.BorderThickness = new Thickness(0);
            retVal.ContainerVisualStyles.Default.DropShadow.Enabled = Tbool.False;
            retVal.Legend.Visible = true;
            retVal.Legend.Placement = Placement.Right;
            retVal.Legend.Alignment = Alignment.BottomCenter;
            // This second assignment overrides the BottomCenter value set just above, so the
            // legend sits middle-right.
            retVal.Legend.Alignment = Alignment.MiddleRight;
            retVal.Legend.AlignVerticalItems = true;
            retVal.Legend.Direction = DevComponents.DotNetBar.Charts.Direction.TopToBottom;
            retVal.Legend.TrackingMode = LegendTrackingMode.FullTrackingEnabled;
            retVal.Legend.MaxVerticalPct = 90;
            retVal.Legend.ShowPieSeriesInLegend = true;
            retVal.Legend.ChartLegendVisualStyles.Default.Padding = new Padding();
            retVal.Legend.ChartLegendVisualStyles.Default.Margin = new Padding(4);
            disposes.Add(retVal.Legend.ChartLegendVisualStyles.Default.Background);
            retVal.Legend.ChartLegendVisualStyles.Default.Background = backgroundLegend;
            retVal.Legend.ChartLegendVisualStyles.Default.BorderThickness = new Thickness(0);
            retVal.Legend.ChartLegendItemVisualStyles.Default.TextColor = System.Drawing.Color.Black;
            retVal.Legend.AlignVerticalItems = true;
            retVal.MaxDetachedOffset = 20;
            retVal.MouseClickSliceAction = MouseClickSliceAction.ExplodeSlice;
            retVal.MouseDoubleClickSliceAction = MouseDoubleClickSliceAction.DetachSliceAtMouse;
            retVal.PieSelectionMode = PieSelectionMode.SingleSlice;
            retVal.EnableDragDetach = Tbool.True;
            retVal.IsExploded = false;
            retVal.SubSliceVisualLayout.SliceLabelVisibility = DevComponents.DotNetBar.Charts.Style.SliceLabelVisibility.OuterValue | DevComponents.DotNetBar.Charts.Style.SliceLabelVisibility.Center;
            retVal.ShowSliceLabelsOnEntry = false;
            retVal.SliceLabelOverlapMode = SliceLabelOverlapMode.Overlap;
            retVal.CenterLabelVisibility = DevComponents.DotNetBar.Charts.Style.CenterLabelVisibility.None;
            retVal.InnerRadius = 0.3;
            retVal.Name = Constants.Actions.Chart;
            return retVal;
        }
        private static PieSeries CreateSeries(IEnumerable<PiePoint> points,
            Color[] palette = null,
            ChartMeasure? measure = null)
        {
            PieSeries series = new PieSeries();
            // A fresh Guid per call gives each series its own identity even when it is rebuilt
            // from the same points; PointList.Guid casts this Tag back.
            series.Tag = Guid.NewGuid();
            series.SeriesType = SeriesType.Pie;
            series.Name = Constants.Actions.Chart;
            System.Drawing.Color? mousseOver;
            System.Drawing.Color? selected;
            // This compares array references, so only the gray palette array itself gets the blue
            // hover and selection colours; another array holding the same colours gets none.
            if (palette == Colors.Gray.Palette)
            {
                mousseOver = Colors.Blue.Light;
                selected = Colors.Blue.Normal;
            }
            else
            {
                mousseOver = null;
                selected = null;
            }
            // Index into the palette, wrapping to 0 after the last entry. With 3 colours and 5
            // points it takes 0, 1, 2, 0, 1. The palette must not be empty, or palette[0] is out
            // of range.
            int i = 0;
            // The largest value takes the first palette colour. OrderByDescending is stable, so
            // equal values keep their input order.
            foreach (var point in points.OrderByDescending(p => p.Value))
            {
                series.SeriesPoints.Add(new ColorPoint(point, palette[i], mousseOver, selected, measure));
                if (i < palette.Length - 1)
                {
                    i++;
                    continue;
                }
                i = 0;
            }
            return series;
        }
        /// <summary>
        /// Clears the pie chart
        /// </summary>
        public override void Clear()
        {
            SetPoints(null);
        }
        /// <summary>
        /// Call when need invalidate rener of chart
        /// </summary>
        public void InvalidateRender()
        {
            _pie.InvalidateRender();
        }
        class PointList : IPointList
        {
            /// <summary>
            /// The wrapped series; the constructor rejects null, so the members below can
            /// dereference it directly.
            /// </summary>
            private PieSeries _series;
            /// <summary>
            /// This casts series.Tag, which CreateSeries sets to a new Guid for series created
            /// here.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)_series.Tag; }
            }

            public string Text
            {
                get
                {
                    return _series.LegendText;
                }
                set
                {
                   _series.LegendText = value;
                }
            }

            public bool Visible
            {
                get
                {
                    return _series.Visible;
                }
                set
                {
                    _series.Visible = value;
                }
            }

            public PointList(PieSeries series)
            {
                if (series == null)
                {
                    throw new ArgumentNullException(nameof(series));
                }
                _series = series;
            }

        }
        /// <summary>
        /// A pie slice that mirrors one PiePoint. Its colours are derived once in the constructor,
        /// and it stays subscribed to the point until Dispose.
        /// </summary>
        class ColorPoint : PieSeriesPoint, IDisposable
        {
            private ChartMeasure? _measure;
            private Func<double, string> _formatter;
            private Color _paletteColor = System.Drawing.Color.Empty;
            private PiePoint _point;
            /// <summary>
            /// New instance
            /// </summary>
            /// <param name="point"></param>
            /// <param name="paletteColor"></param>
            /// <param name="mousseOverColor"></param>
            /// <param name="selectedColor"></param>
            /// <param name="measure"></param>
            public ColorPoint(
                PiePoint point,
                Color paletteColor,
                System.Drawing.Color? mousseOverColor = null,
                System.Drawing.Color? selectedColor = null,
                ChartMeasure? measure = null)
            {
                if (point == null)
                {
                    throw new ArgumentNullException(nameof(point));
                }
                _measure = measure;
                // The measure's formatter is used for legend text only when the point has no
                // Formatter of its own.
                _formatter = _measure != null ? ChartControl.GetFormatter(_measure.Value) : null;
                _point = point;
                // This subscription keeps the slice tied to the point until Dispose removes it,
                // which SetPoints does before replacing the series.
                _point.PropertyChanged += PropertyChanged;
                _paletteColor = paletteColor;
                System.Drawing.Color color;
                // A colour set on the point overrides the palette colour assigned by CreateSeries.
                if (point.Color.HasValue)
                {
                    color = point.Color.Value;
                }
                else
                {
                    color = _paletteColor;
                }
                HSLColor hslColor = new HSLColor(color);
                // The luminosity is raised by 30 for the hover shade; after the later reduction of
                // 45 it ends 15 below the base, which gives a darker selected shade.
                hslColor.Luminosity += 30;
                System.Drawing.Color selectedMouseOvercolor;
                // A supplied hover colour, which only the gray palette provides, is used only when
                // the point has no colour of its own; otherwise the lightened shade is used.
                if (mousseOverColor != null)
                {
                    if (point.Color == null)
                    {
                        selectedMouseOvercolor = mousseOverColor.Value;
                    }
                    else
                    {
                        selectedMouseOvercolor = (System.Drawing.Color)hslColor;
                    }
                }
                else
                {
                    selectedMouseOvercolor = (System.Drawing.Color)hslColor;
                }
                // This value is replaced further down, where SelectedMouseOver's Color1 is set to
                // selectedMouseOverFill.
                SliceVisualStyles.SelectedMouseOver.Background.Color1 = (System.Drawing.Color)hslColor;
                hslColor.Luminosity -= 45;
                System.Drawing.Color selectedcolor;
                System.Drawing.Color selectedMouseOverFill;
                // A supplied selected colour is used only for points without their own colour, and
                // then the selected-hover fill reuses the hover colour. In the other cases the
                // darker shade marks selection and selected-hover shows the base colour.
                if (selectedColor != null)
                {
                    if (point.Color == null)
                    {
                        selectedcolor = selectedColor.Value;
                        selectedMouseOverFill = selectedMouseOvercolor;
                    }
                    else
                    {
                        selectedcolor = (System.Drawing.Color)hslColor;
                        selectedMouseOverFill = color;
                    }
                }
                else
                {
                    selectedcolor = (System.Drawing.Color)hslColor;
                    selectedMouseOverFill = color;
                }
                SliceVisualStyles.SelectedMouseOver.Background.HatchFillType = DevComponents.DotNetBar.Charts.Style.HatchFillType.Solid;
                SliceVisualStyles.Default.Background.Color1 = color;
                SliceVisualStyles.MouseOver.Background.Color1 = selectedMouseOvercolor;
                SliceVisualStyles.Selected.Background.Color1 = selectedcolor;
                SliceVisualStyles.Selected.Background.HatchFillType = DevComponents.DotNetBar.Charts.Style.HatchFillType.Solid;
                SliceVisualStyles.SelectedMouseOver.Background.Color1 = selectedMouseOverFill;
                // The legend item's selected background repeats the slice's selected colour as a
                // solid fill, so a selected slice and its legend entry match.
                ChartLegendItemVisualStyles.Selected.Background.Color1 = SliceVisualStyles.Selected.Background.Color1;
                ChartLegendItemVisualStyles.Selected.Background.Color2 = SliceVisualStyles.Selected.Background.Color1;
                ChartLegendItemVisualStyles.Selected.Background.BackFillType = BackFillType.Solid;
                ChartLegendItemVisualStyles.MouseOver.Background.Color1 = Colors.Blue.Light;
                SliceVisualStyles.Default.Border.LineColor = System.Drawing.Color.White;
                // The point's name is both the X value and the outer label; the inner label is
                // blank.
                ValueX = point.Name;
                OuterSliceLabel = point.Name;
                
                InnerSliceLabel = Empty;
                SliceVisualStyles.Default.SliceOuterLabelStyle.TextColor = System.Drawing.Color.Black;
                // The single Y value is wrapped in an object array, as ValueY expects.
                ValueY = new object[] { point.Value };
                UpdateLegendText();
                // The initial visibility comes from the point.
                Visible = point.Visible;
            }

          

            private void PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // On a value change, ValueY is replaced and Visible is flipped twice. That leaves
                // visibility as it was but passes the slice through both states, letting the chart
                // react to the new value; the legend text is then rebuilt with the new number.
                if(e.PropertyName == nameof(PiePoint.Value))
                {
                    ValueY = new object[] { _point.Value };
                    Visible = !Visible;
                    Visible = !Visible;
                    UpdateLegendText();
                }
                else if (e.PropertyName == nameof(PiePoint.Name))
                {
                    UpdateLegendText();
                }
                else if (e.PropertyName == nameof(PiePoint.Color))
                {
                    UpdateLegendText();
                }
                else if (e.PropertyName == nameof(PiePoint.Visible))
                {
                    // Visibility follows the point directly.
                    Visible = _point.Visible;
                }    
        
            }

            /// <summary>
            /// The value shown is DisplayValue when set, otherwise Value. Formatting uses the
            /// point's Formatter first, then the measure's formatter, then plain ToString. Example:
            /// name "A", value 3, no DisplayValue and no formatters gives "A (3)".
            /// </summary>
            private void UpdateLegendText()
            {
                double value = _point.Value;
                if (_point.DisplayValue != null)
                {
                    value = _point.DisplayValue.Value;
                }
                string formattedValue = value.ToString();
                if (_point.Formatter != null)
                {
                    formattedValue = _point.Formatter(value);
                }
                else if (_formatter != null)
                {
                    formattedValue = _formatter(value);
                }
                LegendText = _point.Name + " (" + formattedValue + ")";
            }

            /// <summary>
            /// Removes the handler and nulls the point, so a repeated call skips that step before
            /// the base disposal.
            /// </summary>
            public override void Dispose()
            {
                if (_point != null)
                {
                    _point.PropertyChanged -= PropertyChanged;
                    _point = null;
                }
                base.Dispose();
            }
        }
    }
}
