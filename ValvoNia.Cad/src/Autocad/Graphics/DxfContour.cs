/*
 * Turns a planar contour into tooling geometry from three inputs: a path on a part plane, a
 * contour type and a depth. GetGeometry3D builds an extruded solid whose face is the path and
 * whose extrusion runs against the plane normal for the given depth, and it first splits arcs of
 * about half a turn or more. GetSolid wraps that geometry in a gray SolidData tagged as outline or
 * inline contour tooling. Both methods return null when the path is missing, empty or invalid.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Solids;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using SolidData = Jalvavel.Graphics.GraphicsData.SolidData;

namespace ValvoNia.Cad.Autocad.Graphics
{
    /// <summary>
    /// Classe per contorni DXF
    /// </summary>
    internal class DxfContour  {
        #region Campi
        /// <summary>
        /// The Plane property reads and writes _face; these four values are the only input
        /// GetGeometry3D uses.
        /// </summary>
        private PartPlane _face;
        private Path3D _path;
        private double _depth;
        private PartContourType _partContourType;
        #endregion

        #region Proprietà
        /// <summary>
        /// Faccia del contorno
        /// </summary>
        public PartPlane Plane { get => this._face; set => this._face = value; }
        /// <summary>
        /// Path2D del contorno
        /// </summary>
        public Path3D Path { get => this._path; set => this._path = value; }
        /// <summary>
        /// Tipologia di conto
        /// </summary>
        public PartContourType PartContourType { get => this._partContourType ; set=>this._partContourType = value ; }
        /// <summary>
        /// Profondità di estruzione
        /// </summary>
        public double Depth { get => this._depth; set => this._depth = value; }
        #endregion

        #region Funzioni
        /// <summary>
        /// Custom constructor
        /// </summary>
        internal DxfContour() { }
        /// <summary>
        /// Custom constructor
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="path"></param>
        /// <param name="partContourType"></param>
        /// <param name="depth"></param>
        internal DxfContour(PartPlane plane, Path3D path, PartContourType partContourType,  double depth) {
            // The parameterless constructor leaves _path null, and for that GetGeometry3D returns
            // null until Path is set.
            this._face = plane;
            this._path = path;
            this._partContourType =partContourType ;
            this._depth = depth;
        }

        /// <summary>
        /// Calcola la solid geometry del singolo utensile
        /// </summary>
        /// <returns></returns>
        public PartSolid3D GetGeometry3D() {

            // A null path, a null curve list or no curves ends in a null result; so does a path
            // that fails IsValid at tolerance 0.0001.
            if (this._path != null && this._path.Curves != null && this._path.Curves.Count > 0) {
                PartSolid3D outputToolingSolid = null ;
                // Only Outline yields ContourOutline; every other contour type is treated as
                // inline.
                if (this.PartContourType == PartContourType.Outline) {
                    outputToolingSolid = new PartSolid3D(ValvoNia.Cad.Geometry.GeometryType.ContourOutline);
                }else {
                    outputToolingSolid = new PartSolid3D(ValvoNia.Cad.Geometry.GeometryType.ContourInline);
                }
                Vector3D planeNormal = null ;
                if (this._path.IsValid(0.0001)) {
                   Path3D adjusted = null ;
                    // Paths with arcs are rebuilt curve by curve from a clone, keeping their
                    // order: non-arcs go over unchanged and each large arc is replaced by the
                    // pieces its domain splits into.
                    if (this._path.ContainArcs()) {
                        Path3D source = (Path3D)this._path.Clone();
                        adjusted = new Path3D();
                        for (int i = 0; i < source.Curves.Count; i++) {
                            ICurve3D curve = source.Curves[i];                           
                            if (!(curve is Arc3D))
                            {
                                adjusted.Curves.Add(curve);
                            }
                            else {
                                //Controllo angolo totale versus 180°
                                var arc = (ValvoNia.Cad.Geometry.Geometry3D.Arc3D)curve;
                                // Split threshold is |angle| above π − 0.0001: a semicircle of π
                                // radians or a 270° arc is split, while a 90° arc (about 1.571)
                                // stays whole. Each piece reuses the arc's plane, center and
                                // radius with its interval's start and end angles.
                                if (Math.Abs(arc.AngleInRadians) > Math.PI - 0.0001)
                                {
                                    List<ValvoNia.Cad.Geometry.AngleInRadiansInterval> intervals = null;
                                    arc.Domain.Split(out intervals);
                                    foreach (var interval in intervals)
                                    {
                                        var newArc = new Arc3D(arc.Plane, arc.Center, arc.Radius, interval.T0, interval.T1);
                                        adjusted.Curves.Add(newArc);
                                    }
                                }
                                else
                                {
                                    adjusted.Curves.Add(curve);
                                }

                            }
                        }                      
                    } else {
                        adjusted = (Path3D) this._path.Clone();
                    }
                    // The extrusion vector points opposite the plane normal, and its length is
                    // multiplied by _depth; a unit normal (0,0,1) with depth 3 gives (0,0,-3).
                    planeNormal = -1 * DxfHelper.GetPlaneNormal(this._face);
                    planeNormal.Length *= this._depth;
                    outputToolingSolid.Solid.Face = new global::ValvoNia.Cad.Geometry.Geometry3D.Face3D(adjusted);
                    outputToolingSolid.Solid.Extrusion = new Path3D((Segment3D)planeNormal, true);
                    // The face outline gets Round(0.01) only when it is not closed within 1e-08;
                    // the extrusion path is always rounded with 1.
                    if (!outputToolingSolid.Solid.Face.Outline.IsClosed(1e-08))
                    {
                        outputToolingSolid.Solid.Face.Round(0.01);
                    }
                    outputToolingSolid.Solid.Extrusion.Round(1);

                    return outputToolingSolid;
                }
            }
            return null;
        }
        //L'asse dell'utensile è lungo la normale della faccia
        public SolidData GetSolid()
        {
            // A null geometry passes through as a null result, so an empty or invalid contour
            // yields nothing to draw.
            PartSolid3D tools3D = GetGeometry3D();
            if (tools3D != null)
            {
                SolidData toolingSolid = new SolidData();
                //Extruded solid
                Jalvavel.Graphics.Solids.ExtrudedSolid solidTools = new Jalvavel.Graphics.Solids.ExtrudedSolid(tools3D.Solid);
                toolingSolid.Solid = solidTools;
                toolingSolid.ElementData.Type = Jalvavel.Graphics.ElementType.Tooling;
                // The subtype follows the same split between Outline and any other type as the
                // geometry type chosen in GetGeometry3D.
                if (this.PartContourType == PartContourType.Outline) {
                    toolingSolid.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.OutlineContourTooling;
                }else {
                    toolingSolid.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.InlineContourTooling;
                }
                toolingSolid.ElementData.Precision = Jalvavel.Graphics.PrecisionType.None;
                toolingSolid.ElementData.Color = System.Drawing.Color.Gray;
                return toolingSolid;
            }
            return null;
        }
        #endregion
    }
}
