using devDept.Eyeshot.Entities;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Processes.Base;
using System;
using PlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    /// <summary>
    /// The process that create the shapes for each welding symbol and push them in a collection
    /// </summary>
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs, ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        private partial class Data : IDisposable
        {
            /// <summary>
            /// Create the extruded shape of the welding symbol and stores it
            /// </summary>
            /// <param name="visibilityOnlyComputing">Defines if the computationg process is meant for visibility computing or selecting</param>
            private void ComputeWeldingSymbol(bool visibilityOnlyComputing = false)
            {
                // The symbol solid is built only when both m_Width and m_Height are positive. Otherwise m_nextPartSolid
                // keeps its previous value, and HasIntersection returns false while it is null.
                if (m_Width > 0 && m_Height > 0)
                {
                    Vector3D xAxis = Vector3D.AxisX;
                    Vector3D yAxis = Vector3D.Cross(m_Coordinate.AxisZ, xAxis);

                    Rectangle3D weldingSymbolPlanarShape = new Rectangle3D(new PlanarSurface(Point3D.Origin, xAxis, yAxis), m_Point, m_Width, m_Height);

                    if (visibilityOnlyComputing)
                    {
                        // For visibility computing the rectangle gets a quarter turn about the
                        // plate normal, so its m_Width extent runs along the Y axis instead of X. This
                        // matches the vertical orientations chosen in HasIntersection.
                        weldingSymbolPlanarShape.TransformBy(new Rotation3D(m_Coordinate.AxisZ, Math.PI / 2));
                    }

                    // Extrudes 0.5 against the plate normal, so the solid lies behind the plane of
                    // the rectangle.
                    m_nextPartSolid = global::ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(weldingSymbolPlanarShape.ToPath().ToCompositeCurve(), (m_Coordinate.AxisZ * -1).ToVector3D(), 0.5);
                }
            }

            /// <summary>
            /// Returns if the welding symbol solid placed at the point lies entirely within the arrow solid.
            /// </summary>
            /// <param name="point">Point of the welding symbol</param>
            /// <param name="visibilityOnlyComputing">Defines if the computationg process is meant for visibility computing or selecting</param>
            /// <returns></returns>
            private bool HasIntersection(Point3D point, bool visibilityOnlyComputing = false)
            {
                if (m_nextPartSolid is not null && m_FaceSolid is not null)
                {
                    if (point is not null && m_WeldingSymbolPosition != WeldingSymbolArea.Unknown)
                    {
                        // Selecting uses a horizontal orientation based on the left or right half
                        // of the area. Visibility uses a vertical orientation based on the top or
                        // bottom half.
                        if (!visibilityOnlyComputing)
                        {
                            switch (m_WeldingSymbolPosition)
                            {
                                case WeldingSymbolArea.TopLeft:
                                case WeldingSymbolArea.BottomLeft:
                                    m_Orientation = WeldingSymbolOrientation.HorizontalLeft;
                                    break;

                                case WeldingSymbolArea.TopRight:
                                case WeldingSymbolArea.BottomRight:
                                    m_Orientation = WeldingSymbolOrientation.HorizontalRight;
                                    break;
                            }
                        }
                        else
                        {
                            switch (m_WeldingSymbolPosition)
                            {
                                case WeldingSymbolArea.BottomLeft:
                                case WeldingSymbolArea.BottomRight:
                                    m_Orientation = WeldingSymbolOrientation.VerticalBottom;
                                    break;

                                case WeldingSymbolArea.TopLeft:
                                case WeldingSymbolArea.TopRight:
                                    m_Orientation = WeldingSymbolOrientation.VerticalTop;
                                    break;
                            }
                        }

                        // When no orientation applies, the method falls through and returns false.
                        if (m_Orientation is not WeldingSymbolOrientation.Unknown)
                        {
                            // Clones are transformed and intersected so that the stored m_nextPartSolid and
                            // m_FaceSolid solids are never moved or altered.
                            Solid arrowShapeClone = (Solid)m_FaceSolid.Clone();
                            Vector3D weldingSymbolXVector = Vector3D.AxisX;
                            Vector3D weldingSymbolYVector = Vector3D.Cross(m_Coordinate.AxisZ, weldingSymbolXVector);

                            WeldingSymbolOrientation currentOrientation = m_Orientation;
                            Solid weldingSymbolShapeClone = (Solid)m_nextPartSolid.Clone();
                            // Places the symbol's local origin at the weld point before any
                            // orientation shift.
                            weldingSymbolShapeClone.TransformBy(new devDept.Geometry.Translation(new devDept.Geometry.Vector3D(point.X, point.Y, point.Z)));

                            switch (currentOrientation)
                            {
                                case WeldingSymbolOrientation.HorizontalLeft:
                                    {
                                        break;
                                    }
                                case WeldingSymbolOrientation.HorizontalRight:
                                    {
                                        // Shifts the symbol back by its m_Width extent so it lies on
                                        // the other side of the point. For example, a point at x =
                                        // 10 with m_Width = 4 moves the origin to x = 6.
                                        weldingSymbolShapeClone.TransformBy(new devDept.Geometry.Translation((weldingSymbolXVector * -1 * m_Width).ToVector3D()));
                                        break;
                                    }
                                case WeldingSymbolOrientation.VerticalBottom:
                                    {
                                        break;
                                    }
                                case WeldingSymbolOrientation.VerticalTop:
                                    {
                                        // Same shift along the Y direction for the top
                                        // orientation, using m_Width as the extent.
                                        weldingSymbolShapeClone.TransformBy(new devDept.Geometry.Translation((weldingSymbolYVector * -1 * m_Width).ToVector3D()));
                                        break;
                                    }
                            }

                            bool anyIntersection = false;
                            // Tolerance 0 means the boolean operation uses no extra snapping
                            // between the two solids.
                            Solid[] result = Solid.Intersection(arrowShapeClone, weldingSymbolShapeClone, 0);
                            if (result is not null && result.Length > 0 || anyIntersection)
                            {
                                // Containment holds only when the overlap is a single piece. An
                                // overlap made of several pieces means the arrow does not cover
                                // the whole symbol, so the placement is rejected.
                                if (result.Length == 1)
                                {
                                    var test = Solid.Difference(weldingSymbolShapeClone, result[0], 0);
                                    // If nothing of the symbol remains after removing the overlap,
                                    // the symbol lies entirely inside the arrow.
                                    return test is null || test.Length == 0;
                                }

                                return false;
                            }
                        }
                    }
                }

                // Missing solids, a null point, area None or an empty intersection all count as
                // "not inside".
                return false;
            }
        }
    }

    public class WeldingSymbolComputationOptionsException : BaseException
    {
        public WeldingSymbolComputationOptionsException() : base("Welding symbol computation exception occured", ExceptionType.Error)
        {
        }
    }
}
