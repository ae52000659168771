using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Xls;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    /// <summary>
    /// A parts file (.srv): one part a line, its fields separated by commas and read by position (Part.FromFile).
    /// Written from its caller, Import.BgwImportDoWork; no piece holds it.
    /// </summary>
    class File
    {
        /// <summary>The field separator of a line (chosen: no piece names it; the fields hold spaces, hyphens and X).</summary>
        public const char Separator = ',';

        private readonly string fileName;
        private readonly List<Part> parts = new List<Part>();

        public List<Part> Parts => parts;

        public File(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Reads every line that holds a value into a part; a bad line throws (the import logs the file as failed).
        /// </summary>
        public void Lire()
        {
            parts.Clear();
            var workBook = new SpWorkBook { CSVSeparator = Separator };
            foreach (List<string> row in workBook.readCSVFile(fileName))
            {
                if (row.All(string.IsNullOrWhiteSpace))
                    continue;
                parts.Add(Part.FromFile(row));
            }
        }

        public List<CCam> ConvertToCam(ImportOptions options)
        {
            throw new NotSupportedException("The CAM piece a parts-file row becomes (the profile its Size names, the notch and hole blocks) is shown by no piece");
        }
    }
}
