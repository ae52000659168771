/*
 * Links one order line, by the required OrderDetailId, to an optional project, contract and
 * nesting with a quantity; every link except OrderDetailId is nullable.
 */
using System;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// ICloneable's Clone returns object, so callers must cast the copy back to this type.
    /// </summary>
    public interface IOrderDetailProject : ILogicObjectInsert, ILogicObject, ICloneable
    {
        int OrderDetailId { get; set; }
        int? ProjectId { get; set; }
        Project Project { get; set; }
        int? ContractId { get; set; }
        Contract Contract { get; set; }
        int? NestingId { get; set; }
        int? NestingNumber { get; set; }
        double Quantity { get; set; }
        OrderDetailProjectProductionChange ProductionChange { get; set; }
        int? PurchaseRequestNestingId { get; set; }
        /// <summary>
        /// These three statuses are plain nullable ints rather than enums, so the type checks no
        /// range.
        /// </summary>
        int? PurchaseRequestNestingStatus { get; set; }
        int? OrderDetailProjectNestingStatus { get; set; }
        int? OrderId { get; set; }
    }
}
