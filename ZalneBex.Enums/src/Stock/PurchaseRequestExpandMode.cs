using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 127. AllExceptDetails is 79, which is 127 without Details (16) and HasImportedDetails
	/// (32).
	/// </summary>
	[Flags]
	public enum PurchaseRequestExpandMode
	{
		None = 0,
		Company = 1,
		ProjectManager = 2,
		Nesting = 4,
		Statuses = 8,
		Details = 0x10,
		HasImportedDetails = 0x20,
		FabJob = 0x40,
		All = 0x7F,
		AllExceptDetails = 0x4F,
		/// <summary>Same as Company.</summary>
		ExpandCompany = Company,
		/// <summary>Same as ProjectManager.</summary>
		ExpandProjectAndContract = ProjectManager,
		/// <summary>Same as Nesting.</summary>
		ExpandNesting = Nesting,
		/// <summary>Same as Statuses.</summary>
		ExpandStatuses = Statuses,
		/// <summary>Same as Details.</summary>
		ExpandDetail = Details,
		/// <summary>Same as Details.</summary>
		ExpandDetails = Details,
		/// <summary>Same as HasImportedDetails.</summary>
		ExpandImportedDetails = HasImportedDetails,
		/// <summary>Adds the request numbers (NormeLin.Base, another version); no part gives its value.</summary>
		ExpandRequestNumbers = 0x80,
		/// <summary>Keeps only requests with imported details (NormeLin.Base, another version); no part gives its value.</summary>
		FilterWithImportedDetails = 0x100,
		/// <summary>Same as Details (BackendApiCallerStockMgr, another version).</summary>
		Detail = Details,
		/// <summary>Expands the request itself (BackendApiCallerStockMgr, another version); chosen value.</summary>
		Header = 0x200,
		/// <summary>Expands the stock articles of the details (BackendApiCallerStockMgr, another version); chosen value.</summary>
		StockArticle = 0x400,
		/// <summary>Same as Detail (the spelling Jalvavel.Logic's stock services use).</summary>
		detail = Detail,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		HistoryStatus = 2048,
		// Other-version members that 053's purchase-request import dialog names; own values (chosen).
		Supplier = 4096,
		EmployeePurchaser = 8192
	}
}
