// Stand-in for the Xbim toolkit (Xbim.Essentials): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.IO
{
    using System.Linq;

    /// <summary>The HEADER section of an IFC (STEP) file.</summary>
    public class IfcFileHeader
    {
        public IfcFileDescription FileDescription { get; set; } = new IfcFileDescription();

        public IfcFileName FileName { get; set; } = new IfcFileName();

        public IfcFileSchema FileSchema { get; set; } = new IfcFileSchema();

        /// <summary>The schema of the file (first name of FILE_SCHEMA).</summary>
        public string SchemaVersion => this.FileSchema.Schemas.FirstOrDefault();

        /// <summary>The application that wrote the file (FILE_NAME originating system).</summary>
        public string CreatingApplication => this.FileName.OriginatingSystem ?? string.Empty;
    }
}
