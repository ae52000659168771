namespace NormeLin.Services.DataBase.SupplierAddresses;

public partial class SupplierAddressLink
{
	/// <summary>
	/// Written here: a supplier address carries no additional properties; DomainLink asks for the enum all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}
}
