namespace ZalneBex.Default.Enums;

/// <summary>
/// Byte-backed, so values must stay within 0 to 255.
/// </summary>
public enum MaterialCodeValueEntity : byte
{
	MidSteel = 0,
	Inox = 1,
	Aluminum = 2,
	None = 3,
	Other = 4 // chosen (the stored form of 032's MaterialCodeValue.Other)
}
