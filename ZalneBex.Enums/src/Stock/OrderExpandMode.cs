using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// All is 255. AllExceptProgressPercentageDeliveryNumbers is 63, the low six bits.
	/// </summary>
	[Flags]
	public enum OrderExpandMode : long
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
		Header = 0x800,
		/// <summary>Same as Company (the spelling Jalvavel.Logic's stock services use).</summary>
		COMPANY = Company,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		ExpandStockArticleReturnableInfo = 4096,
		ExpandDetailInfo = 8192,
		ExpandStatusInfo = 16384,
		ExpandSupplierInfo = 32768,
		ExpandCompanyInfo = 65536,
		ExpandStockArticleInfo = 131072,
		Simple = 262144,
		InvoiceDetail = 524288,
		OrderDetails = 1048576,
		CompanyCode = 2097152,
		RECEPTION = 4194304,
		Order = 8388608,
		Customer = 16777216,
		PaymentMode = 33554432,
		OrderDetail = 67108864,
		OrderStatus = 134217728,
		EntityOnly = 268435456,
		OrderDetailsWithProjects = 536870912,
		Deliveries = 1073741824,
		History = 2147483648,
		DeliveryPercentage = 4294967296,
		/// <summary>Same as DeliveryNumbers.</summary>
		DeliveryNumber = DeliveryNumbers,
		Supplier = 17179869184,
		// Other-version members that GarteVia.API's DeliveryController names in its route defaults; own values (chosen).
		Active = 34359738368,
		Archive = 68719476736,
		Tracking = 137438953472,
		Certificate = 274877906944
	}
}
