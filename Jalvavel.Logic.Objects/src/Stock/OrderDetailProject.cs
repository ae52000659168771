/*
 * Allocates part of an order line's quantity to a project, contract or nesting, keyed by
 * OrderDetailId. The Id and InsertKey shown by the debugger display come from the
 * LogicObjectInsert base. Clone returns a shallow copy for duplicating an allocation.
 */
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}, InsertKey={this.InsertKey}, OrderDetailId={this.OrderDetailId}, ProjectId={this.ProjectId}, ContractId={this.ContractId}, NestingId={this.NestingId}, NestingNumber={this.NestingNumber}, Quantity={this.Quantity}")]
    public class OrderDetailProject : LogicObjectInsert, IOrderDetailProject
    {
        #region Properties
        public int OrderDetailId { get; set; }

        public int? ProjectId { get; set; }
        public Project Project { get; set; }

        public int? ContractId { get; set; }
        public Contract Contract { get; set; }

        public int? NestingId { get; set; }
        public int? NestingNumber { get; set; }

        public double Quantity { get; set; }

        public OrderDetailProjectProductionChange ProductionChange { get; set; }

        public int? PurchaseRequestNestingId { get; set; }

        /// <summary>
        /// Both nesting statuses are raw nullable ints, one for the purchase request nesting and
        /// one for this allocation.
        /// </summary>
        public int? PurchaseRequestNestingStatus { get; set; }
        public int? OrderDetailProjectNestingStatus { get; set; }

        /// <summary>
        /// OrderId is nullable even though OrderDetailId is a required int.
        /// </summary>
        public int? OrderId { get; set; }
        #endregion

        #region Constructor
        public OrderDetailProject()
        {

        }
        #endregion

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: value properties are duplicated, but the copy
            // shares the same Project and Contract objects with the original. The as-cast always
            // succeeds because the class implements IOrderDetailProject.
            return this.MemberwiseClone() as IOrderDetailProject;
        }
    }
}
