/*
 * Describes one stock item for export through text fields that identify it, a whole-number
 * quantity, a heat number and three dimensions, and every text field of a new element starts
 * empty.
 */
using System;

namespace Jalvavel.Interfaces.Garledor.ExportSendReservation
{
  [Serializable]
  public class StockExportDataElement
  {
    public string Profile { get; set; }
    public string Grade { get; set; }
    public string DSTVProgarlaVel { get; set; }
    public string ProfileGroup { get; set; }
    public string IDExterne { get; set; }
    public string Project { get; set; }
    public string Drawing { get; set; }
    public string Assembly { get; set; }
    public string Part { get; set; }
    public string MaterialNumber { get; set; }
    public string Plant { get; set; }
    public string StorageLoc { get; set; }
    public string Batch { get; set; }

    /// <summary>
    /// Quantity is a whole count while the three dimensions are doubles, and a new element reports
    /// zero for all four.
    /// </summary>
    public int Quantity { get; set; }
    public string HeatNumber { get; set; }

    public double Length { get; set; }
    public double Width { get; set; }
    public double Thickness { get; set; }

    /// <summary>
    /// Sets every string property to empty so a new element never carries null text, while the
    /// numeric assignments repeat the zero values those properties would hold by default.
    /// </summary>
    public StockExportDataElement()
    {
      Profile = string.Empty;
      MaterialNumber = string.Empty;
      Project = string.Empty;
      HeatNumber = string.Empty;
      IDExterne = string.Empty;
      Drawing = string.Empty;
      Batch = string.Empty;
      Grade = string.Empty;
      DSTVProgarlaVel = string.Empty;
      Thickness = 0.0;
      Length = 0.0;
      Width = 0.0;
      Quantity = 0;
      Assembly = string.Empty;
      Part = string.Empty;
      ProfileGroup = string.Empty;
      Plant = string.Empty;
      StorageLoc = string.Empty;
    }
  }
}
