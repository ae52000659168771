using ZalneBex.Nesting;
using System;
using ZalneBex.Base;
using ZalneBex.Enums.Fabjob;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A purchase request (PurchaseRequestApiClient).
	/// </summary>
	public class PurchaseRequestDto : IPurchaseRequestDto
	{
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public CompanyDto Company { get; set; }
		public int CompanyId { get; set; }
		public IContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public DateTime CreationDateTime { get; set; }
		public PurchaseRequestDetailDtoList Details { get; set; }
		public FabjobStatusValue FabJobStatus { get; set; }
		public bool HasImportedDetails { get; set; }
		public int Id { get; set; }
		public int? NestingId { get; set; }
		public string Number { get; set; }
		public PurchaseRequestProductionChange ProductionChange { get; set; }
		public IProjectDto Project { get; set; }
		public int? ProjectId { get; set; }
		public PurchaseRequestStatusValue Status { get; set; }

		public INestingDto Nesting { get; set; }

		public PurchaseRequestStatusDtoList Statuses { get; set; }
	}
}
