/*
 * Builds one exported weld record from an assembly weld and the 3D curve it runs along, then
 * expresses the curve's end points in a frame tied to the assembly's main part. AddWeld copies the
 * weld symbol data field by field: the above and below reference lines, their shape objects, and
 * the tail. It then asks GetAssemblyCoordinateSystemByItem for a frame. That call goes to
 * GetAssemblyMainPartCoordinateSystemByItem, which picks the tube builder for round (RO) sections
 * and the profile builder for every other section. A null at any step makes AddWeld return null
 * instead of a record.
 */
using System;
using System.Linq;
using Ionic.Zip;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Interfaces.Plm.NordaVan.Export;
using Jalvavel.Interfaces.Plm.Zalmeto.Export;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Attributes;
using NormeLin.Base.Enums;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
  #region Export
  public partial class Export : IProjectExport
  {
    #region Methods
    #region Weld
    /// <summary>
    /// Returns null when the weld does not join two parts or when no assembly frame can be found.
    /// Otherwise it returns a filled record whose Begin and End are in local coordinates. The
    /// caller's curve is left in global coordinates because only a clone is transformed.
    /// </summary>
    private TWeldItem AddWeld(TAccessoryItem aTAccessoryItem, TAssemblyItem aTAssemblyItem, Assembly aAssembly, AssemblyItem aAssemblyItem, Part aPart, PartItem aPartItem, AssemblyWeld aAssemblyWeld, ICurve3D aCurveWeld, bool aWrite = true)
    {
      if (aTAccessoryItem == null)
        throw new ArgumentNullException("AddWeld.aTAccessoryItem");
      if (aTAssemblyItem == null)
        throw new ArgumentNullException("AddWeld.aTAssemblyItem");
      if (aAssembly == null)
        throw new ArgumentNullException("AddWeld.aAssembly");
      if (aAssemblyItem == null)
        throw new ArgumentNullException("AddWeld.aAssemblyItem");
      if (aPart == null)
        throw new ArgumentNullException("AddWeld.aPart");
      if (aPartItem == null)
        throw new ArgumentNullException("AddWeld.aPartItem");
      if (aAssemblyWeld == null)
        throw new ArgumentNullException("AddWeld.aAssemblyWeld");
      if (aCurveWeld == null)
        throw new ArgumentNullException("AddWeld.aCurveWeld");

      // Both part ids must be zero or greater. A weld that has a negative id on either side gets
      // no record.
      if (aAssemblyWeld.MainPartId > -1 && aAssemblyWeld.SecondaryPartId > -1)
      {
        TWeldItem weld = new TWeldItem();

        // The description joins three pieces: the upper-cased type name of the above line, a fixed
        // middle text, and the upper-cased type name of the below line. A missing line adds an
        // empty string, so a one-sided weld still gets the middle text.
        weld.Description += aAssemblyWeld.AboveLine != null ? "AddWeld.weld.Description" + Enum.GetName(typeof(AssemblyWeldType), aAssemblyWeld.AboveLine.Type).ToUpper() : string.Empty;
        weld.Description += "AddWeld.weld.Description<1>";
        weld.Description += aAssemblyWeld.BelowLine != null ? "AddWeld.weld.Description" + Enum.GetName(typeof(AssemblyWeldType), aAssemblyWeld.BelowLine.Type).ToUpper() : string.Empty;

        // The fillet size is the larger of the two line sizes, with a missing line counted as 0,
        // rounded to 6 decimals. For example, above 4 and below 6 gives 6, and above 5 with no
        // below line gives 5.
        weld.FiletSize = ValvoNia.Base.Tools.Math.Round(System.Math.Max(aAssemblyWeld.AboveLine != null ? aAssemblyWeld.AboveLine.Size : 0, aAssemblyWeld.BelowLine != null ? aAssemblyWeld.BelowLine.Size : 0), 6, false);
        // Stitch mode is true only for staggered or chain shapes; every other shape exports false.
        weld.StitchMode = aAssemblyWeld.Shape == AssemblyWeldShape.Staggered || aAssemblyWeld.Shape == AssemblyWeldShape.Chain;
        // The Above/Below pairs that follow share one pattern: take the value from that reference
        // line when it exists, otherwise use 0 or an empty string. The side without a line
        // therefore exports neutral values.
        weld.AngleAbove = aAssemblyWeld.AboveLine != null ? ValvoNia.Base.Tools.Math.Round(aAssemblyWeld.AboveLine.Angle, 6, false) : 0;
        weld.AngleBelow = aAssemblyWeld.BelowLine != null ? ValvoNia.Base.Tools.Math.Round(aAssemblyWeld.BelowLine.Angle, 6, false) : 0;
        weld.AroundWeld = aAssemblyWeld.Around;
        weld.ConnectAssemblies = false;
        weld.ContourAbove = aAssemblyWeld.AboveLine != null ? (int)aAssemblyWeld.AboveLine.Contour : 0;
        weld.ContourBelow = aAssemblyWeld.BelowLine != null ? (int)aAssemblyWeld.BelowLine.Contour : 0;
        weld.EffectiveThroatAbove = aAssemblyWeld.AboveLine != null ? aAssemblyWeld.AboveLine.EffectiveThroat : 0;
        weld.EffectiveThroatBelow = aAssemblyWeld.BelowLine != null ? aAssemblyWeld.BelowLine.EffectiveThroat : 0;
        // These electrode values have no source on the assembly weld and are set to 0 here.
        weld.ElectrodeCoefficient = 0;
        weld.ElectrodeClassification = 0;
        weld.ElectrodeStrength = 0;
        weld.FinishAbove = aAssemblyWeld.AboveLine != null ? (int)aAssemblyWeld.AboveLine.Finish : 0;
        weld.FinishBelow = aAssemblyWeld.BelowLine != null ? (int)aAssemblyWeld.BelowLine.Finish : 0;
        // Neither side has a length of its own: each present side gets the full weld length, and a
        // side without a line gets 0.
        weld.LengthAbove = aAssemblyWeld.AboveLine != null ? aAssemblyWeld.Length : 0;
        weld.LengthBelow = aAssemblyWeld.BelowLine != null ? aAssemblyWeld.Length : 0;
        weld.NdtInspection = aAssemblyWeld.Tail != null ? (int)aAssemblyWeld.Tail.NdtInspection : 0;
        // Pitch is read from the separate shape objects rather than from the reference lines, so a
        // side can carry a pitch even when its reference line is null.
        weld.PitchAbove = aAssemblyWeld.ShapeAboveLine != null ? aAssemblyWeld.ShapeAboveLine.Pitch : 0;
        weld.PitchBelow = aAssemblyWeld.ShapeBelowLine != null ? aAssemblyWeld.ShapeBelowLine.Pitch : 0;
        weld.PrefixAboveLine = aAssemblyWeld.AboveLine != null ? aAssemblyWeld.AboveLine.Prefix : string.Empty;
        weld.PrefixBelowLine = aAssemblyWeld.BelowLine != null ? aAssemblyWeld.BelowLine.Prefix : string.Empty;
        weld.ProcessType = 0;
        // Maps the six known tail processes to codes 1 to 6 and any other process to 0.
        if (aAssemblyWeld.Tail != null)
          switch (aAssemblyWeld.Tail.Process)
          {
            case AssemblyWeldProcess.SMAW:
              weld.ProcessType = 1;
              break;
            case AssemblyWeldProcess.GMAW:
              weld.ProcessType = 2;
              break;
            case AssemblyWeldProcess.GTAW:
              weld.ProcessType = 3;
              break;
            case AssemblyWeldProcess.LBW:
              weld.ProcessType = 4;
              break;
            case AssemblyWeldProcess.BEAMCUT:
              weld.ProcessType = 5;
              break;
            case AssemblyWeldProcess.PLASMACUT:
              weld.ProcessType = 6;
              break;
            default:
              weld.ProcessType = 0;
              break;
          }
        // ProcessType leaves this line holding the tail's process enum value cast to int, or 0
        // when there is no tail.
        weld.ProcessType = aAssemblyWeld.Tail != null ? (int)aAssemblyWeld.Tail.Process : 0;
        weld.ReferenceText = aAssemblyWeld.Tail != null ? aAssemblyWeld.Tail.ReferenceText : string.Empty;
        weld.RootFaceAbove = aAssemblyWeld.AboveLine != null ? aAssemblyWeld.AboveLine.Root : 0;
        weld.RootFaceBelow = aAssemblyWeld.BelowLine != null ? aAssemblyWeld.BelowLine.Root : 0;
        weld.RootOpeningAbove = aAssemblyWeld.AboveLine != null ? aAssemblyWeld.AboveLine.Opening : 0;
        weld.RootOpeningBelow = aAssemblyWeld.BelowLine != null ? aAssemblyWeld.BelowLine.Opening : 0;
        // The shop flag and the around flag are copied directly, with no null guard, because they
        // belong to the weld itself rather than to a line.
        weld.ShopWeld = aAssemblyWeld.Shop;
        weld.SizeAbove = aAssemblyWeld.AboveLine != null ? aAssemblyWeld.AboveLine.Size : 0;
        weld.SizeBelow = aAssemblyWeld.BelowLine != null ? aAssemblyWeld.BelowLine.Size : 0;
        // The standard, the comment, the number prefix and all eight user fields have no source on
        // the assembly weld and are set explicitly to empty strings.
        weld.Standard = string.Empty;
        weld.TypeAbove = aAssemblyWeld.AboveLine != null ? (int)aAssemblyWeld.AboveLine.Type : 0;
        weld.TypeBelow = aAssemblyWeld.BelowLine != null ? (int)aAssemblyWeld.BelowLine.Type : 0;
        weld.WeldComment = string.Empty;
        weld.WeldNumberPrefix = string.Empty;
        weld.WeldUserField1 = string.Empty;
        weld.WeldUserField2 = string.Empty;
        weld.WeldUserField3 = string.Empty;
        weld.WeldUserField4 = string.Empty;
        weld.WeldUserField5 = string.Empty;
        weld.WeldUserField6 = string.Empty;
        weld.WeldUserField7 = string.Empty;
        weld.WeldUserField8 = string.Empty;

        // The assembly coordinate system can come back null when the assembly has no main part or
        // the main part has no profile; no record is built for the weld in that case.
        CoordinateSystem3D assemblyCoordinateSystem = this.GetAssemblyCoordinateSystemByItem(aTAssemblyItem, aAssembly, aAssemblyItem);
        if (assemblyCoordinateSystem == null)
          return null;
        // One transformation, from global to the assembly's local frame, is applied to the whole
        // curve, so both end points share the same frame.
        Transformation3D transformationAllWeld = assemblyCoordinateSystem.FromGlobalToLocal();

        // The curve is cloned through ICloneable before it is transformed, because TransformBy
        // changes the curve it is called on.
        ICurve3D localCurveWeld = (aCurveWeld as ICloneable).Clone() as ICurve3D;
        localCurveWeld.TransformBy(transformationAllWeld);

        // X and Y are read through a Point2D cast and Z straight from the point. The values are
        // the transformed (local) coordinates.
        weld.Begin = new TPositionXYZ { X = ((Point2D)localCurveWeld.StartPoint).X, Y = ((Point2D)localCurveWeld.StartPoint).Y, Z = localCurveWeld.StartPoint.Z };
        weld.End = new TPositionXYZ { X = ((Point2D)localCurveWeld.EndPoint).X, Y = ((Point2D)localCurveWeld.EndPoint).Y, Z = localCurveWeld.EndPoint.Z };

        return weld;
      }
      else
        return null;
    }
    #endregion

    #region GetAssemblyCoordinateSystemByItem
    /// <summary>
    /// Resolves the frame from the assembly's main part and returns null when the assembly has no
    /// main part.
    /// </summary>
    private CoordinateSystem3D GetAssemblyCoordinateSystemByItem(TAssemblyItem aTAssemblyItem, Assembly aAssembly, AssemblyItem aAssemblyItem)
    {
      if (aTAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyCoordinateSystemByItem.aTAssemblyItem'");
      if (aAssembly == null)
        throw new ArgumentNullException("GetAssemblyCoordinateSystemByItem.aAssembly'");
      if (aAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyCoordinateSystemByItem.aAssemblyItem'");

      if (aAssembly.GetMainPart() != null)
        return GetAssemblyMainPartCoordinateSystemByItem(aTAssemblyItem, aAssembly, aAssemblyItem, aAssembly.GetMainPart());

      return null;
    }
    /// <summary>
    /// Chooses the frame builder by the main part's profile section: RO goes to the tube variant
    /// and everything else to the profile variant. A part without a profile yields null.
    /// </summary>
    private CoordinateSystem3D GetAssemblyMainPartCoordinateSystemByItem(TAssemblyItem aTAssemblyItem, Assembly aAssembly, AssemblyItem aAssemblyItem, Part aPart)
    {
      if (aTAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemByItem.aTAssemblyItem'");
      if (aAssembly == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemByItem.aAssembly'");
      if (aAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemByItem.aAssemblyItem'");
      if (aPart == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemByItem.aPart'");

      if (aPart.GetProfile() != null)
        if (aPart.GetProfile().Type == SectionType.RO)
          return GetAssemblyMainPartCoordinateSystemTubeByItem(aTAssemblyItem, aAssembly, aAssemblyItem, aPart);
        else
          return GetAssemblyMainPartCoordinateSystemProfileByItem(aTAssemblyItem, aAssembly, aAssemblyItem, aPart);

      return null;
    }
    /// <summary>
    /// Builds the frame for round sections. It returns null when the part has no RO profile, so it
    /// can be called directly without the dispatcher's check.
    /// </summary>
    private CoordinateSystem3D GetAssemblyMainPartCoordinateSystemTubeByItem(TAssemblyItem aTAssemblyItem, Assembly aAssembly, AssemblyItem aAssemblyItem, Part aPart)
    {
      if (aTAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemTubeByItem.aTAssemblyItem'");
      if (aAssembly == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemTubeByItem.aAssembly'");
      if (aAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemTubeByItem.aAssemblyItem'");
      if (aPart == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemTubeByItem.aPart'");
      if (aPart.GetProfile() != null && aPart.GetProfile().Type == SectionType.RO)
      {
        // Local X points along global Z and local Y along global X, so Cross(Z, X) makes local Z
        // equal global Y. The origin sits at half the profile item's width along Y; a width of 100
        // puts it at (0, 50, 0).
        CoordinateSystem3D result = new CoordinateSystem3D();
        result.Origin = new Point3D(0, aPart.GetProfileItem().Width / 2, 0);
        result.AxisX = Vector3D.AxisZ;
        result.AxisY = Vector3D.AxisX;
        result.AxisZ = Vector3D.Cross(result.AxisX, result.AxisY);

        return result;
      }

      return null;
    }
    /// <summary>
    /// Builds the frame for non-RO sections and returns null for a missing profile or an RO
    /// profile, the mirror of the tube variant's check.
    /// </summary>
    private CoordinateSystem3D GetAssemblyMainPartCoordinateSystemProfileByItem(TAssemblyItem aTAssemblyItem, Assembly aAssembly, AssemblyItem aAssemblyItem, Part aPart)
    {
      if (aTAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemProfileByItem.aTAssemblyItem'");
      if (aAssembly == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemProfileByItem.aAssembly'");
      if (aAssemblyItem == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemProfileByItem.aAssemblyItem'");
      if (aPart == null)
        throw new ArgumentNullException("GetAssemblyMainPartCoordinateSystemProfileByItem.aPart'");

      if (aPart.GetProfile() != null && aPart.GetProfile().Type != SectionType.RO)
      {
        // The origin is not set here and keeps whatever the constructor gives. Local X is global X
        // and local Z is global Y, so Cross(Y, X) makes local Y point along negative global Z. X
        // cross Y then gives back Z, so the frame stays right-handed.
        CoordinateSystem3D result = new CoordinateSystem3D();
        result.AxisX = Vector3D.AxisX;
        result.AxisZ = Vector3D.AxisY;
        result.AxisY = Vector3D.Cross(result.AxisZ, result.AxisX);

        return result;
      }

      return null;
    }
    #endregion
    #endregion
  }
  #endregion
}
