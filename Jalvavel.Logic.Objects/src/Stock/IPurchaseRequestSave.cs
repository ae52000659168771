/*
 * Id-only save shape of a purchase request header: company, optional project, contract and
 * nesting, number, creation date, status, comments and production change. It carries no fab job
 * status, detail lines or status history.
 */
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Fabjob;
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestSave : ILogicObject
    {
        int Id { get; set; }
        int CompanyId { get; set; }
        int? ProjectId { get; set; }
        int? ContractId { get; set; }
        int? NestingId { get; set; }
        string Number { get; set; }
        DateTime CreationDateTime { get; set; }
        PurchaseRequestStatusValue Status { get; set; }
        string Comment1 { get; set; }
        string Comment2 { get; set; }
        string Comment3 { get; set; }
        PurchaseRequestProductionChange ProductionChange { get; set; }
    }
}
