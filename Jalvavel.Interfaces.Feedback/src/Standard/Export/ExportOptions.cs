/*
 * Holds the feedback export settings: which record kinds to write, the file format and CSV
 * separator, the unit and encoding, the last feedback id handled, and the zero-based column index
 * of every field. ExportHeader reads these indices to place its titles, and ExportInfo carries the
 * matching values. The constructor gives a default layout where the common fields take columns 0
 * to 18 and the rest are -1. The class serializes to XML, so stored settings replace these
 * defaults for each property present.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Feedback.Standard.Export
{
    /// <summary>
    /// XmlInclude makes the XmlSerializer aware of the EnumEncoding type when handling this class.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(EnumEncoding))]
    public class ExportOptions : LinkOptions
    {
        public bool ExportHeader { get; set; }
        public bool ExportBars { get; set; }
        public bool ExportParts { get; set; }
        public string BarKey { get; set; }
        public string PartKey { get; set; }
        /// <summary>
        /// Starts at 0 in the constructor; nothing in this class advances it.
        /// </summary>
        public int LastProcessedFeedbackId { get; set; }
        /// <summary>
        /// Unit and Encoding get no value in the constructor, so they hold their enum's default
        /// value until set or deserialized.
        /// </summary>
        public Unite Unit { get; set; }
        public InterfaceFileFormat Format { get; set; }
        public string CSVSeparator { get; set; }
        /// <summary>
        /// Column indices are zero-based; with the defaults, entity type is column 0 and part name
        /// column 18.
        /// </summary>
        public int EntityTypeColumnIndex { get; set; }
        public int WorkstationColumnIndex { get; set; }
        public int StartDateColumnIndex { get; set; }
        public int StartTimeColumnIndex { get; set; }
        public int FinishedDateColumnIndex { get; set; }
        public int FinishedTimeColumnIndex { get; set; }
        public int FabricationJobColumnIndex { get; set; }
        public int ProfileNameColumnIndex { get; set; }
        public int MaterialNameColumnIndex { get; set; }
        public int PartLengthColumnIndex { get; set; }
        public int PartWidthColumnIndex { get; set; }
        public int OperatorNameColumnIndex { get; set; }
        public int TotalTimeColumnIndex { get; set; }
        public int CuttingTimeColumnIndex { get; set; }
        public int DrillingTimeColumnIndex { get; set; }
        public int AlarmColumnIndex { get; set; }
        public int RemnantColumnIndex { get; set; }
        public int ProjectNameColumnIndex { get; set; }
        public int DrawingNameColumnIndex { get; set; }
        public int AssemblyNameColumnIndex { get; set; }
        public int PartNameColumnIndex { get; set; }
        public int ContractNameColumnIndex { get; set; }
        public int CastColumnIndex { get; set; }
        public int NestingNameColumnIndex { get; set; }
        public int PartWeightColumnIndex { get; set; }
        public int PartCmtColumnIndex { get; set; }
        public int TotalPartQtyColumnIndex { get; set; }
        public int TotalPartWeightColumnIndex { get; set; }
        public int PartSourceProjectColumnIndex { get; set; }
        public int PartSourcePartColumnIndex { get; set; }
        public int PlannedCastingColumnIndex { get; set; }
        public int PlannedLocationColumnIndex { get; set; }
        public EnumEncoding Encoding { get; set; }

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before applying stored elements, so
        /// any property absent from the saved XML keeps the default set here.
        /// </summary>
        public ExportOptions()
        {
            this.BarKey = "_NST";
            this.PartKey = "_ASS";
            this.EntityTypeColumnIndex = 0;
            this.WorkstationColumnIndex = 1;
            this.StartDateColumnIndex = 2;
            this.StartTimeColumnIndex = 3;
            this.FinishedDateColumnIndex = 4;
            this.FinishedTimeColumnIndex = 5;
            this.FabricationJobColumnIndex = 6;
            this.ProfileNameColumnIndex = 7;
            // PartLength takes column 8 while MaterialName, listed before it in ExportHeader,
            // defaults to -1, so the default layout has no material column.
            this.PartLengthColumnIndex = 8;
            this.PartWidthColumnIndex = 9;
            this.OperatorNameColumnIndex = 10;
            this.TotalTimeColumnIndex = 11;
            this.CuttingTimeColumnIndex = 12;
            this.DrillingTimeColumnIndex = 13;
            this.AlarmColumnIndex = 14;
            this.RemnantColumnIndex = 15;
            // Cast occupies column 16 by default, yet ExportHeader adds no title keyed 16.
            this.CastColumnIndex = 16;
            this.ProjectNameColumnIndex = 17;
            this.PartNameColumnIndex = 18;
            // Bars and parts are both exported by default, without a header row.
            this.ExportBars = true;
            this.ExportHeader = false;
            this.Format = InterfaceFileFormat.CSV;
            this.MaterialNameColumnIndex = -1;
            this.DrawingNameColumnIndex = -1;
            this.AssemblyNameColumnIndex = -1;
            this.NestingNameColumnIndex = -1;
            this.PartWeightColumnIndex = -1;
            this.PartCmtColumnIndex = -1;
            this.TotalPartQtyColumnIndex = -1;
            this.TotalPartWeightColumnIndex = -1;
            this.PartSourceProjectColumnIndex = -1;
            this.PartSourcePartColumnIndex = -1;
            this.PlannedCastingColumnIndex = -1;
            this.PlannedLocationColumnIndex = -1;
            this.ContractNameColumnIndex = -1;
            this.LastProcessedFeedbackId = 0;
            // A semicolon is the default separator, used with the CSV format chosen above.
            this.CSVSeparator = ";";
            this.ExportParts = true;
        }
    }
}
