// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.IO
{
    using System.Collections.Generic;

    /// <summary>FILE_NAME of the header.</summary>
    public class IfcFileName
    {
        public string Name { get; set; }

        public string TimeStamp { get; set; }

        public List<string> AuthorName { get; set; } = new List<string>();

        public List<string> Organization { get; set; } = new List<string>();

        public string PreprocessorVersion { get; set; }

        public string OriginatingSystem { get; set; }

        public string AuthorizationName { get; set; }
    }
}
