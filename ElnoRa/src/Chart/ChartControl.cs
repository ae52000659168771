using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.UI;

namespace ElnoRa.Chart
{
    /// <summary>
    /// Shows the DotNetBar charts of <see cref="IChart"/> wrappers (<see cref="Pie.PieChart"/>),
    /// with a wait animation while their data loads.
    /// </summary>
    public class ChartControl : DevComponents.DotNetBar.Charts.ChartControl
    {
        private WaitAnim waitAnim;
        private DevComponents.DotNetBar.ButtonX btnPrevious;
        private DevComponents.DotNetBar.ButtonX btnNext;

        public ChartControl()
        {
            waitAnim = new WaitAnim(this);
            btnPrevious = new DevComponents.DotNetBar.ButtonX { Text = "<", Dock = DockStyle.Left, Width = 20, Visible = false };
            btnNext = new DevComponents.DotNetBar.ButtonX { Text = ">", Dock = DockStyle.Right, Width = 20, Visible = false };
            btnPrevious.Click += (s, e) => PreviousButtonClick?.Invoke(this, EventArgs.Empty);
            btnNext.Click += (s, e) => NextButtonClick?.Invoke(this, EventArgs.Empty);
            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
        }

        /// <summary>
        /// Raised by the navigation buttons, shown with <see cref="SetNavButtonsVisibility"/>.
        /// </summary>
        public event EventHandler NextButtonClick;
        public event EventHandler PreviousButtonClick;

        public void SetNavButtonsVisibility(bool visible)
        {
            btnNext.Visible = visible;
            btnPrevious.Visible = visible;
        }

        /// <summary>
        /// Removes every chart shown.
        /// </summary>
        public void ClearAllCharts()
        {
            ChartPanel.ChartContainers.Clear();
        }

        public bool EnableWaitAnim
        {
            get { return waitAnim != null && waitAnim.Enabled; }
            set
            {
                if (waitAnim != null)
                {
                    waitAnim.Enabled = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Shows the chart of the wrapper; with clearCharts the charts shown so far are removed first.
        /// </summary>
        public void SetChart(IChart chart, bool clearCharts = true)
        {
            if (chart == null)
                throw new ArgumentNullException(nameof(chart));

            if (clearCharts)
                ChartPanel.ChartContainers.Clear();

            ChartPanel.ChartContainers.Add(chart.GetChart());
        }

        /// <summary>
        /// The text of a value in the given measure: a count has no decimals, a weight or a time
        /// shows its unit, a percentage its sign. Null where the measure names no unit.
        /// </summary>
        public static Func<double, string> GetFormatter(ChartMeasure measure)
        {
            switch (measure)
            {
                case ChartMeasure.Quantity:
                case ChartMeasure.Count:
                    return value => value.ToString("N0");
                case ChartMeasure.WeightKilo:
                    return value => value.ToString("N0") + " kg";
                case ChartMeasure.WeightTonne:
                    return value => value.ToString("N2") + " t";
                case ChartMeasure.TimeSeconds:
                    return value => value.ToString("N0") + " s";
                case ChartMeasure.TimeMinutes:
                    return value => value.ToString("N0") + " min";
                case ChartMeasure.TimeHours:
                    return value => value.ToString("N2") + " h";
                case ChartMeasure.Percent:
                    return value => value.ToString("N1") + " %";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The title of a value axis in the given measure: what it counts and its unit. Null where
        /// the measure names nothing.
        /// </summary>
        public static string GetTitle(ChartMeasure measure)
        {
            switch (measure)
            {
                case ChartMeasure.Quantity:
                case ChartMeasure.Count:
                    return ValvoNia.Base.Traduction.TradWord("quantité");
                case ChartMeasure.WeightKilo:
                    return ValvoNia.Base.Traduction.TradWord("poids") + " (kg)";
                case ChartMeasure.WeightTonne:
                    return ValvoNia.Base.Traduction.TradWord("poids") + " (t)";
                case ChartMeasure.TimeSeconds:
                    return ValvoNia.Base.Traduction.TradWord("temps") + " (s)";
                case ChartMeasure.TimeMinutes:
                    return ValvoNia.Base.Traduction.TradWord("temps") + " (min)";
                case ChartMeasure.TimeHours:
                    return ValvoNia.Base.Traduction.TradWord("temps") + " (h)";
                case ChartMeasure.Percent:
                    return "%";
                default:
                    return null;
            }
        }

        /// <summary>
        /// What a value in the given measure is plotted as; null where it is plotted as it is, which
        /// holds for every measure here (the formatter shows the same figure with its unit).
        /// </summary>
        public static Func<double, object> GetConverter(ChartMeasure measure)
        {
            return null;
        }

        public static void DisposeDefaultVisualStyle(DevComponents.DotNetBar.Charts.Style.DefaultStyles styles)
        {
            styles?.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (waitAnim != null && waitAnim.Enabled)
                waitAnim.Draw(e.Graphics);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && waitAnim != null)
            {
                waitAnim.Dispose();
                waitAnim = null;
            }
            base.Dispose(disposing);
        }
    }
}
