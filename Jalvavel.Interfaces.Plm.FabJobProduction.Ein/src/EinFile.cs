/*
 * Parses one nesting text file into plate figures (count, length, width, thickness, cutting time),
 * workspace and material names, and a table of parts. The constructor creates the empty
 * three-column part table. ProcessFile then reads the file line by line, tests each line against a
 * fixed sequence of patterns, and stores what it captures in the fields the properties expose. A
 * value whose line is missing keeps its default of zero or empty string, and a repeated line
 * overwrites the earlier value. Read the properties and PartList only after ProcessFile has run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Plm.FabJobProduction.Ein
{
    class EinFile
    {
        /// <summary>
        /// Filled only by ProcessFile, so each value stays 0 when its line is absent from the file.
        /// </summary>
        int plateQty = 0;
        double plateLen = 0.0;
        double plateWdt = 0.0;
        double plateThk = 0.0;
        double plateTime = 0.0;
        int partQty = 0;

        string fullFileName = "";
        string wsName = "";
        string matName = "";
        string partName = "";
        string comName = "";

        /// <summary>
        /// Rows are never cleared, so calling ProcessFile twice adds the same parts a second time,
        /// while the scalar values are simply overwritten.
        /// </summary>
        System.Data.DataTable partList = null;
        internal System.Data.DataTable PartList
        {
            get { return partList; }
        }

        /// <summary>
        /// Récupère la longueur de toute la plaque
        /// </summary>
        public double PlateLen
        {
            get { return plateLen; }
            set { plateLen = value; }
        }

        /// <summary>
        /// Récupère la largeur de toute la plaque
        /// </summary>
        public double PlateWdt
        {
            get { return plateWdt; }
            set { plateWdt = value; }
        }

        /// <summary>
        /// Récupère l' épaisseur de toute la plaque
        /// </summary>
        public double PlateThk
        {
            get { return plateThk; }
            set { plateThk = value; }
        }

        /// <summary>
        /// Récupère le temps de coupe de toute la plaque
        /// </summary>
        public double PlateTime
        {
            get { return plateTime; }
            set { plateTime = value; }
        }

        /// <summary>
        /// Récupère le nombre de plaques
        /// </summary>
        public int PlateQty
        {
            get { return plateQty; }
            set { plateQty = value; }
        }

        /// <summary>
        /// Récupère ou défini le nom de l'espace de travail
        /// </summary>
        public string WsName
        {
            get { return wsName; }
            set { wsName = value; }
        }

        /// <summary>
        /// Récupère ou défini le nom de la matière
        /// </summary>
        public string MatName
        {
            get { return matName; }
            set { matName = value; }
        }

        /// <summary>
        /// Shared French number format, so plate sizes and times are parsed with a comma as the
        /// decimal separator whatever the machine culture, e.g. "12,5" gives 12.5.
        /// </summary>
        static System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.GetCultureInfo("fr-FR").NumberFormat;
        internal EinFile(string fullFileName)
        {
            this.fullFileName = fullFileName;

            // The column order must match the object array passed to Rows.Add in ProcessFile:
            // comment, part name, quantity.
            partList = new System.Data.DataTable();
            partList.Columns.Add("JB_COMMENT", typeof(string));
            partList.Columns.Add("JB_PART_NAME", typeof(string));
            partList.Columns.Add("JB_PART_QTY", typeof(int));
        }

        /// <summary>
        /// Stops at end of file or at the first empty line, so anything after a blank line is
        /// ignored. The workspace, count, plate and import branches read the next line and skip the
        /// later tests. Material and time lines fall through to the shared read at the bottom.
        /// </summary>
        internal void ProcessFile()
        {
            // The reader is closed when this method returns.
            using System.IO.StreamReader fStreamReader = new StreamReader(fullFileName);
            string currentLine = fStreamReader.ReadLine(); ;

            while (currentLine != null && currentLine.Length > 0)
            {
                Match matchWs = Regex.Match(currentLine, @"^##\s*workspace\s*(?<ws_name>\w+)\s*$");
                if (matchWs.Success)
                {
                    wsName = matchWs.Groups["ws_name"].Value.ToString().ToUpper();
                    currentLine = fStreamReader.ReadLine();
                    continue;
                }

                // An optional apostrophe before the material word is dropped. There is no
                // continue, so the line still goes through the remaining tests.
                Match matchMaterial = Regex.Match(currentLine, @"^##\s*material\s*'?(?<mat_name>\w+)\s*$");
                if (matchMaterial.Success)
                {
                    matName = matchMaterial.Groups["mat_name"].Value.ToString().ToUpper();
                }

                // A line of digits only is the plate count. This test must stay before the
                // plate-size test, whose pattern could also split "1234" into four one-character
                // groups.
                Match matchPlateQty = Regex.Match(currentLine, @"^\s*(?<q>\d+)\s*$");
                if (matchPlateQty.Success)
                {
                    plateQty = matchPlateQty.Groups["q"].Value.ToInt32(0);
                    currentLine = fStreamReader.ReadLine();
                    continue;
                }

                // The first number becomes the width and the second the length, and the fourth is
                // captured but not used, e.g. "3000 1500 10 0" gives width 3000, length 1500 and
                // thickness 10.
                Match matchPlate = Regex.Match(currentLine, @"^\s*(?<dsx>[\d|\,|\.]+)\s*(?<dsy>[\d|\,|\.]+)\s*(?<ep>[\d|\,|\.]+)\s*(?<cl>[\d|\,|\.]+)\s*$");
                if (matchPlate.Success)
                {
                    plateLen = double.Parse(matchPlate.Groups["dsy"].Value.ToString(), nfi);
                    plateWdt = double.Parse(matchPlate.Groups["dsx"].Value.ToString(), nfi);
                    plateThk = double.Parse(matchPlate.Groups["ep"].Value.ToString(), nfi);
                    currentLine = fStreamReader.ReadLine();
                    continue;
                }

                // The line must begin with a word and whitespace, contain a word starting with
                // "import", and contain a word starting with "smix" after that first word.
                Match matchImport = Regex.Match(currentLine, @"^(?=.*\bimport)(?:\w+\s+)(?=.*\bsmix).*$");
                if (matchImport.Success)
                {
                    partName = matchImport.Groups["part_name"].Value.ToString().ToUpper();
                    partQty = matchImport.Groups["q"].Value.ToInt32(0);
                    comName = matchImport.Groups["com"].Value.ToString().ToUpper();

                    // A part is skipped when its name starts with "MODISER", its comment starts
                    // with "E-", or its trimmed comment ends with "-END". Every other import line
                    // adds one row.
                    bool hasImportMsg = (partName.ToUpper().StartsWith("MODISER"));
                    if (!hasImportMsg)
                    {
                        bool startWithPrefix = (comName.ToUpper().StartsWith("E-"));
                        if (!startWithPrefix)
                        {
                            bool endWithSuffix = (comName.ToUpper().Trim().EndsWith("-END"));
                            if (!endWithSuffix)
                            {
                                partList.Rows.Add(new object[] { comName, partName, partQty });
                            }
                        }
                    }

                    currentLine = fStreamReader.ReadLine();
                    continue;
                }

                // "## time &2,5" sets the time to 2.5. Import multiplies it by 60 when it passes
                // the time on.
                Match matchPlateTime = Regex.Match(currentLine, @"^##\s*time\s*&(?<tps>[\.|\,|0-9]+)\s*$");
                if (matchPlateTime.Success)
                {
                    plateTime = double.Parse(matchPlateTime.Groups["tps"].Value.ToString(), nfi);
                }

                currentLine = fStreamReader.ReadLine();
                continue;
            }
        }
    }
}
