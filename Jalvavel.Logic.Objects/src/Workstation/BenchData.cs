/*
 * Data record linked to a bench through BenchID, holding names, dimensions, positions, angles,
 * custom values and counters as plain settable properties with no validation or behaviour.
 */
using ValvoNia.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Workstation;

/// <summary>
/// The debugger display shows BenchID as Id, together with Name.
/// </summary>
[DebuggerDisplay("Id={this.BenchID}, Name={this.Name}")]
public class BenchData : IBenchData
{
    /// <summary>
    /// Only link to a bench; nothing here checks it against an existing Bench.Id.
    /// </summary>
    public int BenchID { get; set; }
    public string Name { get; set; }
    public string ProjectName { get; set; }
    public string DrawingName { get; set; }
    public string AssemblyName { get; set; }
    public string PartName { get; set; }
    public string ProfileName { get; set; }
    public string ProgarlaVel { get; set; }
    public double Length { get; set; }
    public double Width { get; set; }
    public double Height { get; set; }
    public double PosLongitudinal { get; set; }
    public double PosTransversal { get; set; }
    public int Alignment { get; set; }
    public double StartAngle { get; set; }
    public double EndAngle { get; set; }
    /// <summary>
    /// Five double custom fields and one int field whose meaning this class does not fix.
    /// </summary>
    public double Custom1 { get; set; }
    public double Custom2 { get; set; }
    public double Custom3 { get; set; }
    public double Custom4 { get; set; }
    public double Custom5 { get; set; }
    public int Custom6 { get; set; }
    public string Lot { get; set; }
    /// <summary>
    /// No rule ties PieceNumber to TotalPieces; values are stored as given.
    /// </summary>
    public int PieceNumber { get; set; }
    public int TotalPieces { get; set; }
    public int Cnw { get; set; }
    public int Package { get; set; }

    /// <summary>
    /// Status and Type are raw ints, so any value is accepted.
    /// </summary>
    public int Status { get; set; }
    public int Type { get; set; }
}
