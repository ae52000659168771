/*
 * Holds the plane identity transformation: the constructor writes a 2x2 identity into the top-left
 * corner of the inherited matrix, and IdentityMatrix reads or replaces that corner.
 */
using System;
using System.Xml.Serialization;


namespace ValvoNia.Cad.Geometry.Geometry2D
{
    [Serializable, XmlRoot("Identity2D")]
    public class Identity2D : Transformation2D, ICloneable
    {
        [XmlIgnore]
        public ValvoNia.Cad.Geometry.Array.Matrix IdentityMatrix { get
            {
                return matrix.SubMatrix(dim - 1, dim - 1);
            }
            set
            {
                ValvoNia.Cad.Geometry.Array.Matrix Smatrix = default;
                // A value with fewer than dim - 1 rows or columns is ignored without error, and
                // the matrix stays unchanged.
                if(
                (value.Rows >= dim - 1) && (value.Cols >= dim - 1))
                {
                    Smatrix = value.SubMatrix(2, 2);
                    matrix.CopyFrom(Smatrix, 0, 0);
                }
            }
        }
        
        public Identity2D()
        {
            // Only the top-left corner is overwritten; the other entries keep whatever the base
            // class set.
            ValvoNia.Cad.Geometry.Array.Matrix e = ValvoNia.Cad.Geometry.Array.Matrix.Identity(2);
            matrix.CopyFrom(e, 0, 0);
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
