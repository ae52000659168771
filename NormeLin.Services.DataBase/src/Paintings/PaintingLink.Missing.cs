namespace NormeLin.Services.DataBase.Paintings;

public partial class PaintingLink
{
	/// <summary>
	/// Written here: a painting carries no additional properties; DomainLink asks for the enum all the same.
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0
	}
}
