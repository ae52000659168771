/*
 * Converts an IFC weld element into the program's own Element model, producing a Fastener only
 * when the input is an IfcFastener that has a representation. The element's object type and
 * GlobalId are copied, its local placement (2D or 3D axis placement) is translated with length
 * conversion through the IfcData object and rounding to the given precision, and its shape is
 * taken from the IfcData Geometries dictionary keyed by GlobalId. When a main-part matrix is
 * supplied, a 3D placement is rewritten as the coordinate system returned by ToAnotherCS with the
 * main part's system. Any other input yields null.
 */
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.RepresentationResource;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using ValvoNia.Cad.Geometry.Array;
using CartesianPoint = ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.CartesianPoint;
using DirectionIfc = ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Direction;
using MathTools = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// The precision argument is the rounding step handed to every MathTools.Round call below,
        /// so placement values and direction ratios are all rounded the same way; mainPartMatrix
        /// only matters when the placement is an IfcAxis2Placement3D.
        /// </summary>
        internal static ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Element GetWeldShapeGeometry(IfcElement ifcWeld, IfcData ifc, Matrix mainPartMatrix = null, double precision = 0.000001)
        {
            if (ifcWeld == null) { throw new ArgumentNullException("IfcElement"); }

            // An element without a Representation returns null even if it has a placement, because
            // this check comes before the type test and before any copying.
            if (ifcWeld.Representation != null)
            {//Если ifc объект имеет Shape Representation
                // Only IfcFastener is mapped, so any other IfcElement subtype leaves weldPart null
                // and the method falls through to the final return null.
                ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Element weldPart = null;// Local variable made only to return this value at the end
                //инициализируем объект по типу
                if (ifcWeld is IfcFastener) { weldPart = new Fastener(); }


                if (weldPart != null)
                {
                    // ObjectType is copied only when the IFC label has a value; otherwise the new
                    // Fastener keeps whatever default it was constructed with.
                    if (ifcWeld.ObjectType.HasValue) { weldPart.ObjectType = (string)ifcWeld.ObjectType.Value; }
                    if (ifcWeld.GlobalId != (string)null) { weldPart.Guid = ifcWeld.GlobalId.ToString(); }
                    //задаем метод расположения (LocalPlacement)
                    if (ifcWeld.ObjectPlacement != null)
                    {
                        if (ifcWeld.ObjectPlacement is IfcLocalPlacement)
                        {
                            // PlacementRelTo is set to null, so the parent placement chain of the
                            // IFC placement is not carried over and the result holds only the
                            // relative placement.
                            weldPart.ObjectPlacement = new LocalPlacement();
                            ((LocalPlacement)weldPart.ObjectPlacement).PlacementRelTo = null;
                            if (((IfcLocalPlacement)ifcWeld.ObjectPlacement).RelativePlacement != null)
                            {
                                // In the 2D branch, location coordinates are length measures and
                                // pass through ConvertLengthMeasure before rounding, while
                                // direction ratios are dimensionless and are only rounded.
                                if (((IfcLocalPlacement)((IfcProduct)ifcWeld).ObjectPlacement).RelativePlacement is IfcAxis2Placement2D)
                                {//Если Axis2Placement по Location и одному направлению
                                    IfcAxis2Placement2D ifcAxis = (IfcAxis2Placement2D)((IfcLocalPlacement)((IfcProduct)ifcWeld).ObjectPlacement).RelativePlacement;
                                    Axis2Placement2D objAxis = new Axis2Placement2D();
                                    ((LocalPlacement)weldPart.ObjectPlacement).RelativePlacement = objAxis;

                                    if ((IfcRepresentationItem)ifcAxis.Location != null)
                                    {
                                        CartesianPoint rCoord = new CartesianPoint();
                                        rCoord.Coordinates.Add(MathTools.Round(ifc.ConvertLengthMeasure(ifcAxis.Location.X), precision, false));
                                        rCoord.Coordinates.Add(MathTools.Round(ifc.ConvertLengthMeasure(ifcAxis.Location.Y), precision, false));
                                        // Z is added only when the point has dimension 3, so the
                                        // coordinate list ends up with two or three entries,
                                        // matching the source point.
                                        if (ifcAxis.Location.Dim == 3) { rCoord.Coordinates.Add(MathTools.Round(ifc.ConvertLengthMeasure(ifcAxis.Location.Z), precision, false)); }
                                        objAxis.Location = rCoord;
                                    }

                                    if ((IfcRepresentationItem)ifcAxis.RefDirection != null)
                                    {
                                        DirectionIfc dir = new DirectionIfc();
                                        // RefDirection is optional in an IFC axis placement; when
                                        // it is absent, the new Axis2Placement2D is left without
                                        // one.
                                        dir.DirectionRatios.Add(MathTools.Round(ifcAxis.RefDirection.X, precision, false));
                                        dir.DirectionRatios.Add(MathTools.Round(ifcAxis.RefDirection.Y, precision, false));
                                        if (ifcAxis.RefDirection.Dim == 3) { dir.DirectionRatios.Add(MathTools.Round(ifcAxis.RefDirection.Z, precision, false)); }
                                        objAxis.RefDirection = dir;
                                    }
                                }
                                else
                                {
                                    // Placement kinds other than IfcAxis2Placement2D and
                                    // IfcAxis2Placement3D leave RelativePlacement unset on the new
                                    // LocalPlacement.
                                    if (((IfcLocalPlacement)((IfcProduct)ifcWeld).ObjectPlacement).RelativePlacement is IfcAxis2Placement3D)
                                    {//Если Axis2Placement по Location и двум направлениям
                                        IfcAxis2Placement3D ifcAxis = (IfcAxis2Placement3D)((IfcLocalPlacement)((IfcProduct)ifcWeld).ObjectPlacement).RelativePlacement;
                                        Axis2Placement3D objAxis = new Axis2Placement3D();
                                        ((LocalPlacement)weldPart.ObjectPlacement).RelativePlacement = objAxis;

                                        if ((IfcRepresentationItem)ifcAxis.Location != null)
                                        {
                                            CartesianPoint rCoord = new CartesianPoint();
                                            rCoord.Coordinates.Add(MathTools.Round(ifc.ConvertLengthMeasure(ifcAxis.Location.X), precision, false));
                                            rCoord.Coordinates.Add(MathTools.Round(ifc.ConvertLengthMeasure(ifcAxis.Location.Y), precision, false));
                                            if (ifcAxis.Location.Dim == 3) { rCoord.Coordinates.Add(MathTools.Round(ifc.ConvertLengthMeasure(ifcAxis.Location.Z), precision, false)); }
                                            objAxis.Location = rCoord;
                                        }
                                        // RefDirection and Axis are copied independently, so
                                        // either may be missing on the result when it is missing
                                        // in the source.
                                        if ((IfcRepresentationItem)ifcAxis.RefDirection != null)
                                        {
                                            DirectionIfc refDir = new DirectionIfc();
                                            refDir.DirectionRatios.Add(MathTools.Round(ifcAxis.RefDirection.X, precision, false));
                                            refDir.DirectionRatios.Add(MathTools.Round(ifcAxis.RefDirection.Y, precision, false));
                                            if (ifcAxis.RefDirection.Dim == 3) { refDir.DirectionRatios.Add(MathTools.Round(ifcAxis.RefDirection.Z, precision, false)); }
                                            objAxis.RefDirection = refDir;
                                        }
                                        if ((IfcRepresentationItem)ifcAxis.Axis != null)
                                        {
                                            DirectionIfc dir = new DirectionIfc();
                                            dir.DirectionRatios.Add(MathTools.Round(ifcAxis.Axis.X, precision, false));
                                            dir.DirectionRatios.Add(MathTools.Round(ifcAxis.Axis.Y, precision, false));
                                            if (ifcAxis.Axis.Dim == 3) { dir.DirectionRatios.Add(MathTools.Round(ifcAxis.Axis.Z, precision, false)); }
                                            objAxis.Axis = dir;
                                        }

                                        // GetCoordinateSystem3D builds a coordinate system from
                                        // the same IFC placement; its result is used only when
                                        // mainPartMatrix is given, otherwise the values copied
                                        // above stand.
                                        CoordinateSystem3D coordSystemPart = GetCoordinateSystem3D((IfcAxis2Placement3D)((IfcLocalPlacement)((IfcProduct)ifcWeld).ObjectPlacement).RelativePlacement, ifc, precision);
                                        if (coordSystemPart != null)
                                        {
                                            if (mainPartMatrix != null)
                                            {
                                                // The main part's matrix is wrapped in a
                                                // CoordinateSystem3D, the part's system is passed
                                                // through ToAnotherCS with it, and the resulting
                                                // Matrix is turned back into a CoordinateSystem3D
                                                // whose origin and axes are then read.
                                                CoordinateSystem3D mainCS = new CoordinateSystem3D(mainPartMatrix);
                                                coordSystemPart = new CoordinateSystem3D(coordSystemPart.ToAnotherCS(mainCS).Matrix);

                                                // Location, RefDirection and Axis copied earlier are
                                                // replaced here and always get three components: a
                                                // source location with dimension 2 ends up with
                                                // three coordinates.
                                                objAxis.Location = new CartesianPoint();
                                                objAxis.Location.Coordinates.Add(MathTools.Round(coordSystemPart.Origin.X, precision, false));
                                                objAxis.Location.Coordinates.Add(MathTools.Round(coordSystemPart.Origin.Y, precision, false));
                                                objAxis.Location.Coordinates.Add(MathTools.Round(coordSystemPart.Origin.Z, precision, false));

                                                // RefDirection takes the system's X axis and Axis
                                                // its Z axis; an IFC Axis2Placement3D stores only
                                                // these two directions, the Y axis following from
                                                // them.
                                                objAxis.RefDirection = new DirectionIfc();
                                                objAxis.RefDirection.DirectionRatios.Add(MathTools.Round(coordSystemPart.AxisX.X, precision, false));
                                                objAxis.RefDirection.DirectionRatios.Add(MathTools.Round(coordSystemPart.AxisX.Y, precision, false));
                                                objAxis.RefDirection.DirectionRatios.Add(MathTools.Round(coordSystemPart.AxisX.Z, precision, false));

                                                objAxis.Axis = new DirectionIfc();
                                                objAxis.Axis.DirectionRatios.Add(MathTools.Round(coordSystemPart.AxisZ.X, precision, false));
                                                objAxis.Axis.DirectionRatios.Add(MathTools.Round(coordSystemPart.AxisZ.Y, precision, false));
                                                objAxis.Axis.DirectionRatios.Add(MathTools.Round(coordSystemPart.AxisZ.Z, precision, false));
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }//задаем геометрию объекта взяв связанный по ключу словарь
                    // Geometry is looked up by GlobalId; when the dictionary has no entry for this
                    // element, the Fastener is returned with placement data but no Representation.
                    if (ifc.Geometries.ContainsKey(ifcWeld.GlobalId))
                    {
                        if (ifc.Geometries[ifcWeld.GlobalId] != null)
                        {
                            // The ProductDefinitionShape and its empty Representations list are
                            // created as soon as a non-null entry exists, so an entry with no
                            // items yields a shape with zero representations rather than a null
                            // Representation.
                            weldPart.Representation = new ProductDefinitionShape();
                            if (ifc.Geometries[ifcWeld.GlobalId] != null)
                            {
                                weldPart.Representation.Representations = new List<Representation>();
                                if (ifc.Geometries[ifcWeld.GlobalId].Items.Count > 0)
                                {
                                    // The stored entry is cast to IfcShapeRepresentation, so an
                                    // entry of another representation type raises
                                    // InvalidCastException here; GetShapeRepresentation does the
                                    // item conversion with the same precision.
                                    ShapeRepresentation sr = GetShapeRepresentation((IfcShapeRepresentation)(ifc.Geometries[ifcWeld.GlobalId]), ifc, precision);
                                    // A null conversion result is skipped, which again leaves the
                                    // Representations list empty.
                                    if (sr != null)
                                    {
                                        weldPart.Representation.Representations.Add(sr);
                                    }
                                }
                            }
                        }
                    }
                    // The Fastener is returned whether or not placement or geometry could be
                    // filled in.
                    return weldPart;
                }
            }
            // Reached only when the element has no Representation or is not an IfcFastener.
            return null;
        }
    }
}
