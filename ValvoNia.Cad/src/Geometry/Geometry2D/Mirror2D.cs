/*
 * Builds plane reflections and keeps their linear part as a 2x2 block in the top-left corner of
 * the inherited matrix. Instances come from a prepared matrix or array, from the ready-made
 * Horizontal and Vertical mirrors, or from an axis vector. The axis constructor uses the 3D
 * classes: it composes 4x4 rotations about Z with a change to a coordinate system whose Y axis is
 * reversed, then keeps the upper-left 2x2 of the product.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;


namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable, XmlRoot("Mirror2D")]
    public class Mirror2D : Transformation2D, ICloneable
    {
        [XmlIgnore]
        public ValvoNia.Cad.Geometry.Array.Matrix MirrorMatrix
        {
            get
            {
                return matrix.SubMatrix(dim - 1, dim - 1);
            }
            set
            {
                ValvoNia.Cad.Geometry.Array.Matrix m = default;
                                                                                                     
                // A value with fewer than dim - 1 rows or columns is ignored, and the current
                // mirror is kept.
                if( (value.Rows >= dim - 1) && (value.Cols >= dim - 1) )
                {
                    m = value.SubMatrix(2, 2);
                    matrix.CopyFrom(m, 0, 0);
                }
            }
        }
        
        [XmlIgnore]
        public static Mirror2D Horizontal
        {
            get
            {
                // Negates y, reflecting across the X axis: (3, 4) becomes (3, -4). A new instance
                // is built on every access, so changing one does not affect later results.
                return new Mirror2D(new ValvoNia.Cad.Geometry.Array.Matrix(2, 2)
                {
                    [0, 0] = 1, [0, 1] = 0,

                    [1, 0] = 0, [1, 1] = -1
                });

            }
        }


        [XmlIgnore]
        public static Mirror2D Vertical
        {
            get
            {
                // Negates x, reflecting across the Y axis: (3, 4) becomes (-3, 4).
                return new Mirror2D(new ValvoNia.Cad.Geometry.Array.Matrix(2, 2)
                {
                    [0, 0] = -1, [0, 1] = 0,

                    [1, 0] = 0, [1, 1] = 1
                });

            }
        }
        

        public Mirror2D()
        {

        }

        public Mirror2D(ValvoNia.Cad.Geometry.Array.Matrix matrix)
        {
            // Only the 2x2 taken by SubMatrix is used, so entries outside it, such as a third
            // homogeneous column, are ignored.
            this.matrix.CopyFrom(matrix.SubMatrix(2, 2), 0, 0);
        }

        public Mirror2D(double[,] array)
        {
            matrix.CopyFrom(new ValvoNia.Cad.Geometry.Array.Matrix(array).SubMatrix(2, 2), 0, 0);
        }

        /// <summary>
        /// Creates the matrix for mirroring this around the specified axis.
        /// </summary>
        /// <param name="axis"></param>
        public Mirror2D(Vector2D axis)
        {
            double thetaZ = default;
                                                                 
            // Starts from a 3x3 identity, which is what remains when the axis is null or zero.
            matrix = ValvoNia.Cad.Geometry.Array.Matrix.Identity(3);
                                                                         
            if(
            (axis != null))
            {
                if( (!axis.IsZero)
                )
                {
                    ValvoNia.Cad.Geometry.Array.Matrix transform = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);

                    // The angle from the X axis to the axis vector, measured about Z, sets the
                    // rotations applied before and after the flip.
                    thetaZ = Vector3D.AngleBetween(Vector3D.AxisX,
                    new Vector3D((Point2D)axis), Vector3D.AxisZ);

                    // For a zero angle both rotations are skipped, and the result is the bare
                    // change of coordinates.
                    if(
                    thetaZ != 0)
                    {
                        Rotation3D Z = new Rotation3D(Vector3D.AxisZ,thetaZ);
                        transform = Z.Matrix * transform;
                    }
                                                            
                    CoordinateSystem3D c = new CoordinateSystem3D(
                                                             Point3D.Origin,
                                                             Vector3D.AxisX,
                                                             Vector3D.NegativeAxisY,
                                                             Vector3D.AxisZ);
                                                                            
                    Transformation3D G1 = c.FromGlobalToLocal();
                                                               
                    if( (!G1.IsIdentity)
                    )     
                    {
                        // Each factor is multiplied on the left, so a point is first rotated by
                        // thetaZ, then mapped into the system with reversed Y, then rotated back
                        // by -thetaZ.
                        transform = G1.Matrix * transform;
                    }
                    if(
                    (thetaZ != 0))
                    {
                        Rotation3D G2 = new Rotation3D(Vector3D.AxisZ, -thetaZ);
                        transform = G2.Matrix * transform;
                    }
                    // Only the 2x2 linear block is taken from the 4x4 product; the remaining
                    // entries of the 3x3 matrix stay as in the identity.
                    matrix[0, 0] = transform[0, 0];
                    matrix[0, 1] = transform[0, 1];
                    matrix[1, 0] = transform[1, 0];
                    matrix[1, 1] = transform[1, 1];
                }
            }
        }


        /// <summary>
        /// Creates a copy of this istance.
        /// </summary>
        public override object Clone()
        {
            return base.Clone();
        }
    }
}
