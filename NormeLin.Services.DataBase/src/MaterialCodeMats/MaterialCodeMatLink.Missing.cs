namespace NormeLin.Services.DataBase.MaterialCodeMats;

public partial class MaterialCodeMatLink
{
	/// <summary>
	/// Written here: a material code link carries no additional properties; DomainLink asks for the enum all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}
}
