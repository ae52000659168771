using ZalneBex.Documents;
using System.Collections.Generic;
using System;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock delivery (BackendApiCallerImportData.ImportStockDeliveries).
	/// </summary>
	public interface IDeliveryDto : IDto
	{
		string Comment1 { get; set; }
		string Comment2 { get; set; }
		string Comment3 { get; set; }
		int CompanyId { get; set; }
		DateTime DeliveryDateTime { get; set; }
		int DeliveryDetailId { get; set; }
		EmployeeDto Employee { get; set; }
		int? EmployeeId { get; set; }
		int Id { get; set; }
		ILocationDto Location { get; set; }
		int? LocationId { get; set; }
		string Number { get; set; }
		bool OnlyAddDocuments { get; set; }
		IOrderDto Order { get; set; }
		int OrderId { get; set; }
		StorageDto Storage { get; set; }
		int? StorageId { get; set; }
		double? TotalAmount { get; set; }

		DeliveryDetailDtoList Details { get; set; }

		List<DocumentDto> Documents { get; set; }

		// Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery) reads; no provider or mapper of this version fills it.
		ZalneBex.ProjectManager.ProjectDto DirectOutputProject { get; set; }
	}
}
