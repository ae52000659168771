/*
 * Converts an Xbim Ifc2x3 elementary surface into the project's ElementarySurface type.
 * GetElementarySurface picks a converter by the concrete IFC type, with IfcPlane going to
 * GetPlane. It then copies the IFC placement's location, reference direction and axis into a new
 * Axis2Placement3D, passing each component through Math.Round with the given precision. Parts
 * missing from the source stay unset, and two-dimensional points or directions keep only two
 * values.
 */
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.TopologyResource;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;

namespace ValvoNia.Cad.Ifc.Ifc4
{
    internal partial class IfcHelper
    {
        #region Entity Transfers

        /// <summary>
        /// Returns null for any surface that is not an IfcPlane, so callers must check the result;
        /// precision, 1e-6 by default, is applied to every copied component.
        /// </summary>
        internal static ElementarySurface GetElementarySurface(IfcElementarySurface ifcSurface, double precision = 1e-6)
        {
            if (ifcSurface == null) throw new System.ArgumentNullException(@"IfcElementarySurface is null");
            ElementarySurface res = null;
            // A non-plane input leaves res null, which also skips the placement copying below.
            if (res == null && ifcSurface is IfcPlane) res = GetPlane(ifcSurface as IfcPlane, precision);

            // Placement is set only when a surface was produced and the source has a Position;
            // otherwise Position is not assigned here.
            if (res != null && ifcSurface.Position != null)
            {
                Axis2Placement3D position = new Axis2Placement3D();
                res.Position = position;
                if (ifcSurface.Position.Location != null)
                {
                    CartesianPoint location = new CartesianPoint();
                    location.Coordinates.Add(Math.Round(ifcSurface.Position.Location.X, precision));
                    location.Coordinates.Add(Math.Round(ifcSurface.Position.Location.Y, precision));
                    // A location whose Dim is not 3 gets no Z entry, so the point (1.0, 2.0) gives
                    // Coordinates [1.0, 2.0].
                    if (ifcSurface.Position.Location.Dim == 3)
                        location.Coordinates.Add(Math.Round(ifcSurface.Position.Location.Z, precision));
                    position.Location = location;
                }

                if (ifcSurface.Position.RefDirection != null)
                {
                    Direction refDirection = new Direction();
                    refDirection.DirectionRatios.Add(Math.Round(ifcSurface.Position.RefDirection.X, precision));
                    refDirection.DirectionRatios.Add(Math.Round(ifcSurface.Position.RefDirection.Y, precision));
                    if (ifcSurface.Position.RefDirection.Dim == 3)
                        refDirection.DirectionRatios.Add(Math.Round(ifcSurface.Position.RefDirection.Z, precision));
                    position.RefDirection = refDirection;
                }

                if (ifcSurface.Position.Axis != null)
                {
                    // The axis is copied the same way as RefDirection, into its own new Direction
                    // object despite the reused variable name.
                    Direction refDirection = new Direction();
                    refDirection.DirectionRatios.Add(Math.Round(ifcSurface.Position.Axis.X, precision));
                    refDirection.DirectionRatios.Add(Math.Round(ifcSurface.Position.Axis.Y, precision));
                    if (ifcSurface.Position.Axis.Dim == 3)
                        refDirection.DirectionRatios.Add(Math.Round(ifcSurface.Position.Axis.Z, precision));
                    position.Axis = refDirection;
                }
            }

            return res;
        }

        internal static Plane GetPlane(IfcPlane ifcSurface, double precision = 1e-6)
        {
            // Rejects null input, as GetElementarySurface does.
            if (ifcSurface == null) throw new System.ArgumentNullException(@"IfcPlane is null");
            return new Plane();
        }

        #endregion
    }
}
