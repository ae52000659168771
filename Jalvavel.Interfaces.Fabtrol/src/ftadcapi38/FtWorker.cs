using System.Runtime.InteropServices;

namespace ftadcapi38
{
    /// <summary>
    /// The FabTrol worker class as the mappers cast the created COM object to it: the class interface of the type
    /// library (the default interface Iftworker under its own name), embedded like Iftworker.
    /// </summary>
    [ComImport]
    [Guid("505C484F-2E90-46F7-A35C-C893031D53FD")]
    [TypeIdentifier]
    public interface FtWorker : Iftworker
    {
    }
}
