/*
 * Carries the values of one exported record, a bar or a part, as plain settable properties that a
 * writer can place at the columns named in ExportOptions.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Feedback.Standard.Export
{
    /// <summary>
    /// In the debugger each instance shows its BarOrPart, StartDate and TotalTime rather than only
    /// the type name.
    /// </summary>
    [DebuggerDisplay("BarOrPart='{this.BarOrPart}', StartDate={this.StartDate}, TotalTime={this.TotalTime}")]
    internal class ExportInfo
    {
        public string BarOrPart { get; set; }
        public string Workstation { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime FinishedDate { get; set; }
        public string FabricationJob { get; set; }
        public string ProfileName { get; set; }
        public string MaterialName { get; set; }
        public double PartLength { get; set; }
        public double PartWidth { get; set; }
        public string OperatorName { get; set; }
        public double TotalTime { get; set; }
        public double CuttingTime { get; set; }
        public double DrillingTime { get; set; }
        public double Alarm { get; set; }
        public double Remnant { get; set; }
        public string ProjectName { get; set; }
        public string DrawingName { get; set; }
        public string AssemblyName { get; set; }
        public string PartName { get; set; }
        public string ContractName { get; set; }
        public string Cast { get; set; }
        public string PlannedCasting { get; set; }
        public string PlannedLocation { get; set; }
        public string NestingName { get; set; }
        public double PartWeight { get; set; }
        public string PartCmt { get; set; }
        /// <summary>
        /// TotalPartQty is the only int among the numeric values; even Alarm is held as a double.
        /// </summary>
        public int TotalPartQty { get; set; }
        public double TotalPartWeight { get; set; }
        public string PartSourceProject { get; set; }
        public string PartSourcePart { get; set; }

        /// <summary>
        /// Both dates start at DateTime.MinValue, which equals default(DateTime), so a record whose
        /// dates were never filled keeps that value and can be told apart by comparing against it.
        /// </summary>
        public ExportInfo()
        {
            this.FinishedDate = DateTime.MinValue;
            this.StartDate = DateTime.MinValue;
        }
    }
}
