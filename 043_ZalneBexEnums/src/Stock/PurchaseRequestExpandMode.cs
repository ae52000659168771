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
		ExpandDetail = Details
	}
}
