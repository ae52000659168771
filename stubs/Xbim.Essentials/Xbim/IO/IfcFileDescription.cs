// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.IO
{
    using System.Collections.Generic;

    /// <summary>FILE_DESCRIPTION of the header.</summary>
    public class IfcFileDescription
    {
        public List<string> Description { get; set; } = new List<string>();

        public string ImplementationLevel { get; set; }

        public int EntityCount { get; set; }
    }
}
