using System.Runtime.InteropServices;

namespace ftadcapi39
{
    /// <summary>
    /// The FabTrol worker class as the mappers cast the created COM object to it: the class interface of the type
    /// library (the default interface Iftworker under its own name), embedded like Iftworker.
    /// </summary>
    [ComImport]
    [Guid("2A08C08C-B92A-4858-9668-1B39056544C1")]
    [TypeIdentifier]
    public interface FtWorker : Iftworker
    {
    }
}
