/*
 * Extends GadgetParams with a point list and a chart. Assigning a different point list raises
 * PointListChanged.
 */
using ElnoRa.Chart;
using System;

namespace Jalvavel.Processes.Plm.Analysis
{
    [System.Diagnostics.DebuggerDisplay("SerieName={this.Serie.Name}, {this.DebuggerDisplay,nq}")]
    public class GadgetSerieParams : GadgetParams
    {
        private IPointList pointList;

        public event EventHandler PointListChanged;

        public IPointList PointList

        {
            get { return pointList; }
            set {
                // For an interface type, != compares references, so assigning the same instance
                // again raises no event.
                if (pointList != value)
                {
                    pointList = value;
                    // The event fires after the field is updated, so handlers already see the new
                    // list.
                    PointListChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        public ElnoRa.Chart.BaseChart Chart
        {
            get;
            set;
        }
    }
}
