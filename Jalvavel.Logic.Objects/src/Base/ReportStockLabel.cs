/*
 * Plain data object for one stock label in a report. It holds a guid, a type and keys, display
 * texts and a code, and a quantity. It also holds optional stock article, location, size, weight
 * and plate offcut values, and it has no logic.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Guid={this.Guid}, Type={this.Type}, Key={this.Key}, Text={this.Text}, Quantity={this.Quantity}")]
    public class ReportStockLabel : IReportStockLabel, ILogicObject
    {
        #region Public Properties

        public int Id
        {
            get; set;
        }

        public string Guid { get; set; }

        public string Type { get; set; }

        public int Key { get; set; }

        public int? Key1 { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// The property is typed as object, so any payload can be stored in it, and nothing here
        /// checks its shape.
        /// </summary>
        public object QRCodeData { get; set; }

        public string Code { get; set; }

        public int Quantity { get; set; }

        public int? StockarticleId { get; set; }

        public int? LocationId { get; set; }

        public double? Length { get; set; }

        public double? Width { get; set; }

        public double? Weight { get; set; }

        public int? PlateOffcutId { get; set; }

        #endregion Public Properties
    }
}
