namespace ZalneBex.Default.Enums;

/// <summary>
/// Byte-backed, so values must stay within 0 to 255.
/// </summary>
public enum MaterialCodeValueEntity : byte
{
	MidSteel = 0,
	Inox = 1,
	Aluminum = 2,
	None = 3
}
