/*
 * Builds CoordinateSystem3D objects from IFC placements and Cartesian transformation operators,
 * using a default axis or origin wherever the entity omits one. Both methods read points and
 * directions through GetCartesianPoint and GetDirection, and both return null when given null
 * input. Clone copies the modeler through its copy constructor.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using System;

namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    public partial class IfcModeler : Ifc.IfcModeler, ICloneable
    {
        /// <summary>
        /// Retrieve the coordinate system defined by an Ifc Axis2Placement
        /// </summary>
        /// <param name="placement"></param>
        /// <returns>The coordinate system defined by the Ifc Axis Placement.  Returns null if placement is null</returns>
        protected CoordinateSystem3D GetAxis2PlacementCS(Axis2Placement placement)
        {
            // The origin stays as a new Point3D whenever the placement has no Location.
            Point3D origin = new Point3D();
            Vector3D xaxis = null;
            Vector3D zaxis = null;

            CoordinateSystem3D cs = null;

            if (placement != null)
            {
                // Defaults are set only for a non-null placement; a 2D placement never reads an
                // Axis, so its Z stays at AxisZ.
                xaxis = Vector3D.AxisX;
                zaxis = Vector3D.AxisZ;

                // A placement that is neither 3D nor 2D keeps the default origin and axes.
                if (placement is Axis2Placement3D)
                {
                    Axis2Placement3D placement3D = (Axis2Placement3D)placement;
                    if (placement3D.Location != null)
                    {
                        origin = GetCartesianPoint(placement3D.Location);
                    }

                    if (placement3D.RefDirection != null)
                    {
                        xaxis = GetDirection(placement3D.RefDirection);
                    }

                    if (placement3D.Axis != null)
                    {
                        zaxis = GetDirection(placement3D.Axis);
                    }
                }
                else if (placement is Axis2Placement2D)
                {
                    // It is an Axis2Placement2D 
                    Axis2Placement2D placement2D = (Axis2Placement2D)placement;
                    if (placement2D.Location != null)
                    {
                        origin = GetCartesianPoint(placement2D.Location);
                    }

                    if (placement2D.RefDirection != null)
                    {
                        xaxis = GetDirection(placement2D.RefDirection);
                    }

                }
                // Y is derived as Z cross X, so with the defaults (0,0,1) x (1,0,0) gives (0,1,0);
                // only origin, X and Y reach the constructor.
                Vector3D yaxis = Vector3D.Cross(zaxis, xaxis);
                cs = new CoordinateSystem3D(origin, xaxis, yaxis);
            }

            return cs;
        }


        /// <summary>
        /// Retrieve a coordinate system representing a Cartesian Transformation Operator
        /// </summary>
        /// <param name="mapping"></param>
        /// <returns>The coordinate system defining the cartesian transformation operator.  Returns null if mapping is null</returns>
        protected CoordinateSystem3D GetMappingTargetCS(CartesianTransformationOperator mapping)
        {
            CoordinateSystem3D cs = null;

            if (mapping != null)
            {
                // A mapping without a LocalOrigin also yields null, even if its axes are set.
                if (mapping.LocalOrigin != null)
                {
                    Point3D origin = GetCartesianPoint(mapping.LocalOrigin);
                    Vector3D xaxis = Vector3D.AxisX;
                    if (mapping.Axis1 != null)
                    {
                        xaxis = GetDirection(mapping.Axis1);
                    }
                    // Y defaults to AxisY and is taken from Axis2 instead of being derived from
                    // the other axes.
                    Vector3D yaxis = Vector3D.AxisY;
                    if (mapping.Axis2 != null)
                    {
                        yaxis = GetDirection(mapping.Axis2);
                    }
                    Vector3D zaxis = null;
                    // Axis3 is read only from the 3D operator; otherwise Z is X cross Y, so the
                    // default axes give (1,0,0) x (0,1,0) = (0,0,1).
                    if (mapping is CartesianTransformationOperator3D && ((CartesianTransformationOperator3D)mapping).Axis3 != null)
                    {
                        zaxis = GetDirection(((CartesianTransformationOperator3D)mapping).Axis3);
                    }
                    else
                    {
                        zaxis = Vector3D.Cross(xaxis, yaxis);
                    }

                    // All four parts are passed here, unlike the three-argument call for
                    // placements, and no scale from the operator is read.
                    cs = new CoordinateSystem3D(origin, xaxis, yaxis, zaxis);
                }
            }

            return cs;
        }

        public override Object Clone()
        {
            // The copy is made through the constructor that takes this modeler.
            return new IfcModeler(this);
        }
    }
}
