using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Heat number data object; TrackingId links it to one tracking and Id is its key in
    /// HeatKeyList.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Number={this.Number}")]
    public class Heat : IHeat
    {
        /// <summary>
        /// implements IHeat
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// implements IHeat
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// implements IHeat
        /// </summary>
        public int TrackingId { get; set; }

        /// <summary>
        /// implements IHeat
        /// </summary>
        public string CheckNumber { get; set; }
    }
}
