namespace NormeLin.Services.DataBase.Materials;

public partial class MaterialLink
{
	/// <summary>
	/// Written here: a material link carries no additional properties; DomainLink asks for the enum all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}
}
