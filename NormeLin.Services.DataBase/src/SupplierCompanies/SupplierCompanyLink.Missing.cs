namespace NormeLin.Services.DataBase.SupplierCompanies;

public partial class SupplierCompanyLink
{
	/// <summary>
	/// Written here: a supplier company link carries no additional properties; DomainLink asks for the enum all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}
}
