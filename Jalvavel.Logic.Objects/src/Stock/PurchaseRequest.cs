/*
 * Holds one purchase request as a data object: its key, number, status, three free-text comments
 * and production-change value, plus a link to a company and optional links to a project, contract
 * and nesting. Each link is kept twice, as an id and as a loaded object, and nothing here keeps
 * the two in step. The request's detail lines and status history sit in two list properties.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Fabjob;
using ZalneBex.Enums.Stock;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}, Number={this.Number}")]
    public class PurchaseRequest : IPurchaseRequest
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public int CompanyId { get; set; }
        public ICompany Company { get; set; }
        public int? ProjectId { get; set; }
        public IProject Project { get; set; }
        public int? ContractId { get; set; }
        public IContract Contract { get; set; }
        public int? NestingId { get; set; }
        public INesting Nesting { get; set; }
        public DateTime CreationDateTime { get; set; }
        public PurchaseRequestStatusValue Status { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        public FabjobStatusValue FabJobStatus { get; set; }
        public PurchaseRequestDetailList Details { get; set; }
        public PurchaseRequestStatusList Statuses { get; set; }
        public bool HasImportedDetails { get; set; }
        public PurchaseRequestProductionChange ProductionChange { get; set; }

        public PurchaseRequest()
            : base()
        {
            // Both lists start empty, so a new request can take details and statuses without a
            // null check, though the public setters can still replace them.
            this.Details = new PurchaseRequestDetailList();
            this.Statuses = new PurchaseRequestStatusList();
        }
    }
}
