using ZalneBex.Nesting;
using System;
using ZalneBex.Base;
using ZalneBex.Enums.Fabjob;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A purchase request.
	/// </summary>
	public interface IPurchaseRequestDto : IDto
	{
		string Comment1 { get; set; }
		string Comment2 { get; set; }
		string Comment3 { get; set; }
		CompanyDto Company { get; set; }
		int CompanyId { get; set; }
		IContractDto Contract { get; set; }
		int? ContractId { get; set; }
		DateTime CreationDateTime { get; set; }
		PurchaseRequestDetailDtoList Details { get; set; }
		FabjobStatusValue FabJobStatus { get; set; }
		bool HasImportedDetails { get; set; }
		int Id { get; set; }
		int? NestingId { get; set; }
		string Number { get; set; }
		PurchaseRequestProductionChange ProductionChange { get; set; }
		IProjectDto Project { get; set; }
		int? ProjectId { get; set; }
		PurchaseRequestStatusValue Status { get; set; }

		INestingDto Nesting { get; set; }

		PurchaseRequestStatusDtoList Statuses { get; set; }
	}
}
