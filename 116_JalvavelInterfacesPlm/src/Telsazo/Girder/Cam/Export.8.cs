using System;
using System.Collections.Generic;
using ValvoNia.Base.Enumerations;
using ValvoNia.Base.objects;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.Toolings.Telsazo;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using devDept.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.EditingEntities;
using ValvoNia.Cad.Geometry.Topology;
using ValvoNia.Cad.ProfileItems.Properties;
using Jalvavel.Interfaces.Plm.Global;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Resources;
using ValvoNia.Base.Tools;
using Jalvavel.Interfaces.Plm.Zalmeto;
using Plate2D = devDept.Eyeshot.Entities.Plate2D;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Writes one marking point per curve start of each web and flange plate's scribing paths
        /// into drk.Scribing, then one closing point marked End. Nothing is written unless drj,
        /// drk, drz and dry are set and the project has a first assembly.
        /// </summary>
        private void ExportScribings()
        {
            if (drj != null && drk != null && drz != null && dry != null && drj.ProjectStructure.Assemblies.GetFirst() != null)
            {
                List<int> partIndexes = dsx(PartFunctionType.Web_Flange);
                if (partIndexes != null && partIndexes.Count > 0)
                {
                    // X comes from dry and Y from drz, while Z is the midpoint of the two Z
                    // values. For example, dry.Z = 0 and drz.Z = 400 give an origin Z of 200, so
                    // marking points are measured from the mid-height of that span.
                    devDept.Geometry.Point3D origin = new devDept.Geometry.Point3D(dry.X, drz.Y, dry.Z + (drz.Z - dry.Z) / 2.0);
                    foreach (int partIndex in partIndexes)
                    {
                        // Parts with no id entry in drw are skipped without output.
                        if (drw != null && drw.ContainsKey(partIndex))
                        {
                            Part part = drj.ProjectStructure.Parts.GetItemById(drw[partIndex]);
                            if (part != null)
                            {
                                List<PartScribing> scribings = part.GetToolings().Scribings;
                                if (scribings != null && scribings.Count > 0)
                                {
                                    foreach (PartScribing scribing in scribings)
                                    {
                                        if (scribing.Path != null && scribing.Path.Curves != null && scribing.Path.Curves.Count > 0)
                                        {
                                            PartSolid3D solid = null;
                                            // Only the first returned geometry is used. Any
                                            // further solids for the same scribing are ignored.
                                            List<PartSolid3D> solids = scribing.Get3DGeometries(0.01, null, true);
                                            if (solids != null && solids.Count > 0)
                                            {
                                                solid = solids[0];
                                            }
                                            if (solid != null)
                                            {
                                                Path3D path = solid.Solid.Extrusion;
                                                // Polygonizing with a tolerance of 0.1 turns arcs
                                                // into segments, so the loop below emits a point at
                                                // each segment start rather than one per original
                                                // arc.
                                                path.Polygonize(0.1);
                                                // The per-part transform is applied only when dro
                                                // has an entry for this part. drp, drq and drr
                                                // always follow in that fixed order, and reordering
                                                // them changes the result unless they commute.
                                                if (dro != null && dro.ContainsKey(partIndex))
                                                {
                                                    path.TransformBy(new Transformation3D(dro[partIndex]));
                                                }
                                                path.TransformBy(new Transformation3D(drp));
                                                path.TransformBy(new Transformation3D(drq));
                                                path.TransformBy(new Transformation3D(drr));
                                                // Only start points are written. The final curve's
                                                // end point is never emitted, and the closing record
                                                // below repeats the first start point instead.
                                                for (int i = 0; i < path.Curves.Count; i++)
                                                {
                                                    ICurve3D curve = path.Curves[i];
                                                    CamPath camPath = new CamPath();
                                                    // dru must contain partIndex, because the indexer
                                                    // throws otherwise. Functions other than FrontWeb,
                                                    // TopFlange and BottomFlange give Niveau.None.
                                                    PartFunctionType function = dru[partIndex];
                                                    Niveau niveau = Niveau.None;
                                                    if (function == PartFunctionType.FrontWeb)
                                                    {
                                                        niveau = Niveau.V;
                                                    }
                                                    if (function == PartFunctionType.TopFlange)
                                                    {
                                                        niveau = Niveau.O;
                                                    }
                                                    if (function == PartFunctionType.BottomFlange)
                                                    {
                                                        niveau = Niveau.U;
                                                    }
                                                    camPath.niv = niveau;
                                                    // Each coordinate is the offset from the origin,
                                                    // rounded to 4 decimals. For example, 1234.56789
                                                    // minus 200 gives 1034.5679.
                                                    camPath.X = global::ValvoNia.Base.Tools.Math.Round(curve.StartPoint.X - origin.X, 4, false);
                                                    camPath.Y = global::ValvoNia.Base.Tools.Math.Round(curve.StartPoint.Y - origin.Y, 4, false);
                                                    camPath.Z = global::ValvoNia.Base.Tools.Math.Round(curve.StartPoint.Z - origin.Z, 4, false);
                                                    drk.Scribing.Add(camPath);
                                                }
                                                // The closing record returns to the path's first
                                                // point with End set, so each scribing path ends as
                                                // a closed sequence of points.
                                                if (path.Curves.Count > 0)
                                                {
                                                    ICurve3D firstCurve = path.Curves[0];
                                                    CamPath endPath = new CamPath();
                                                    PartFunctionType endFunction = dru[partIndex];
                                                    switch (endFunction)
                                                    {
                                                        case PartFunctionType.FrontWeb:
                                                            endPath.niv = Niveau.V;
                                                            break;
                                                        case PartFunctionType.TopFlange:
                                                            endPath.niv = Niveau.O;
                                                            break;
                                                        case PartFunctionType.BottomFlange:
                                                            endPath.niv = Niveau.U;
                                                            break;
                                                        default:
                                                            endPath.niv = Niveau.None;
                                                            break;
                                                    }
                                                    endPath.X = global::ValvoNia.Base.Tools.Math.Round(firstCurve.StartPoint.X - origin.X, 4, false);
                                                    endPath.Y = global::ValvoNia.Base.Tools.Math.Round(firstCurve.StartPoint.Y - origin.Y, 4, false);
                                                    endPath.Z = global::ValvoNia.Base.Tools.Math.Round(firstCurve.StartPoint.Z - origin.Z, 4, false);
                                                    endPath.End = true;
                                                    drk.Scribing.Add(endPath);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
