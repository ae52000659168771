using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 255. AllExceptProgressPercentageDeliveryNumbers is 63, the low six bits.
	/// </summary>
	[Flags]
	public enum OrderExpandMode
	{
		None = 0,
		Company = 1,
		ProjectManager = 2,
		Contact = 4,
		Addresses = 8,
		Statuses = 0x10,
		Details = 0x20,
		ProgressPercentage = 0x40,
		DeliveryNumbers = 0x80,
		All = 0xFF,
		AllExceptProgressPercentageDeliveryNumbers = 0x3F,
		/// <summary>
		/// AllExceptDetails is 31, which is 63 without Details (32).
		/// </summary>
		AllExceptDetails = 0x1F,
		/// <summary>Expands the stock columns of an order (NormeLin.Base Order_Factory).</summary>
		Stock = 0x100,
		/// <summary>Expands the specification columns of an order (NormeLin.Base Order_Factory).</summary>
		Specification = 0x200,
		/// <summary>Expands the project columns of an order (NormeLin.Base Order_Factory).</summary>
		Project = 0x400,
		/// <summary>Same as Company.</summary>
		WithCompany = Company,
		/// <summary>Same as Contact.</summary>
		WithContact = Contact,
		/// <summary>Same as Addresses.</summary>
		WithAddress = Addresses,
		/// <summary>Order expansion named by NormeLin.Base (another version); no part gives its value.</summary>
		ORDER_ONLY = 0x100,
		/// <summary>Order expansion named by NormeLin.Base (another version); no part gives its value.</summary>
		ORDER_TO_DET_PROJECTS = 0x200,
		/// <summary>Expands the supplier of the order, named by NormeLin.Base (another version); no part gives its value.</summary>
		WithSupplier = 0x400,
		/// <summary>Same as Details (BackendApiCallerStockMgr, another version).</summary>
		Detail = Details,
		/// <summary>Expands the order itself (BackendApiCallerStockMgr, another version); chosen value.</summary>
		Header = 0x800
	}
}
