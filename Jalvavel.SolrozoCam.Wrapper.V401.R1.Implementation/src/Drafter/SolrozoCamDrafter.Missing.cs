using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    /// <summary>
    /// The 4.0.1 R1 drafter's steps that no 4.0.1 piece holds, written from their callers and the sibling versions' drafters
    /// (4.1.3's, 042; 4.1.1's, 040; 4.1.2 R2's, 102).
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        /// <summary>The style a marking is drawn with: the tree's marking holds no style process, so each is drawn as font text.</summary>
        private static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess MarkingStyleOf(PartMarking marking)
            => Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Text;

        /// <summary>A chamfer belongs to the contour whose id it names (as 4.1.3 and 4.1.1 select them).</summary>
        private static bool IsChamferOfContour(PartChamfer chamfer, PartContour contour) => chamfer.ContourId == contour.Id;

        /// <summary>An offcut's outline or inner loop, cut as one contour profile.</summary>
        private void SetGeometry(IContext context, List<ICurve3D> curves, SolrozoCamDrafterConstants.Tooling tooling)
            => CreateElement(context, curves, tooling, SolrozoCamDrafterConstants.SubTooling.Cut);

        /// <summary>
        /// Marks each circular tool contour that matches a circular bed hole with code "202"; each hole gives its code to one
        /// contour only (4.1.3's step before the contours).
        /// </summary>
        private void WritePartInfo(List<PartContour> contours, List<PartHole> holes)
        {
            if (contours == null || contours.Count == 0 || holes == null || holes.Count == 0)
                return;
            var circularHoles = holes.FindAll(hole => hole.RefPoints.Plane == PartPlane.Bed && hole.Path3D.IsCircle(1e-06));
            var addedId = new List<int>();
            foreach (var contour in contours)
            {
                if (contour.Type != PartContourType.Tool || !contour.Contour.IsCircle(1e-06)) continue;
                var circle = (Circle3D)contour.Contour.Curves[0];
                var hole = circularHoles.Find(item => item.Path3D.Curves[0] is Circle3D own
                    && Math.Abs(own.Radius - circle.Radius) <= 1e-06 && own.Center.DistanceTo(circle.Center) <= 1e-06);
                if (hole == null || addedId.Contains(hole.Id)) continue;
                addedId.Add(hole.Id);
                contour.ToolCode = "202";
            }
        }

        /// <summary>Each hole of the part through CreatePartHole, which picks its machining by process, status and grants.</summary>
        private void WriteHoles(IContext context, List<PartHole> holes, SolrozoCamDrafterToolingGrants toolingGrants)
        {
            if (holes == null) return;
            foreach (var hole in holes)
                CreatePartHole(context, hole, toolingGrants);
        }

        /// <summary>
        /// The arcs of a profile that run against its orientation (their end is where the oriented outline starts them):
        /// CreateElement walks them backwards (4.1.1's FindConnectedArcs). Null when the profile holds no arc.
        /// </summary>
        private static List<ICurve3D> GetLoopElements(List<ICurve3D> curves)
        {
            if (curves == null || !curves.Exists(item => item.CurveType == CurveType.Arc))
                return null;
            var path = new Path3D();
            foreach (ICurve3D curve in curves)
                path.Curves.Add(new Segment3D(curve.StartPoint, curve.EndPoint));
            path.Orient(true);
            List<ICurve3D> result = null;
            for (int index = 0; index < path.Curves.Count && index < curves.Count; index++)
            {
                // The oriented path may be reordered, so the input curve is paired by its end points.
                var segment = path.Curves[index];
                var current = curves.Find(c => (c.StartPoint.Equals(segment.StartPoint, 0.0001) && c.EndPoint.Equals(segment.EndPoint, 0.0001)) || (c.StartPoint.Equals(segment.EndPoint, 0.0001) && c.EndPoint.Equals(segment.StartPoint, 0.0001)));
                if (current != null && current.CurveType == CurveType.Arc && current.EndPoint.Equals(segment.StartPoint, 0.0001))
                    (result = result ?? new List<ICurve3D>()).Add(current);
            }
            return result;
        }

        /// <summary>A hole's contour as the drafter draws it: a circle becomes two half arcs through its start and its half-way point (4.1.3's step at the same place); any other contour is kept.</summary>
        private Path3D ExtractClosedPath(Path3D path)
        {
            if (path == null || !path.IsCircle(1e-06))
                return path;
            Point3D centre = path.MidPoint, start = path.StartPoint, half = path.PointAt(.5);
            var result = new Path3D();
            result.Curves.Add(new Arc3D(centre, start, half, 0.1));
            result.Curves.Add(new Arc3D(centre, half, start, 0.1));
            return result;
        }

        /// <summary>The tools the open part uses, counted per tool ident and named by the machine's turret (4.1.1's tool balance).</summary>
        private List<RemoteTool> GetPartListTools(IContext ctx)
        {
            var counters = new Dictionary<string, HoleCounter>();
            int position;
            for (int profile = _Drafter.FirstProfile(out position); profile > 0; profile = _Drafter.NextProfile(ref position))
            {
                int elementType = 0;
                for (int element = _Drafter.FirstElement(profile, ref elementType); element > 0; element = _Drafter.NextElement(profile, element, ref elementType))
                {
                    string tool = _Drafter.GetElementTool(element);
                    if (string.IsNullOrEmpty(tool)) continue;
                    bool isChamfer = false;
                    if (tool == SolrozoCamDrafterConstants.ToolManagements.CopingSawReference && _Drafter.HasChamfer())
                    {
                        tool = SolrozoCamDrafterConstants.ToolManagements.CopingSawNewReference;
                        isChamfer = true;
                    }
                    HoleCounter counter;
                    if (!counters.TryGetValue(tool, out counter))
                        counters.Add(tool, new HoleCounter(elementType, isChamfer));
                    else if (counter.ElementType == elementType || elementType * counter.ElementType == 0 || counter.ElementType == 8 || elementType == 8)
                        HoleCounter.AddCount(counter, isChamfer);
                }
            }
            var editor = new SolrozoCamDrafterRscEditor(ctx, _CutMachineId);
            var tools = new List<RemoteTool>();
            foreach (var counter in counters)
            {
                string name = editor.GetToolByIdentString(counter.Key);
                if (name != null)
                    tools.Add(new RemoteTool { Code = counter.Key, Libelle = name, Qty = counter.Value.Counter });
            }
            return tools;
        }

        /// <summary>Opens the offcut, turns it by the angle and saves it; false when it cannot be opened or turned.</summary>
        private bool RotateOffcut(IContext context, int solrozoOffcutId, double angle)
        {
            if (!TryOpenOffcut(solrozoOffcutId)) return false;
            try
            {
                _Drafter.RotatePart(angle);
                _Drafter.SaveOffcut();
                return true;
            }
            catch { return false; }
        }

        /// <summary>Opens an offcut in the drafter module; one retry after re-creating the module (as TryOpenMachinablePart).</summary>
        [HandleProcessCorruptedStateExceptions]
        internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
        {
            try
            {
                if (initDrafter) Dispose();
                if (_Drafter == null) Init();
                _Drafter.OpenOffcut(solrozoOffcutId);
                return true;
            }
            catch (Exception x)
            {
                Log.WriteLog(x, "TryOpenOffcut - Error", "", false);
                return initDrafter ? false : TryOpenOffcut(solrozoOffcutId, true);
            }
        }
    }

    public partial class SolrozoCamDrafterRscEditor
    {
        /// <summary>The tool-code mark of holes cut by the hole-mill macro; no 4.0.1 piece gives it: 4.1.2 R2's literal at the same place.</summary>
        internal static class Constants
        {
            internal const string strMillLocations = "HMILL";
        }
    }
}
