/*
 * Turns one part tooling, paired with a position, into an export record holding its machine
 * coordinates, pass number and, for holes, the punching device and head. The constructor that
 * takes the pair and the ExportOptions first subtracts the trim value from the position. It then
 * adds a cutting offset, a marking offset or a per-punch offset, depending on the tooling type.
 * The copy constructor reads another instance through its properties, and every field can be
 * overwritten afterwards.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

#endregion

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
  public class JalnoRa
  {

    #region Fields

    PartTooling tooling;

    Tuple<PartTooling, double> tupleTooling;

    double x;

    double originalX;

    double y;

    double z;

    /// <summary>
    /// Pass number. It stays 1 unless a case below sets it, and -1 marks a hole with no matching
    /// device.
    /// </summary>
    int passe = 1;

    PunchingDevice tool;

    /// <summary>
    /// Head number: 1 to 6 from the matched device's place in the six-device list, or -1 when no
    /// device matched.
    /// </summary>
    int tete;

    ExportOptions options;

    #endregion

    #region Constructor

    public JalnoRa() { }

    public JalnoRa(JalnoRa jalnoRa)
    {
      tooling = jalnoRa.Tooling;
      tupleTooling = jalnoRa.TupleTooling;
      x = jalnoRa.X;
      y = jalnoRa.Y;
      z = jalnoRa.Z;
      passe = jalnoRa.Passe;
      tool = jalnoRa.Tool;
      tete = jalnoRa.Tete;
      options = jalnoRa.Options;
    }

    /// <param name="tupleTooling"></param>
    /// <param name="options"></param>
    public JalnoRa(Tuple<PartTooling, double> tupleTooling, ExportOptions options)
    {

      this.options = options;
      this.tooling = tupleTooling.Item1;

      double arasage = this.options.Arasage;
      var listeOffset = new List<double>() { this.options.XPunch1, this.options.XPunch2, this.options.XPunch3, this.options.XPunch4, this.options.XPunch5, this.options.XPunch6 };
      var listeDevices = new List<PunchingDevice>() { this.options.Device1, this.options.Device2, this.options.Device3, this.options.Device4, this.options.Device5, this.options.Device6 };

      this.tupleTooling = tupleTooling;
      // All tooling types start their X from here. For example, a position of 500 with an Arasage
      // of 5 gives 495.
      this.originalX = tupleTooling.Item2 - arasage;

      switch (tupleTooling.Item1.ToolingType)
      {
        case ToolingType.Cut:
          this.x = originalX + this.options.CuttingOffset;
          this.passe = this.options.Pass2 ? 2 : 1;
          break;
        case ToolingType.Hole:
          var H = (PartHole)tupleTooling.Item1;

          double offsetX = 0.0;
          int indexTool = -1;

          // Holes in the YZ plane match devices of level P, and all other holes match level S.
          var level = H.Plane == PartPlane.YZ ? "P" : "S";

          this.tool = listeDevices.FirstOrDefault(p => p.Name == ((PartHole)tupleTooling.Item1).Diameter.ToString() && level == p.Level);

          if (tool is null)
          {

            // A device's second name counts only without Pass2, and it sends the hole to pass 2.
            // With Pass2 set, an unmatched hole keeps pass 1 and has no device.
            if (!this.options.Pass2)
            {
              this.tool = listeDevices.FirstOrDefault(p => p.Name2 == ((PartHole)tupleTooling.Item1).Diameter.ToString() && p.Level == level);
              this.passe = tool is null ? -1 : 2;

            }
          }

          indexTool = listeDevices.IndexOf(tool);

          // A null tool gives an index of -1, so tete stays -1 and the offset stays 0. For
          // example, a match at index 1 with XPunch2 of 120 and originalX of 495 gives tete 2 and
          // x 615.
          tete = indexTool;
          if (indexTool != -1)
          {
            offsetX = listeOffset[indexTool];
            tete++;
          }

          x = originalX + offsetX;

          // Y and Z come from the first point the hole returns. Cut and Marking leave them at 0.
          this.z = H.GetPoints()[0].Z;
          this.y = H.GetPoints()[0].Y;

          break;
        case ToolingType.Marking:
          this.passe = 1;
          this.x = originalX + this.options.MarkingOffset;
          break;

      }

    }

    #endregion

    #region Methods

    #endregion

    #region Properties

    public Tuple<PartTooling, double> TupleTooling
    {
      get { return tupleTooling; }
      set { tupleTooling = value; }
    }

    public PartTooling Tooling
    {
      get { return tooling; }
      set { tooling = value; }
    }
    public double OriginalX
    {
      get { return originalX; }
      set { originalX = value; }
    }

    public double X
    {
      get { return x; }
      set { x = value; }
    }

    public double Y
    {
      get { return y; }
      set { y = value; }
    }

    public double Z
    {
      get { return z; }
      set { z = value; }
    }


    public int Passe
    {
      get => passe;
      set => passe = value;
    }

    public int Tete
    {
      get { return tete; }
      set { tete = value; }
    }

    public PunchingDevice Tool
    {
      get { return tool; }
      set { tool = value; }
    }

    public ExportOptions Options
    {
      get { return options; }
      set { options = value; }
    }

    #endregion
  }
}
