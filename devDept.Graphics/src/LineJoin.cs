/// <summary>
/// Three int join styles: Miter is zero, Round one and Bevel two.
/// </summary>
internal enum LineJoin : int
{
	Miter = 0,
	Round = 1,
	Bevel = 2,
}
