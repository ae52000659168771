namespace NormeLin.Services.DataBase.PaintingToolings;

public partial class PaintingToolingLink
{
	/// <summary>
	/// Written here: a painting tooling carries no additional properties; DomainLink asks for the enum all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}
}
