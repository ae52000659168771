/*
 * Carries the flat, storable form of a purchase request. It has the same scalar fields as
 * PurchaseRequest, but only bare ids in place of loaded company, project, contract and nesting
 * objects, and no detail or status lists.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    using ValvoNia;
    using System.Diagnostics;
    [DebuggerDisplay("Id={this.Id}")]
    public class PurchaseRequestSave : IPurchaseRequestSave
    {
        public int Id { get; set; }
        public int CompanyId { get; set; }
        public int? ProjectId { get; set; }
        public int? ContractId { get; set; }
        public int? NestingId { get; set; }
        public string Number { get; set; }
        public DateTime CreationDateTime { get; set; }
        public PurchaseRequestStatusValue Status { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        public PurchaseRequestProductionChange ProductionChange { get; set; }
    }
}
