/// <summary>
/// Four int-valued encoding kinds, from Unicode at zero to Windows at three.
/// </summary>
internal enum TextEncoding : int
{
	Unicode = 0,
	Macintosh = 1,
	Iso = 2,
	Windows = 3,
}
