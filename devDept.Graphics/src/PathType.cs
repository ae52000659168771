/// <summary>
/// Two path kinds valued one and two. The default value, zero, names no member.
/// </summary>
internal enum PathType : int
{
	Type1 = 1,
	Type2 = 2,
}
