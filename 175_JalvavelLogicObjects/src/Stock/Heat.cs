using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Common;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Heat interface
    /// </summary>
    public interface IHeat : ILogicObject
    {
        /// <summary>
        /// Gets or sets identifier
        /// </summary>
        int Id { get; set; } 

        /// <summary>
        /// Gets or sets heat number
        /// </summary>
        string Number { get; set; }

        /// <summary>
        /// Gets or sets tracking identifier 
        /// </summary>
        int TrackingId { get; set; }

        /// <summary>
        /// Gets or sets check number
        /// </summary>
        string CheckNumber { get; set; }
    }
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
