/// <summary>
/// Maps an ImageSpec to an ImageDecoder through its single Decode method.
/// </summary>
internal interface IImageDecoder
{
	ImageDecoder Decode(ImageSpec spec);
}
