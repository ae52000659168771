/*
 * Holds the settings for an export: file format, unit, CSV separator, encoding, composition mode
 * and the zero-based column position of each exported field. Column indices are plain integers,
 * and a negative value marks a field as left out: GetNewIndex never shifts a negative index and
 * GetPartIndexCount does not count one. GetPartIndexCount builds a cached list of the twelve
 * part-related column indices on its first call, then counts the non-negative entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Jalvavel.Processes.Api.Model.Link;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Job.Standard.Export
{
    /// <summary>
    /// XmlInclude registers EnumEncoding with XmlSerializer so that the Encoding property can be
    /// written and read back.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(EnumEncoding))]
    public class ExportOptions : LinkOptions
    {
        #region Private Fields
        /// <summary>
        /// Cached list of part-related column indices, filled on the first call to
        /// GetPartIndexCount. It is private, so XmlSerializer neither writes nor restores it.
        /// </summary>
        private List<int> bradavanPartIndex;
        private EnumEncoding encoding;
        #endregion
        #region Public Fields
        public CompositionExportMode ExportMode { get; set; }
        public Unite Unit { get; set; }
        public InterfaceFileFormat Format { get; set; }
        public string CSVSeparator { get; set; }
        public int FabricationJobColumnIndex { get; set; }
        public int NestingNumberColumnIndex { get; set; }
        public int BarNumberColumnIndex { get; set; }
        public int  ProfileNameColumnIndex { get; set; }
        public int MaterialNameColumnIndex { get; set; }
        public int BarLengthColumnIndex { get; set; }
        public int BarWidthColumnIndex { get; set; }
        public int BarQuantityColumnIndex { get; set; }
        public int RemnantColumnIndex { get; set; }
        public int ProjectNameColumnIndex { get; set; }
        public int DrawingNameColumnIndex { get; set; }
        public int AssemblyNameColumnIndex { get; set; }
        public int PartNameColumnIndex { get; set; }
        public int PartLengthColumnIndex { get; set; }
        public int NestedQuantityColumnIndex { get; set; }
        public int Comment1ColumnIndex { get; set; }
        public int Comment2ColumnIndex { get; set; }
        public int ContractColumnIndex { get; set; }
        public int StockTypeColumnIndex { get; set; }
        public int CutToLengthColumnIndex { get; set; }
        public int LocationColumnIndex { get; set; }
        public int StorageColumnIndex { get; set; }
        public int CastingColumnIndex { get; set; }
        public int StockComment1ColumnIndex { get; set; }
        public int StockComment2ColumnIndex { get; set; }
        public int StockProjectNameColumnIndex { get; set; }
        public int OrderIndex { get; set; } = -1;
        public int SupplierIndex { get; set; } = -1;
        public int CertificateIndex { get; set; } = -1;
        public int ExternalReferenceIndex { get; set; } = -1;

        /// <summary>
        /// Exposed as a property over the private field so that XmlSerializer, which only handles
        /// public members, includes the encoding.
        /// </summary>
        public EnumEncoding Encoding { get => encoding; set => encoding = value; }
        public int SourcePartColumnIndex { get; set; }
        public int SourceProjectColumnIndex { get; set; }
        public int PartBarCodeColumnIndex { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// The defaults lay out sixteen contiguous columns, 0 to 15, from the fabrication job
        /// through the second comment. Every other field starts at -1, so it is left out until a
        /// caller gives it a column.
        /// </summary>
        public ExportOptions()
        {
            ExportMode = CompositionExportMode.SameLine;
            FabricationJobColumnIndex = 0;
            NestingNumberColumnIndex = 1;
            BarNumberColumnIndex = 2;
            ProfileNameColumnIndex = 3;
            MaterialNameColumnIndex = 4;
            BarLengthColumnIndex = 5;
            BarQuantityColumnIndex = 6;
            RemnantColumnIndex = 7;
            ProjectNameColumnIndex = 8;
            DrawingNameColumnIndex = 9;
            AssemblyNameColumnIndex = 10;
            PartNameColumnIndex = 11;
            PartLengthColumnIndex = 12;
            NestedQuantityColumnIndex = 13;
            Comment1ColumnIndex = 14;
            Comment2ColumnIndex = 15;
            // The fields from here down start at -1, which keeps them out of GetPartIndexCount and
            // away from any offset applied by GetNewIndex.
            ContractColumnIndex = -1;
            BarWidthColumnIndex = -1;
            StockTypeColumnIndex = -1;
            CutToLengthColumnIndex = -1;
            LocationColumnIndex = -1;
            StorageColumnIndex = -1;
            CastingColumnIndex = -1;
            StockComment1ColumnIndex = -1;
            StockComment2ColumnIndex = -1;
            StockProjectNameColumnIndex = -1;
            SourcePartColumnIndex = -1;
            SourceProjectColumnIndex = -1;
            PartBarCodeColumnIndex = -1;
            // A semicolon is the default CSV separator, although Excel is the default format.
            CSVSeparator = ";";
            Format = InterfaceFileFormat.Excel;
            // The default unit is copied once, at construction, from Param.Unite.
            Unit = Param.Unite;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns at once if the list already exists. The column values are therefore read only on
        /// the first call, and later changes to the index properties do not reach the cached list.
        /// </summary>
        private void SetBradavanPartIndex()
        {
            if (bradavanPartIndex != null)
                return;
            bradavanPartIndex = new List<int>();
            // Adds the twelve part columns in a fixed order: project, drawing, assembly, part,
            // part length, nested quantity, the two comments, contract, source part, source
            // project and part bar code. A negative index is added as well and is filtered out
            // later by the count.
            for (int i = 0; i < 12; i++)
            {
                switch (i)
                {
                    case 0:
                        bradavanPartIndex.Add(ProjectNameColumnIndex);
                        break;
                    case 1:
                        bradavanPartIndex.Add(DrawingNameColumnIndex);
                        break;
                    case 2:
                        bradavanPartIndex.Add(AssemblyNameColumnIndex);
                        break;
                    case 3:
                        bradavanPartIndex.Add(PartNameColumnIndex);
                        break;
                    case 4:
                        bradavanPartIndex.Add(PartLengthColumnIndex);
                        break;
                    case 5:
                        bradavanPartIndex.Add(NestedQuantityColumnIndex);
                        break;
                    case 6:
                        bradavanPartIndex.Add(Comment1ColumnIndex);
                        break;
                    case 7:
                        bradavanPartIndex.Add(Comment2ColumnIndex);
                        break;
                    case 8:
                        bradavanPartIndex.Add(ContractColumnIndex);
                        break;
                    case 9:
                        bradavanPartIndex.Add(SourcePartColumnIndex);
                        break;
                    case 10:
                        bradavanPartIndex.Add(SourceProjectColumnIndex);
                        break;
                    case 11:
                        bradavanPartIndex.Add(PartBarCodeColumnIndex);
                        break;
                }
            }
        }

        /// <summary>
        /// Shifts a column index by the offset only when the column is in use. For example, (3, 2)
        /// returns 5, while (-1, 2) returns -1, so a disabled column stays disabled.
        /// </summary>
        public int GetNewIndex(int initialIndex, int offset)
        {
            if (initialIndex >= 0)
                initialIndex += offset;
            return initialIndex;
        }

        /// <summary>
        /// Counts how many part columns are actually used. With the constructor defaults, indices 8
        /// to 15 count and contract, source part, source project and bar code (all -1) do not,
        /// which gives 8.
        /// </summary>
        public int GetPartIndexCount()
        {
            SetBradavanPartIndex();
            return bradavanPartIndex.Count(idx => idx >= 0);
        }
        #endregion
    }
}
