using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    /// <summary>
    /// A chart that its owner fills in the background: a menu bar with a filter list above the
    /// chart. LoadChart raises DoWork on a worker thread, then RunWorkerCompleted.
    /// Written from its callers (053's analysis screens); no part holds it.
    /// </summary>
    public class BackgroundWorkerChart : UserControl
    {
        private readonly Bar barMenu;
        private readonly ComboBoxItem comboList;
        private readonly Chart.ChartControl chart2;
        private readonly BackgroundWorker worker;
        // True from LoadChart until RunWorkerCompleted has been raised.
        private volatile bool loading;

        public BackgroundWorkerChart()
        {
            comboList = new ComboBoxItem();
            barMenu = new Bar { Dock = DockStyle.Top };
            barMenu.Items.Add(comboList);
            chart2 = new Chart.ChartControl { Dock = DockStyle.Fill };
            Controls.Add(chart2);
            Controls.Add(barMenu);

            worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += (s, e) => DoWork?.Invoke(this, e);
            worker.RunWorkerCompleted += (s, e) =>
            {
                try
                {
                    RunWorkerCompleted?.Invoke(this, e);
                }
                finally
                {
                    loading = false;
                }
            };
        }

        /// <summary>Raised on the worker thread: the owner builds the chart's data here.</summary>
        public event DoWorkEventHandler DoWork;

        /// <summary>Raised when the load ends, whether it finished, failed or was aborted.</summary>
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        /// <summary>The filter list of the menu bar.</summary>
        public ComboBoxItem ComboList => comboList;

        /// <summary>The chart shown.</summary>
        public Chart.ChartControl Chart2 => chart2;

        public bool IsBusy => loading;

        /// <summary>Shows the menu bar (the filter list).</summary>
        public bool ShowBarMenu
        {
            get { return barMenu.Visible; }
            set { barMenu.Visible = value; }
        }

        // The bar's date menu, label option and series button: only their flags are set by the
        // callers, so only the flags are kept.
        public bool ShowbarDateMenu { get; set; }
        public bool ShowLabelOption { get; set; }
        public bool ShowSeriesButton { get; set; }

        /// <summary>
        /// Starts a load unless one is running. With synchronous, returns once the load has ended
        /// (window messages are handled meanwhile, so the work can call back into the window).
        /// </summary>
        public void LoadChart(bool synchronous = false)
        {
            if (loading)
                return;
            loading = true;
            worker.RunWorkerAsync();
            if (synchronous)
            {
                while (loading)
                {
                    if (!InvokeRequired)
                        Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        /// <summary>Asks the running load to stop.</summary>
        public void AbortLoading()
        {
            if (worker.IsBusy)
                worker.CancelAsync();
        }

        /// <summary>Removes every chart shown.</summary>
        public void ClearChart()
        {
            chart2.ClearAllCharts();
        }
    }
}
