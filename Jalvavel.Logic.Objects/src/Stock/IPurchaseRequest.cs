/*
 * Purchase request header as read, with its company, optional project, contract and nesting as
 * both ids and objects, status and fab job status, comments, detail lines and status history.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Fabjob;
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequest : ILogicObject
    {
        int Id { get; set; }
        string Number { get; set; }
        int CompanyId { get; set; }
        ICompany Company { get; set; }
        int? ProjectId { get; set; }
        IProject Project { get; set; }
        int? ContractId { get; set; }
        IContract Contract { get; set; }
        int? NestingId { get; set; }
        INesting Nesting { get; set; }
        DateTime CreationDateTime { get; set; }
        PurchaseRequestStatusValue Status { get; set; }
        string Comment1 { get; set; }
        string Comment2 { get; set; }
        string Comment3 { get; set; }
        FabjobStatusValue FabJobStatus { get; set; }
        PurchaseRequestDetailList Details { get; set; }
        PurchaseRequestStatusList Statuses { get; set; }
        /// <summary>
        /// A stored flag, not computed from Details, so nothing keeps it in step with the list's
        /// contents.
        /// </summary>
        bool HasImportedDetails { get; set; }
        PurchaseRequestProductionChange ProductionChange { get; set; }
    }
}
