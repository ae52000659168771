using System.Runtime.InteropServices;

namespace ftadcapi39
{
    /// <summary>
    /// The FabTrol configuration class as the mappers cast the created COM object to it: the class interface of the type
    /// library (the default interface Iftconfig under its own name), embedded like Iftconfig.
    /// </summary>
    [ComImport]
    [Guid("4BC1FF30-535C-4B54-92AA-BD1A019D749D")]
    [TypeIdentifier]
    public interface FtConfig : Iftconfig
    {
    }
}
