/*
 * Values written when saving a price enquiry header: company, optional project and contract ids,
 * number, response deadline, optional delivery date, three comments, status and production change.
 */
using System;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}")]
    public class PriceEnquirySave : IPriceEnquirySave, ILogicObject
    {
        /// <summary>
        /// Id is the key PriceEnquirySaveKeyList takes for each item, so it must be unique within
        /// one such list.
        /// </summary>
        public int Id { get; set; }
        public int CompanyId { get; set; }
        public int? ProjectId { get; set; }
        public int? ContractId { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// The response deadline is a string, not a DateTime, so no date parsing or checking
        /// happens here.
        /// </summary>
        public string ResponseDeadline { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        public PriceEnquiryStatusValue Status { get; set; }
        public PriceEnquiryProductionChange ProductionChange { get; set; }
    }
}
