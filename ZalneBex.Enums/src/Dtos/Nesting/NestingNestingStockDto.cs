namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting's stock lines sent to the back-end to be saved (NestingStockApiClient.SaveNestingStockListRequest,
	/// 177's NestingStockController).
	/// </summary>
	public class NestingNestingStockDto
	{
		// Written from 053's UpdateStockPlmNesting (which fills them) and 062's NestingStockService (which reads them).
		public int Id { get; set; }

		public int CompanyId { get; set; }

		public int Number { get; set; }

		public NestingStockDtoList NestingStockDtoList { get; set; }

		public NestingStockDtoList DeletedNestingStockDtoList { get; set; }

		public System.DateTime ProvisionalDate { get; set; }

		public bool DeleteEmptyRows { get; set; }

		public bool DeleteNesting { get; set; }

		public string MachineIdForLock { get; set; }
	}
}
