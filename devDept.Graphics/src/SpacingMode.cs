/// <summary>
/// Three byte-valued spacing modes, numbered one to three. The default, zero, names none of them.
/// </summary>
internal enum SpacingMode : byte
{
	ConstantSpacing = 1,
	NoDistortion = 2,
	ConstantSpacingFasterTiling = 3,
}
