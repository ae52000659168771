using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    ///     Holds informations of bar running time
    /// </summary>
    [DebuggerDisplay(@"BarGuid={this.BarGuid}, TotalTime={this.TotalTime}, CuttingTime={this.CuttingTime}, MarkingTime={this.MarkingTime}, DrillingTime={this.DrillingTime}")]
    public class PnTimeInfo
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets the bar GUID.
        /// </summary>
        /// <value>
        ///     The bar GUID.
        /// </value>
        public string BarGuid { get; set; }

        /// <summary>
        ///     Time used to cut.
        /// </summary>
        /// <value>
        ///     The cutting time.
        /// </value>
        public double CuttingTime { get; set; }

        /// <summary>
        ///     Time used to drill
        /// </summary>
        public double DrillingTime { get; set; }

        /// <summary>
        ///     Time used to mark
        /// </summary>
        public double MarkingTime { get; set; }

        /// <summary>
        ///     Time used to put toolchange
        /// </summary>
        public double ToolChangeTime { get; set; }

        /// <summary>
        ///     Time used to put hold downs
        /// </summary>
        public double HoldDownTime { get; set; }

        /// <summary>
        ///     Time used to scribe
        /// </summary>
        public double ScribingTime { get; set; }

        /// <summary>
        ///     Time used for rounders
        /// </summary>
        public double MillingTime { get; set; }

        /// <summary>
        ///     Gets or sets the total time.
        /// </summary>
        /// <value>
        ///     The total time.
        /// </value>
        public double TotalTime { get; set; }

        #endregion Public Properties
    }
}
