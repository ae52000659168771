using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base.Xls;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Interfaces.Ralnenex.Import.FileBLM
{
    /// <summary>
    /// A bill of materials: a header row (row 0, which names the hole column groups), then one part a row
    /// (Part.FillBaseDataFromXls, FillShapeDataFromXls, FillHole). Written from its caller, Import.BgwImportDoWork;
    /// no piece holds it.
    /// </summary>
    class File
    {
        /// <summary>The field separator of a text file (chosen, as the parts file's).</summary>
        public const char Separator = ',';

        private readonly string fileName;
        private readonly List<Part> parts = new List<Part>();

        public List<Part> Parts => parts;

        public File(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Opens an Excel or CSV workbook by its extension, any other file (.srv) as comma-separated text, and keeps
        /// the rows that give a part and a known shape; a rejected row is skipped.
        /// </summary>
        public void Read()
        {
            parts.Clear();

            SpWorkBook workBook;
            string extension = Path.GetExtension(fileName).ToUpperInvariant();
            if (extension == ".XLS" || extension == ".XLSX" || extension == ".CSV")
            {
                workBook = SpWorkBook.GetFileExcelOrCSV(fileName, Separator.ToString());
            }
            else
            {
                workBook = new SpWorkBook { CSVSeparator = Separator };
                workBook.readCSV(fileName);
            }

            using (workBook)
            {
                for (int row = 1; row <= workBook.LastRow; row++)
                {
                    var part = new Part();
                    if (!part.FillBaseDataFromXls(row, workBook))
                        continue;
                    if (!part.FillShapeDataFromXls(row, workBook))
                        continue;
                    part.FillHole(row, workBook);
                    parts.Add(part);
                }
            }
        }

        public List<CCam> ConvertToCam()
        {
            throw new NotSupportedException("The CAM piece a bill-of-materials row becomes (the profile of CAM category \"WCaxisRC\", its hole blocks) is shown by no piece");
        }
    }
}
