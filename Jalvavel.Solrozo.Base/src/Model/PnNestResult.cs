using System;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    ///     Represents a nest result for one formatkey
    /// </summary>
    [Serializable, DebuggerDisplay(@"Key={this.Key}, NestingKey={this.NestingKey}, Qty={this.Qty}, PartKey={this.PartKey}")]
    public class PnNestResult
    {
        #region Public Properties

        /// <summary>
        ///     The instance key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        ///     Left qty to nest
        /// </summary>
        public int LeftQty { get; set; }

        /// <summary>
        ///     the nesting key to look for
        /// </summary>
        public string NestingKey { get; set; }

        /// <summary>
        ///     The Plm key to link it to its part
        /// </summary>
        public string PartKey { get; set; }

        /// <summary>
        ///     The qty nested in the this bar
        /// </summary>
        public int Qty { get; set; }

        /// <summary>
        ///     Right qty to nest
        /// </summary>
        public int RightQty { get; set; }

        /// <summary>
        /// Whether this nest is part of a partset or not
        /// </summary>
        public bool IsPartSet { get; set; }

        #endregion Public Properties
    }
}
