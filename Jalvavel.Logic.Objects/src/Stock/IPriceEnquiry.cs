/*
 * Price enquiry header as read: company, optional project and contract with their names and
 * descriptions, number, deadline, delivery date, comments, status, creation and modification audit
 * fields, and flags about details and responses.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPriceEnquiry : ILogicObject
    {
        int Id { get; set; }
        int CompanyId { get; set; }
        int? ProjectId { get; set; }
        string ProjectName { get; set; }
        string ProjectDescription { get; set; }
        int? ContractId { get; set; }
        string ContractName { get; set; }
        string ContractDescription { get; set; }
        string Number { get; set; }
        /// <summary>
        /// ResponseDeadline is a string while DeliveryDate is a DateTime?, so no date parsing or
        /// checking happens for the deadline here.
        /// </summary>
        string ResponseDeadline { get; set; }
        DateTime? DeliveryDate { get; set; }
        string Comment1 { get; set; }
        string Comment2 { get; set; }
        string Comment3 { get; set; }
        PriceEnquiryStatusValue Status { get; set; }
        DateTime? CreationDateTime { get; set; }
        string CreationUserName { get; set; }
        DateTime? ModificationDateTime { get; set; }
        string ModificationUserName { get; set; }
        /// <summary>
        /// HasDetails and HasPriceResponse are stored flags, not computed from any collection.
        /// </summary>
        bool HasDetails { get; set; }
        bool HasPriceResponse { get; set; }
        PriceEnquiryProductionChange ProductionChange { get; set; }
    }
}
