namespace NormeLin.Services.DataBase.MaterialCodes;

public partial class MaterialCodeLink
{
	/// <summary>
	/// Written here: a material code link carries no additional properties and expands no link (the material's code
	/// links name it as their MaterialCode); DomainLink asks for the enums all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}

	[Flags]
	public enum ExpandLinks
	{
		None = 0
	}
}
