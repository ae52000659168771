/// <summary>
/// OpenPart returns a Stream for a package URI and a name. ClosePart takes a Stream back.
/// </summary>
[ComWrapper(typeof(PackageFormat))]
internal interface IPackageStore : IHandleBase, System.IDisposable
{
	System.IO.Stream OpenPart(PackageUri uri, string name, System.IO.Stream source);
	void ClosePart(System.IO.Stream stream);
}
