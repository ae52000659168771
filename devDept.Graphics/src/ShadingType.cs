/// <summary>
/// Byte enumeration of seven shading kinds, numbered one to seven. Zero names no member.
/// </summary>
internal enum ShadingType : byte
{
	FunctionBased = 1,
	Axial = 2,
	Radial = 3,
	FreeFormGouraud = 4,
	LatticeFormGouraud = 5,
	CoonsPatch = 6,
	TensorProductPatch = 7,
}
