using ZalneBex.Documents;
using System.Collections.Generic;
using System;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock delivery as the back-end's import routes answer it (ImportDataApiClient).
	/// </summary>
	public class DeliveryDto : IDeliveryDto
	{
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public int CompanyId { get; set; }
		public DateTime DeliveryDateTime { get; set; }
		public int DeliveryDetailId { get; set; }
		public EmployeeDto Employee { get; set; }
		public int? EmployeeId { get; set; }
		public int Id { get; set; }
		public ILocationDto Location { get; set; }
		public int? LocationId { get; set; }
		public string Number { get; set; }
		public bool OnlyAddDocuments { get; set; }
		public IOrderDto Order { get; set; }
		public int OrderId { get; set; }
		public StorageDto Storage { get; set; }
		public int? StorageId { get; set; }
		public double? TotalAmount { get; set; }

		public DeliveryDetailDtoList Details { get; set; }

		public List<DocumentDto> Documents { get; set; }

		// Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery) reads; no provider or mapper of this version fills it.
		public ZalneBex.ProjectManager.ProjectDto DirectOutputProject { get; set; }
	}
}
