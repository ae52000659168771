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
		FilterWithImportedDetails = 0x100
	}
}
