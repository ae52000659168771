/*
 * Id-only save shape of a price enquiry header, without the names, descriptions, audit fields and
 * flags that IPriceEnquiry carries.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPriceEnquirySave : ILogicObject
    {
        int Id { get; set; }
        int CompanyId { get; set; }
        int? ProjectId { get; set; }
        int? ContractId { get; set; }
        string Number { get; set; }
        string ResponseDeadline { get; set; }
        DateTime? DeliveryDate { get; set; }
        string Comment1 { get; set; }
        string Comment2 { get; set; }
        string Comment3 { get; set; }
        PriceEnquiryStatusValue Status { get; set; }
        PriceEnquiryProductionChange ProductionChange { get; set; }
    }
}
