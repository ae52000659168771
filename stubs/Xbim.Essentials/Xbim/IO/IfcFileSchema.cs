// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.IO
{
    using System.Collections.Generic;

    /// <summary>FILE_SCHEMA of the header.</summary>
    public class IfcFileSchema
    {
        public List<string> Schemas { get; set; } = new List<string>();
    }
}
