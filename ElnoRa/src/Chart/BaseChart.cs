namespace ElnoRa.Chart;

using Core = ValvoNia;
using System;
using System.Drawing;
using Drawing = ValvoNia.UI.Constants.Colors;

/// <summary>
/// Provides a base implementation for charts.
/// </summary>
public abstract class BaseChart : IChart, IDisposable
{
    #region Fields

    /// <summary>
    /// The title
    /// </summary>
    private string title;

    /// <summary>
    /// The palette
    /// </summary>
    private Color[] palette;

    /// <summary>
    /// The is disposed
    /// </summary>
    private bool isDisposed;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Gets a value indicating whether this instance is disposed.
    /// </summary>
    /// <value><c>true</c> if this instance is disposed; otherwise, <c>false</c>.</value>
    public bool Disposed
    {
        get
        {
            return isDisposed;
        }

        private set
        {
            isDisposed = value;
        }
    }

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    /// <value>The title.</value>
    public string Title
    {
        get
        {
            return title;
        }

        set
        {
            // Assigning the value already held does nothing, so the chart's title is rebuilt only
            // when the text actually changes.
            if (title != value)
            {
                title = value;
                // The static helper is passed this instance as an IChart, so it reaches the
                // control through the explicit interface method, which forwards to the abstract
                // GetChart.
                UpdateTilte(this, title);
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="BaseChart"/> is visible.
    /// </summary>
    /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
    public bool Visible
    {
        get { return GetChart().Visible; }
        set { GetChart().Visible = value; }
    }

    /// <summary>
    /// Gets the palette.
    /// </summary>
    /// <value>The palette.</value>
    public Color[] Palette
    {
        get
        {
            return palette;
        }
    }

    #endregion Properties

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseChart"/> class.
    /// </summary>
    /// <param name="palette">The palette.</param>
    public BaseChart(Color[] palette)
    {
        this.palette = palette;
    }

    #region Methods

    /// <summary>
    /// Gets the chart.
    /// </summary>
    /// <returns>The chart.</returns>
    protected abstract DevComponents.DotNetBar.Charts.BaseChart GetChart();

    /// <summary>
    /// Clears the chart.
    /// </summary>
    public abstract void Clear();

    /// <summary>
    /// Gets the point list.
    /// </summary>
    /// <returns>The point list.</returns>
    public abstract System.Collections.Generic.IEnumerable<IPointList> GetPointList();

    /// <summary>
    /// Disposes the control.
    /// </summary>
    protected abstract void DisposeControl();

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
        // The flag makes repeated Dispose calls harmless; DisposeControl runs at most once per
        // instance.
        if (!Disposed)
        {
            DisposeControl();

            // The flag is set only after DisposeControl returns, so if that call throws, a later
            // Dispose will try again.
            Disposed = true;
        }
    }

    /// <summary>
    /// Gets the chart.
    /// </summary>
    /// <returns>The chart.</returns>
    DevComponents.DotNetBar.Charts.BaseChart IChart.GetChart()
    {
        return GetChart();
    }

    /// <summary>
    /// Updates the chart title.
    /// </summary>
    /// <param name="chart">The chart.</param>
    /// <param name="title">The title.</param>
    /// <exception cref="ArgumentNullException">chart</exception>
    public static void UpdateTilte(IChart chart, string title)
    {
        if (chart == null)
        {
            throw new ArgumentNullException("chart");
        }

        // A null title removes the chart title, while any other text, including an empty string,
        // creates or updates it.
        if (title != null)
        {
            DevComponents.DotNetBar.Charts.ChartTitle chartTitle = null;

            // Only the first entry in Titles is managed here; a new title is styled once on
            // creation, and later calls change only its text.
            if (chart.GetChart().Titles.Count == 0)
            {
                var font = chart.GetChart().ChartControl.Font;

                chartTitle = new DevComponents.DotNetBar.Charts.ChartTitle();

                chartTitle.XyAlignment = DevComponents.DotNetBar.Charts.XyAlignment.Top;

                // The title is two points larger than the control's font and bold; with a 9-point
                // control font it is drawn at 11 points.
                chartTitle.ChartTitleVisualStyle.Font = new Font(font.FontFamily, font.SizeInPoints + 2, FontStyle.Bold);
                chartTitle.ChartTitleVisualStyle.Alignment = DevComponents.DotNetBar.Charts.Style.Alignment.TopLeft;
                chartTitle.ChartTitleVisualStyle.TextColor = Drawing.Blue.Normal;
                chartTitle.ChartTitleVisualStyle.Padding = new DevComponents.DotNetBar.Charts.Style.Padding(0, 0, 0, 25); ;

                chart.GetChart().Titles.Add(chartTitle);
            }
            else
            {
                chartTitle = chart.GetChart().Titles[0];
            }

            chartTitle.Text = title;
        }
        else
        {
            // The title is removed only when it is the sole entry, so a chart holding several
            // titles keeps them all.
            if (chart.GetChart().Titles.Count == 1)
            {
                chart.GetChart().Titles.RemoveAt(0);
            }
        }
    }

    #endregion Methods
}
