/*
 * Holds one price enquiry's header as plain properties over private fields, with no checks or
 * derived values. Next to the optional project and contract ids it keeps their names and
 * descriptions as separate strings, which are not filled from the ids here, so the two can
 * disagree if only one side is set. Creation and modification times are nullable, and two bool
 * flags record whether details and price responses exist.
 */
using System;
using System.Diagnostics;

using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
	[DebuggerDisplay("Id={this.Id}")]
	public class PriceEnquiry : IPriceEnquiry, ILogicObject
	{
		int id;
		/// <summary>
		/// PriceEnquiry.Id
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		int companyId;
		/// <summary>
		/// PriceEnquiry.CompanyId
		/// </summary>
		public int CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}
		int? projectId;
		/// <summary>
		/// PriceEnquiry.ProjectId
		/// </summary>
		public int? ProjectId
		{
			get { return projectId; }
			set { projectId = value; }
		}
		string projectName;
		/// <summary>
		/// PriceEnquiry.ProjectName
		/// </summary>
		public string ProjectName
		{
			get { return projectName; }
			set { projectName = value; }
		}
		string projectDescription;
		/// <summary>
		/// PriceEnquiry.ProjectDescription
		/// </summary>
		public string ProjectDescription
		{
			get { return projectDescription; }
			set { projectDescription = value; }
		}
		int? contractId;
		/// <summary>
		/// PriceEnquiry.ContractId
		/// </summary>
		public int? ContractId
		{
			get { return contractId; }
			set { contractId = value; }
		}
		string contractName;
		/// <summary>
		/// PriceEnquiry.ContractName
		/// </summary>
		public string ContractName
		{
			get { return contractName; }
			set { contractName = value; }
		}
		string contractDescription;
		/// <summary>
		/// PriceEnquiry.ContractDescription
		/// </summary>
		public string ContractDescription
		{
			get { return contractDescription; }
			set { contractDescription = value; }
		}
		string number;
		/// <summary>
		/// PriceEnquiry.Number
		/// </summary>
		public string Number
		{
			get { return number; }
			set { number = value; }
		}
		/// <summary>
		/// Held as a string rather than a date, so the deadline is never parsed or compared here,
		/// unlike DeliveryDate just below.
		/// </summary>
		string responseDeadline;
		/// <summary>
		/// PriceEnquiry.ResponseDeadline
		/// </summary>
		public string ResponseDeadline
		{
			get { return responseDeadline; }
			set { responseDeadline = value; }
		}
		DateTime? deliveryDate;
		/// <summary>
		/// PriceEnquiry.DeliveryDate
		/// </summary>
		public DateTime? DeliveryDate
		{
			get { return deliveryDate; }
			set { deliveryDate = value; }
		}
		string comment1;
		/// <summary>
		/// PriceEnquiry.Comment1
		/// </summary>
		public string Comment1
		{
			get { return comment1; }
			set { comment1 = value; }
		}
		string comment2;
		/// <summary>
		/// PriceEnquiry.Comment2
		/// </summary>
		public string Comment2
		{
			get { return comment2; }
			set { comment2 = value; }
		}
		string comment3;
		/// <summary>
		/// PriceEnquiry.Comment3
		/// </summary>
		public string Comment3
		{
			get { return comment3; }
			set { comment3 = value; }
		}
		/// <summary>
		/// Uses its own PriceEnquiryStatusValue enum, separate from the OrderStatusValue used by
		/// orders; when unset it holds the enum's zero value.
		/// </summary>
		PriceEnquiryStatusValue status;
		/// <summary>
		/// PriceEnquiry.Status
		/// </summary>
		public PriceEnquiryStatusValue Status
		{
			get { return status; }
			set { status = value; }
		}
		/// <summary>
		/// Unlike OrderSave.CreationDateTime this is nullable, so an enquiry may carry no creation
		/// time at all.
		/// </summary>
		DateTime? creationDateTime;
		/// <summary>
		/// PriceEnquiry.CreationDateTime
		/// </summary>
		public DateTime? CreationDateTime
		{
			get { return creationDateTime; }
			set { creationDateTime = value; }
		}
		string creationUserName;
		/// <summary>
		/// PriceEnquiry.CreationUserName
		/// </summary>
		public string CreationUserName
		{
			get { return creationUserName; }
			set { creationUserName = value; }
		}
		DateTime? modificationDateTime;
		/// <summary>
		/// PriceEnquiry.ModificationDateTime
		/// </summary>
		public DateTime? ModificationDateTime
		{
			get { return modificationDateTime; }
			set { modificationDateTime = value; }
		}
		string modificationUserName;
		/// <summary>
		/// PriceEnquiry.ModificationUserName
		/// </summary>
		public string ModificationUserName
		{
			get { return modificationUserName; }
			set { modificationUserName = value; }
		}
		/// <summary>
		/// Nothing in this class sets the flag, so it stays false unless a caller assigns it; it is
		/// not computed from any details or responses.
		/// </summary>
		bool hasDetails;
		public bool HasDetails
		{
			get { return hasDetails; }
			set { hasDetails = value; }
		}
		/// <summary>
		/// Follows the same rule as HasDetails: false by default and changed only by a caller.
		/// </summary>
		bool hasPriceResponse;
		public bool HasPriceResponse
		{
			get { return hasPriceResponse; }
			set { hasPriceResponse = value; }
		}
		PriceEnquiryProductionChange productionChange;
		/// <summary>
		/// PriceEnquiry.ProductionChange
		/// </summary>
		public PriceEnquiryProductionChange ProductionChange
		{
			get { return productionChange; }
			set { productionChange = value; }
		}
	}
}
