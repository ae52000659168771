/*
 * Flat record of one item on a bench: the project, drawing, assembly, part and profile names, the
 * dimensions, positions and angles, six custom slots and piece counters. Unlike IBench and
 * IWorkstation it does not extend ILogicObject, and Alignment, Status and Type are bare ints.
 */
using System;

namespace Jalvavel.Logic.Objects.Workstation
{
    public interface IBenchData
    {
        int BenchID { get; set; }
        String Name { get; set; }
        String ProjectName { get; set; }
        String DrawingName { get; set; }
        String AssemblyName { get; set; }
        String PartName { get; set; }
        String ProfileName { get; set; }
        String ProgarlaVel { get; set; }
        
        double Length { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        
        double PosLongitudinal { get; set; }
        double PosTransversal { get; set; }
        
        int Alignment { get; set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        
        double Custom1 { get; set; }
        double Custom2 { get; set; }
        double Custom3 { get; set; }
        
        /// <summary>
        /// Custom4 and Custom5 are doubles but Custom6 is an int, so a fractional value stored
        /// there loses its fraction.
        /// </summary>
        double Custom4 { get; set; }
        double Custom5 { get; set; }
        int Custom6 { get; set; }
        
        String Lot { get; set; }        
        
        /// <summary>
        /// Nothing here ties PieceNumber to TotalPieces or stops it from exceeding TotalPieces.
        /// </summary>
        int PieceNumber { get; set; }        
        int TotalPieces { get; set; }
        int Cnw { get; set; }
        int Package { get; set; }
        int Status { get; set; }
        int Type { get; set; }
    }
}
