/// <summary>
/// Turns a FontSpec into a FontFace through its single Resolve method.
/// </summary>
internal interface IFontResolver
{
	FontFace Resolve(FontSpec spec);
}
