
/*
 * A disposable chart wrapper that exposes its DotNetBar BaseChart, a settable Title, a Clear
 * method and its IPointList series.
 */
using System;
using System.Collections.Generic;

namespace ElnoRa.Chart {
    public interface IChart : IDisposable {
        DevComponents.DotNetBar.Charts.BaseChart GetChart();

        string Title { get; set; }

        void Clear();

        IEnumerable<IPointList> GetPointList();
    }
}
