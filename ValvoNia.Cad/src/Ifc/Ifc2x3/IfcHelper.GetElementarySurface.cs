/*
 * Converts an IFC 2x3 elementary surface into the modelling library's ElementarySurface. Planes
 * are the only surface kind recognised. GetPlane creates the plane, and GetElementarySurface then
 * copies the IFC placement onto it. Location coordinates pass through the IfcData length
 * conversion, while direction ratios are only rounded. 2D and 3D IFC points and directions both
 * map to lists of matching length.
 */
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using System;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    partial class IfcHelper
    {
        #region Methods

        #region internal

        #region GetElementarySurface

        /// <summary>
        /// Returns null for any surface that is not an IfcPlane. Otherwise it returns a plane whose
        /// Position is built from the IFC placement.
        /// </summary>
        internal static ElementarySurface GetElementarySurface(IfcElementarySurface ifcSurface, IfcData ifc, double precision = 1e-006)
        {
            // A null ifc argument is not checked here. It is only used once a placement location
            // is present.
            if (ifcSurface == null)
                throw new ArgumentNullException();

            ElementarySurface surface = null;
            // A subtype fills surface only while it is still null, and IfcPlane is the only
            // subtype tested.
            if ((surface == null) && (ifcSurface is IfcPlane))
                surface = GetPlane((IfcPlane)ifcSurface, ifc, precision);
            if (surface != null)
            {
                // Without an IFC placement the surface keeps whatever Position its constructor
                // gave it.
                if (ifcSurface.Position != null)
                {
                    Axis2Placement3D position = new Axis2Placement3D();
                    surface.Position = position;
                    // A missing location, reference direction or axis leaves the matching field of
                    // position unassigned.
                    if (ifcSurface.Position.Location != null)
                    {
                        CartesianPoint location = new CartesianPoint();
                        // Coordinates are converted with ConvertLengthMeasure first and then
                        // rounded to precision.
                        location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSurface.Position.Location.X), precision, false));
                        location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSurface.Position.Location.Y), precision, false));
                        // A 2D location yields two coordinates, and a 3D location yields three.
                        if (ifcSurface.Position.Location.Dim == 3)
                            location.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcSurface.Position.Location.Z), precision, false));
                        position.Location = location;
                    }
                    if (ifcSurface.Position.RefDirection != null)
                    {
                        Direction direction = new Direction();
                        // Direction ratios skip ConvertLengthMeasure and are only rounded to
                        // precision.
                        direction.DirectionRatios.Add(Math.Round(ifcSurface.Position.RefDirection.X, precision, false));
                        direction.DirectionRatios.Add(Math.Round(ifcSurface.Position.RefDirection.Y, precision, false));
                        if (ifcSurface.Position.RefDirection.Dim == 3)
                            direction.DirectionRatios.Add(Math.Round(ifcSurface.Position.RefDirection.Z, precision, false));
                        position.RefDirection = direction;
                    }
                    if (ifcSurface.Position.Axis != null)
                    {
                        Direction axis = new Direction();
                        axis.DirectionRatios.Add(Math.Round(ifcSurface.Position.Axis.X, precision, false));
                        axis.DirectionRatios.Add(Math.Round(ifcSurface.Position.Axis.Y, precision, false));
                        if (ifcSurface.Position.Axis.Dim == 3)
                            axis.DirectionRatios.Add(Math.Round(ifcSurface.Position.Axis.Z, precision, false));
                        position.Axis = axis;
                    }
                }
            }

            // The same object that GetPlane created, now carrying the copied placement, or null
            // for unrecognised surface kinds.
            return surface;
        }

        #endregion

        #region GetPlane

        internal static Plane GetPlane(IfcPlane ifcSurface, IfcData ifc, double precision = 1e-006)
        {
            if (ifcSurface == null)
                throw new ArgumentNullException();

            // The plane is returned without placement. GetElementarySurface fills in its Position
            // afterwards.
            return new Plane();
        }

        #endregion

        #region GetPartGeometries

        internal static PartGeometries3D GetPartGeometries(IfcFacetedBrep ifcBrep, IfcData ifc, double precision = 1e-006)
        {
            return null;
        }

        #endregion

        #endregion

        #endregion
    }
}
