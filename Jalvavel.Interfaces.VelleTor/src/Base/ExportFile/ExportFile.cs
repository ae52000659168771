/*
 * Writes a cutting export as a text file of separated lines: one header line, then for every bar
 * of every cutting sheet a bar line followed by its cut lines. Callers fill the Header and the
 * sheet, bar and cut tree before calling SaveTo, which only reads them. Each line starts with its
 * record's tag, which tells the three line kinds apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Jalvavel.Interfaces.VelleTor.Base.ExportFile
{
    class ExportFile
    {
        public Header Header { get; set; }
        public List<CuttingSheetInfo> CuttingSheetInfoList { get; set; }


        public ExportFile()
        {
            this.Header = new Header();
            this.CuttingSheetInfoList = new List<CuttingSheetInfo>();

        }

        public void SaveTo(string exportFolderPath, bool append = false, string separator = ";")
        {
            // The file is named after the sheet number inside the given folder, e.g. folder "out"
            // and sheet 42 give out/42.cuts_data.
            exportFolderPath = string.Concat(Path.Combine(exportFolderPath, this.Header.CuttingSheetNumber.ToString()), ".cuts_data");

            // Writes Windows-1252 text; with append true the lines go after the file's existing
            // content, otherwise the file is overwritten.
            using (var sw = new StreamWriter(exportFolderPath, append, System.Text.Encoding.GetEncoding(1252)))
            {
                if (this.Header != null)
                {
                    sw.WriteLine(string.Join(separator, new string[]
                    {
                        Header.HeaderTag,
                        this.Header.ProjectName,
                        this.Header.CustomerCode,
                        this.Header.CuttingSheetNumber.ToString(),
                    }));

                }

                // With no sheets only the header line is written; returning inside the using block
                // still disposes the writer.
                if (this.CuttingSheetInfoList == null || this.CuttingSheetInfoList.Count <= 0) return;

                foreach (var cuttingSheet in this.CuttingSheetInfoList)
                {
                    if (cuttingSheet == null || cuttingSheet.BarInfoList.Count <= 0) continue;

                    foreach (var barInfo in cuttingSheet.BarInfoList)
                    {

                        sw.WriteLine(string.Join(separator, new string[]
                        {
                            barInfo.BarMain.HeaderTag,
                            barInfo.BarMain.BarIndex.ToString(),
                            barInfo.BarMain.ItemCode,
                            barInfo.BarMain.Quantity.ToString(),
                            barInfo.BarMain.CutCount.ToString(),
                            barInfo.BarMain.RemnantLength.ToString("0.00")
                        }));
                        // A bar without cuts still gets its bar line.
                        if (barInfo.BarCutList == null || barInfo.BarCutList.Count <= 0) continue;

                        foreach (var part in barInfo.BarCutList)
                        {
                            // Angles within 0.01 of zero become empty fields, e.g. StartAngle
                            // 0.004 and EndAngle 45 give an empty field then 45.0; PartLength uses
                            // default number formatting.
                            sw.WriteLine(string.Join(separator, new string[]
                            {
                                part.HeaderTag,
                                part.BarIndex.ToString(),
                                part.Quantity.ToString(),
                                part.PartLength.ToString(),
                                Math.Abs(part.StartAngle) > 0.01 ? part.StartAngle.ToString("0.0") : string.Empty,
                                Math.Abs(part.EndAngle) > 0.01 ? part.EndAngle.ToString("0.0") : string.Empty,
                                part.CutType.ToString()
                            }));
                        }
                    }
                }
                sw.Close();
            }
        }
    }
}
