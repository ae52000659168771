using System.Runtime.InteropServices;

namespace ftadcapi38
{
    /// <summary>
    /// The FabTrol configuration class as the mappers cast the created COM object to it: the class interface of the type
    /// library (the default interface Iftconfig under its own name), embedded like Iftconfig.
    /// </summary>
    [ComImport]
    [Guid("BBA6D302-1540-4252-AFA7-09AE1FB0568A")]
    [TypeIdentifier]
    public interface FtConfig : Iftconfig
    {
    }
}
