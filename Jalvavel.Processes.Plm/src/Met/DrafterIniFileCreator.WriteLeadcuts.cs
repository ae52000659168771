/*
 * Writes a part's open lead-cut paths as curves with reference points, and tests which sides of a
 * Cam3D part carry tooling. WriteLeadcuts makes two passes over the same open leadcuts: the first
 * writes every curve through WriteCurves, and the second adds every start-point reference through
 * addReference, so all curves come before any reference. HasBottomToolings and IsTopSideFree each
 * test tooling categories in a fixed order and skip the remaining ones once the answer is settled.
 * A category is only checked when its matching enable test passes.
 */
namespace Jalvavel.Processes.Plm.Met
{
    using PartPlane = ValvoNia.Cad.Cam3D.PartPlane;
    using System.Linq;
    using System;
    using System.Collections.Generic;
    using NormeLin.Plm.WSPARAM;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Geometry;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Logic;
    using Jalvavel.Processes.Plm.NotchTool.Macros;
    using Jalvavel.Processes.Plm.ProductionTree.Serialization;
    using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
    using StartingPoint = ValvoNia.Base.StartingPoint;
    using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
    using Usinage = ValvoNia.Base.Enums.Usinage;
    using System.Timers;
    using System.IO;
    using PelneRen.Client;
    using Jalvavel.Psr;
    using Jalvavel.Processes.Plm.ProductionTree;
    using Jalvavel.Pni;
    using Jalvavel;

    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
	  private
	  void WriteLeadcuts(List<PartLeadcut> leadcuts)
	  {
	    Path3D ps;
	    // A null or empty list writes nothing.
	    if (leadcuts != null && leadcuts.Count != 0)
	    {
	      // Only paths that are not closed within a tolerance of 1e-06 are written.
	      foreach (PartLeadcut leadcut in leadcuts.Where((PartLeadcut ldc) => !ldc.Path.IsClosed(1e-06)))
	      {
	        bool closed = leadcut.Path.IsClosed(1e-06);
	        int direction;
	        if (closed)
	        {
	          direction = -1;
	        }
	        else
	        {
	          direction = 0;
	        }
	        // The path is converted in the plane resolved from leadcut.Plane, with a tolerance of
	        // 0.0001, before its curves are written.
	        ps = Cam3DHelper.GetWithoutMultiArcs(leadcut.Path, Cam3DHelper.GetPlane(leadcut.Plane), null, 0.0001);
	        // The process is matched by name onto PartContourProcess, and a name with no match
	        // becomes PartContourProcess.Undefined.
	        WriteCurves(0, 1, ps.Curves, null, ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType<PartContourProcess>(leadcut.Process.ToString(), PartContourProcess.Undefined), 0d, null, direction, null, null, false);
	      }
	      // This second pass runs after all curves are written. It adds one automatic reference at
	      // the X and Y of each open leadcut's start point.
	      foreach (PartLeadcut leadcut in leadcuts.Where((PartLeadcut ldc) => !ldc.Path.IsClosed(1e-06)))
	      {
	        if (!leadcut.Path.IsClosed(1e-06))
	        {
	          addReference(leadcut.Path.StartPoint.X, leadcut.Path.StartPoint.Y, StartingPointType.Automatic, StartingPointType.Automatic, 0d, 0d, -1);
	        }
	      }
	    }
	  }
	  private
	  bool HasBottomToolings(Cam3D cam, List<StartingPoint> startingPoints, Dictionary<ToolingType, List<Usinage>> usinages)
	  {
	    // found becomes true at the first category that has bottom-side tooling, and every later
	    // check is skipped.
	    bool found = false;
	    if (IsScribingEnabled())
	    {
	      List<PartScribing> scribings = cam.Toolings.Parts.Scribings;
	      found = scribings != null && scribings.Any((PartScribing scr) => scr.Plane == PartPlane.Bottom);
	    }
	    if (!found)
	    {
	      if (IsMarkingEnabled(usinages))
	      {
	        // Markings only count when no starting points were given, so a non-empty
	        // startingPoints list skips the marking check.
	        if (startingPoints == null || startingPoints.Count <= 0)
	        {
	          List<PartMarking> markings = cam.Toolings.Parts.Markings;
	          found = markings != null && markings.Any((PartMarking mrk) => mrk.Plane == PartPlane.Bottom);
	        }
	      }
	    }
	    if (!found)
	    {
	      if (IsPunchingActive())
	      {
	        List<PartHole> holes = cam.Toolings.Parts.Holes;
	        found = holes != null && holes.Any((PartHole hol) => hol.Process == PartHoleProcess.Punching && hol.Plane == PartPlane.Bottom);
	      }
	    }
	    if (!found)
	    {
	      if (IsDrillingEnabled(usinages))
	      {
	        List<PartHole> holes = cam.Toolings.Parts.Holes;
	        // A drilled hole counts when any of its options is on the bottom side, whatever the
	        // hole's own plane.
	        found = holes != null && holes.Any((PartHole hol) => hol.Process == PartHoleProcess.Drilling && hol.Options.Any((PartHoleOption opt) => opt.Side == PartHoleOptionSide.Bottom));
	      }
	    }
	    return found;
	  }
	  private
	  bool IsTopSideFree(Cam3D cam, double value, Dictionary<ToolingType, List<Usinage>> usinages)
	  {
	    // free starts true, and any enabled category that has work on the top side clears it.
	    bool free = true;
	    if (IsChamferEnabled())
	    {
	      List<PartChamfer> chamfers = cam.Toolings.Parts.Chamfers;
	      free = chamfers == null || !chamfers.Any((PartChamfer cfr) => cfr.Process == PartContourProcess.Milling);
	    }
	    if (free)
	    {
	      if (IsScribingEnabled())
	      {
	        List<PartScribing> scribings = cam.Toolings.Parts.Scribings;
	        free = scribings == null || !scribings.Any((PartScribing scr) => scr.Plane == PartPlane.Top);
	      }
	    }
	    if (free)
	    {
	      if (IsMarkingEnabled(usinages))
	      {
	        List<PartMarking> markings = cam.Toolings.Parts.Markings;
	        // Top markings of type Text or Barcode leave the top side free, while any other top
	        // marking takes it.
	        free = markings == null || !markings.Any((PartMarking mrk) => mrk.Plane == PartPlane.Top && (mrk.Type != PartMarkingType.Text && !(mrk.Type == PartMarkingType.Barcode)));
	      }
	    }
	    if (free)
	    {
	      List<PartHole> holes = cam.Toolings.Parts.Holes;
	      // A null hole list is treated like an empty one, so free keeps its value.
	      int count = holes == null ? 0 : holes.Count;
	      if (count != 0)
	      {
	        if (free && IsPunchingActive())
	        {
	          free = !holes.Any((PartHole hol) => hol.Process == PartHoleProcess.Punching && hol.Plane == PartPlane.Top);
	        }
	        if (free && IsDrillingEnabled(usinages))
	        {
	          // With drilling enabled, any hole deeper than 0.01 or any hole with a non-Standard
	          // option takes the top side, whatever its process or plane.
	          free = !holes.Any((PartHole hol) => hol.Depth > 0.01);
	          if (free)
	          {
	            free = !holes.Any((PartHole hol) => hol.Options.Any((PartHoleOption opt) => !(opt.Type == PartHoleOptionType.Standard)));
	          }
	        }
	      }
	    }
	    return free;
	  }
    }
}
