/*
 * Holds one feedback row: job, bar, part and profile data, the machine, start and end dates, and a
 * set of time figures.
 */
using System;
using System.Diagnostics;
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel
{
  /// <summary>
  /// Shows BarOrPart, StartDate and TotalTime when a row is inspected in the debugger.
  /// </summary>
  [DebuggerDisplay("BarOrPart='{this.BarOrPart}', StartDate={this.StartDate}, TotalTime={this.TotalTime}")]
  internal class Fb2Info
  {
    public string FabricationJob { get; set; }

    public string BarNumber { get; set; }

    public string Contract { get; set; }

    public string OrderNumber { get; set; }

    public string PartName { get; set; }

    public int PartQuantity { get; set; }

    public string ProfileDescription { get; set; }

    public double PartLength { get; set; }

    public double PartWidth { get; set; }

    public string Machine { get; set; }

    public DateTime FinishedDate { get; set; }

    public double DrillingTime { get; set; }

    public double CuttingTime { get; set; }

    public double ScribingTime { get; set; }

    public double TotalTime { get; set; }

    public double TimeNP0 { get; set; }

    public double Alarm { get; set; }

    public double Standby { get; set; }

    public double Setup { get; set; }

    public double StopWithMessage { get; set; }

    public string OperatorName { get; set; }

    /// <summary>
    /// Kept as a string, unlike the other time values, which are doubles.
    /// </summary>
    public string SurfacePreparationTime { get; set; }

    public DateTime StartDate { get; set; }

    public string BundleID { get; set; }

    public string BarOrPart { get; set; }

    public double ReadyToStart { get; set; }

    public double AuxiliariesNotConnected { get; set; }

    public double UnloadingTime { get; set; }

    public double Wait42 { get; set; }

    public double MarkingTime { get; set; }

    public double TotalProductiveTime { get; set; }

    public double TotalNonProductiveTime { get; set; }

    public double RMT14 { get; set; }

    public double RMT15 { get; set; }

    public double RMT20 { get; set; }

    public double RMT13 { get; set; }

    public double Remnant { get; set; }

    /// <summary>
    /// Both dates are set to DateTime.MinValue, the same as a DateTime's default. A row whose dates
    /// were never assigned therefore reports MinValue.
    /// </summary>
    public Fb2Info()
    {
      this.FinishedDate = DateTime.MinValue;
      this.StartDate = DateTime.MinValue;
    }
  }
}
