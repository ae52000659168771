namespace NormeLin.Services.DataBase.SupplierToolings;

public partial class SupplierToolingLink
{
	/// <summary>
	/// Written here: a supplier tooling link carries no additional properties; DomainLink asks for the enum all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}
}
