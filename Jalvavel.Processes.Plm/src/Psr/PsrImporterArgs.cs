/*
 * Holds the company id and the report input, either as file names or as report objects, and tells
 * which of the two was supplied.
 */
using System.Collections.Generic;

using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Psr
{
    public class PsrImporterArgs
    {
        public int CpyId { get; set; } = CurrentCompany.ID;
        public List<string> BradavanFileName { get; set; } = new List<string>();
        public List<Jalvavel.Psr.ProductionStatusReport> BradavanPsrObject { get; set; } = new List<Jalvavel.Psr.ProductionStatusReport>();


        /// <summary>
        /// File names take precedence when both lists have entries; 0 means neither list has any,
        /// including when a list is null.
        /// </summary>
        public short GetTypeOfDataPassed()
        {
            if (BradavanFileName != null && BradavanFileName.Count > 0)
                return (short)PsrImporterDataSource.FilePath;
            if (BradavanPsrObject != null && BradavanPsrObject.Count > 0)
                return (short)PsrImporterDataSource.Object;
            return 0;
        }
    }
}
