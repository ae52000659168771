/*
 * Turns one part tooling and its X position into a machine operation with a face, a tool slot, a
 * pass and X, Y, Z coordinates taken from the export options. The constructor does all the work:
 * it settles the plane and face, reads the mounted tool lists for that face, then moves X by
 * nesting offsets according to the tooling type. It finally divides X, Y and Z by 25.4 unless the
 * unit is millimetres. Done and FileName are left for callers to set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Interfaces.Plm.Danobat
{
#nullable disable
  internal class Operation
  {
    private string _FileName = "";

    public Operation()
    {
    }

    /// <summary>
    /// Item1 is the tooling and Item2 its X position. Drill toolings must be PartHole, Marking
    /// PartMarking and Break PartBreak, or the casts below throw InvalidCastException.
    /// </summary>
    public Operation(
      Tuple<PartTooling, double> tupleTooling,
      ExportOptions options)
    {
      this.Tooling = tupleTooling.Item1;
      this.ToolingType = this.Tooling.ToolingType;
      this.OriginalX = tupleTooling.Item2;
      this.Plane = this.Tooling.Plane;
      // FirstCut needs an exact double equality between this break's X and FirstBreakX.
      if (this.ToolingType == ToolingType.Break && this.OriginalX == options.FirstBreakX)
        this.FirstCut = true;
      // Drilling on the interior web is handled as web, which sets its face to 1.
      if (this.ToolingType == ToolingType.Drill && this.Plane == PartPlane.InteriorWeb)
        this.Plane = PartPlane.Web;
      this.Pass = 0;
      this.ToolIndex = 0;
      bool isQuadrant1 = options.QuadrantInt == 1;
      bool isQuadrant2 = options.QuadrantInt == 2;
      bool isQuadrant3 = options.QuadrantInt == 3;
      bool isQuadrant4 = options.QuadrantInt == 4;
      // Flange gives face 2, ExteriorWeb face 0, and any other plane face 1.
      this.Face = this.Plane == PartPlane.Flange ? 2 : (this.Plane != PartPlane.ExteriorWeb ? 1 : 0);
      // For L sections this replaces the face: with HasX, web planes get 2 and flange or exterior
      // web get 1, and without HasX it is the reverse, so face 0 cannot occur.
      if (options.NestingInformation.IsL)
      {
        if (this.Plane == PartPlane.Web || this.Plane == PartPlane.InteriorWeb)
          this.Face = options.NestingInformation.HasX ? 2 : 1;
        if (this.Plane == PartPlane.Flange || this.Plane == PartPlane.ExteriorWeb)
          this.Face = options.NestingInformation.HasX ? 1 : 2;
      }
      // Quadrants 2 and 3 flip the sign of the Jalvavel/Sc difference.
      double offset = options.QuadrantInt == 2 || options.QuadrantInt == 3
        ? options.NestingInformation.Sc - options.NestingInformation.Jalvavel
        : options.NestingInformation.Jalvavel - options.NestingInformation.Sc;
      // Sous2 always reads tool list 1; other machines index the lists by Face, which must exist
      // there.
      List<string> list1 = options.Machine == Mach.Sous2 ? options.MountedTools1[1].ToList<string>() : options.MountedTools1[this.Face].ToList<string>();
      List<string> list2 = options.Machine == Mach.Sous2 ? options.MountedTools2[1].ToList<string>() : options.MountedTools2[this.Face].ToList<string>();
      switch (this.ToolingType)
      {
        case ToolingType.Drill:
          // For example, Sl = 10 and FirstBreakAngle = 60 gives 10 / cos 60° = 20, so X drops by
          // 20 + offset.
          this.OriginalX -= options.NestingInformation.Sl / Math.Cos(options.FirstBreakAngle * Math.PI / 180.0) + offset;
          PartHole partHole = (PartHole) tupleTooling.Item1;
          string diameter = partHole.Diameter.ToString();
          this.X = this.OriginalX;
          this.Y = Math.Abs(partHole.GetPoints()[0].Y);
          this.Z = Math.Abs(partHole.GetPoints()[0].Z);
          // The diameter is matched as its string form. A hit in the first list gives a 1-based
          // ToolIndex and pass 1, and otherwise the second list gives pass 2. With no match
          // ToolIndex stays -1 and Pass 0.
          this.ToolIndex = list1.FindIndex((Predicate<string>) (t => t == diameter));
          if (this.ToolIndex >= 0)
          {
            ++this.ToolIndex;
            this.Pass = 1;
          }
          else
          {
            this.ToolIndex = list2.FindIndex((Predicate<string>) (t => t == diameter));
            if (this.ToolIndex >= 0)
            {
              ++this.ToolIndex;
              this.Pass = 2;
            }
          }
          break;
        case ToolingType.Marking:
          this.OriginalX -= options.NestingInformation.Sl / Math.Cos(options.FirstBreakAngle * Math.PI / 180.0) + offset;
          PartMarking tooling = (PartMarking) this.Tooling;
          // X moves forward by the marked text's width, CharacterWidth × character count, then
          // back by Sl.
          this.X = this.OriginalX + options.AutoMarkOptions.Text.CharacterWidth * (double) tooling.Text.Length - options.NestingInformation.Sl;
          // The 10 is subtracted before unit conversion, so it is in the input units.
          double markingShift = options.NestingInformation.IsL && options.NestingInformation.HasX ? 10.0 : 0.0;
          this.Y = Math.Abs(tooling.Point.Y) - markingShift;
          this.Z = Math.Abs(tooling.Point.Z) - markingShift;
          this.ToolIndex = list1.FindIndex((Predicate<string>) (t => t == "G430"));
          if (this.ToolIndex >= 0)
          {
            ++this.ToolIndex;
            this.Pass = 1;
          }
          else
          {
            this.ToolIndex = list2.FindIndex((Predicate<string>) (t => t == "G380"));
            if (this.ToolIndex >= 0)
            {
              ++this.ToolIndex;
              this.Pass = 2;
            }
          }
          break;
        case ToolingType.Break:
          // Only the first cut divides Sl by the cosine of the first break angle. Later breaks use
          // Sl as it is.
          double num2 = this.FirstCut ? Math.Cos(options.FirstBreakAngle * Math.PI / 180.0) : 1.0;
          this.OriginalX -= options.NestingInformation.Sl / num2 + offset;
          PartBreak partBreak = (PartBreak) tupleTooling.Item1;
          bool flag1 = partBreak.Side == PartBreakSide.Interior;
          double webAngle = partBreak.WebAngle;
          // For example, BarHeight 100 and a 45° web angle give a correction of 100.
          double num3 = options.NestingInformation.BarHeight * Math.Tan(webAngle * Math.PI / 180.0);
          bool flag2 = webAngle > 0.0;
          bool flag3 = webAngle < 0.0;
          double num4 = 0.0;
          // The correction applies only when side and angle sign match the quadrant's case. A zero
          // angle or a quadrant outside 1–4 leaves it at 0.
          if (isQuadrant1)
          {
            if (flag1 & flag2)
              num4 += num3;
            else if (!flag1 & flag3)
              num4 -= num3;
          }
          else if (isQuadrant2)
          {
            if (flag1 & flag2)
              num4 -= num3;
            else if (!flag1 & flag3)
              num4 += num3;
          }
          else if (isQuadrant3)
          {
            if (flag1 & flag3)
              num4 -= num3;
            else if (!flag1 & flag2)
              num4 += num3;
          }
          else if (isQuadrant4)
          {
            if (flag1 & flag3)
              num4 += num3;
            else if (!flag1 & flag2)
              num4 -= num3;
          }
          // The first cut reverses the correction and takes Sl off once more.
          this.OriginalX += (this.FirstCut ? -1.0 : 1.0) * num4;
          this.OriginalX += this.FirstCut ? -options.NestingInformation.Sl : 0.0;
          this.X = this.OriginalX - options.SawOffset;
          this.Y = 0.0;
          this.Z = 0.0;
          // Face 99 marks a break. The tool lists were already read with the earlier face.
          this.Face = 99;
          break;
      }
      // OriginalX keeps the unconverted value.
      double divisor = options.Unite == Unit.MM ? 1.0 : 25.4;
      this.X /= divisor;
      this.Y /= divisor;
      this.Z /= divisor;
    }

    public double X { get; set; }

    public double Y { get; set; }

    public double Z { get; set; }

    public double OriginalX { get; set; }

    public int Pass { get; set; }

    public int ToolIndex { get; set; }

    public PartTooling Tooling { get; set; }

    public PartPlane Plane { get; set; }

    public bool FirstCut { get; set; }

    public bool Done { get; set; }

    public string FileName
    {
      get => this._FileName;
      set => this._FileName = value;
    }

    public int Face { get; set; }

    public ToolingType ToolingType { get; set; }
  }
}
