/*
 * Looks up the part's contour toolings that serve as polylines. Each method filters this.Toolings
 * by tooling type, and contours also by outline or inner type, then walks the result in list
 * order, so the first match in Toolings order wins. The single-result lookups keep only toolings
 * whose 3D curve list holds at least one arc, while the list lookups return every matching
 * contour. Nothing is cached: every call re-reads Toolings and each tooling's curve list, so
 * results follow later edits to the part.
 */
using ValvoNia.Cad.Cam3D.Index;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// Class that represent the part structure.
    ///<para>part</para>
    ///<list type="bullet">
    ///<item><description>partAssemblies</description>
    ///<list type="bullet">
    ///<item><description>partAssemblyGUID</description>
    ///<list type="bullet">
    ///<item><description>partGUID</description></item>
    ///</list></item>
    ///</list></item>
    ///<item><description>partItems</description>
    ///<list type="bullet">
    ///<item><description>partItemStructure</description>
    ///<list type="bullet">
    ///<item><description>partItemStructureView</description></item>
    ///<item><description>Curve 2D Section</description></item>
    ///<item><description>Curve 2D View</description></item>
    ///<item><description>Curve 3D</description></item>
    ///</list></item>
    ///<item><description>partItemStructureControlPoints</description>
    ///<list type="bullet">
    ///<item><description>partItemStructureControlPoint</description></item>
    ///</list></item>
    ///<item><description>Chamfer</description></item>
    ///</list></item>
    ///<item><description>partTableView</description>
    ///<list type="bullet">
    ///<item><description>partTableViewItem</description></item>
    ///</list></item>
    ///<item><description>ItemView</description></item>
    ///</list>
    ///</summary>
    public sealed partial class Part : Cam3DList<ICam3DItem>,
        IEquatable<Part>,
        ICam3DItemView<PartView>,
        ICam3DListView<PartStructuresView, PartStructureView>,
        ICam3DListView<Toolings.PartToolingsView, Toolings.PartToolingView>
    {
        #region GetPL

        /// <summary>
        /// Returns the first outline contour, in Toolings order, whose 3D curve list holds an arc;
        /// null when no outline contour has one.
        /// </summary>
        public PartContour GetFirstContourPL()
        {
            foreach (PartTooling t in this.Toolings.FindAll(t => t.ToolingType == ToolingType.Contour && ((PartContour)t).Type == PartContourType.Outline))
            {
                if (t.GetListCurve3D().FindIndex(c => c.CurveType == CurveType.Arc) > -1 && t.GetListCurve3D().Exists(c => c.CurveType == CurveType.Arc))
                    return t as PartContour;
            }
            return null;
        }

        /// <summary>
        /// Same search as GetFirstContourPL, but over inner (Inline) contours instead of outlines.
        /// </summary>
        public PartContour GetFirstInnerContourPL()
        {
            foreach (PartTooling t in this.Toolings.FindAll(t => t.ToolingType == ToolingType.Contour && ((PartContour)t).Type == PartContourType.Inline))
            {
                if (t.GetListCurve3D().FindIndex(c => c.CurveType == CurveType.Arc) > -1 && t.GetListCurve3D().Exists(c => c.CurveType == CurveType.Arc))
                    return t as PartContour;
            }
            return null;
        }

        /// <summary>
        /// Scans contour, lead-cut, scribing and mill-line toolings in order and keeps the latest
        /// one with an arc curve in Contour. It returns that tooling as soon as its Id equals
        /// idPos; if none matches, it returns the last arc-bearing tooling seen, or null. Example:
        /// toolings A (arc, Id 3), B (no arc), C (arc, Id 5): idPos 3 returns A on the first step,
        /// idPos 7 returns C.
        /// </summary>
        public PartContour GetContourPL(int idPos)
        {
            PartContour Contour = null;
            List<PartTooling> pts = (from t in this.Toolings where (t.ToolingType == ToolingType.Contour || t.ToolingType == ToolingType.Leadcut || t.ToolingType == ToolingType.Scribing || t.ToolingType == ToolingType.Millline) select t).ToList();
            foreach (PartTooling pt in pts)
            {
                // The as cast yields null for a tooling that is not a PartContour, which resets
                // Contour even if an earlier arc tooling had been kept.
                if (pt.GetListCurve3D().Exists(c => c.CurveType == CurveType.Arc))
                    Contour = pt as PartContour;
                // Contour is null until an arc tooling has been seen, so a leading tooling without
                // arcs skips this check while nothing is assigned.
                if (Contour != null && Contour.Id == idPos)
                    return Contour;
            }
            return Contour;
        }

        /// <summary>
        /// Returns every outline contour in Toolings order, with or without arcs, and an empty list
        /// rather than null when there are none.
        /// </summary>
        public List<PartContour> GetOutPL()
        {
            return (from t in this.Toolings where (t.ToolingType == ToolingType.Contour && ((PartContour)t).Type == PartContourType.Outline) select (PartContour)t).ToList();
        }

        /// <summary>
        /// Inner counterpart of GetOutPL, with the same ordering and empty-list behaviour.
        /// </summary>
        public List<PartContour> GetInnerPL()
        {
            return (from t in this.Toolings where (t.ToolingType == ToolingType.Contour && ((PartContour)t).Type == PartContourType.Inline) select (PartContour)t).ToList();
        }

        /// <summary>
        /// Finds the first contour, lead-cut, scribing or mill-line tooling that has an arc and
        /// whose first 3D curve reports the PML contour index keyPMLCurve; null otherwise.
        /// </summary>
        public PartContour GetContourIdPL(int keyPMLCurve)
        {
            List<PartTooling> pts = (from t in this.Toolings where (t.ToolingType == ToolingType.Contour || t.ToolingType == ToolingType.Leadcut || t.ToolingType == ToolingType.Scribing || t.ToolingType == ToolingType.Millline) select t).ToList();
            // The foreach casts every selected tooling to PartContour, so each of them must be
            // one.
            foreach (PartContour pt in pts)
            {
                if (pt.GetListCurve3D().FindIndex(c => c.CurveType == CurveType.Arc) > -1)
                {
                    // The arc test above guarantees the curve list is not empty, so First() always
                    // has an element to return.
                    if (pt.GetListCurve3D().Exists(c => c.CurveType == CurveType.Arc) && pt.GetListCurve3D().First().GetPMLContourIndex() == keyPMLCurve)
                        return pt as PartContour;
                }
            }
            return null;
        }

        #endregion

        #region Cam3D Methods
        #endregion
    }
}
