/*
 * Wraps a Tekla Matrix held in the inherited obj field. The indexer reads and writes Tekla
 * elements, returning 0 and ignoring writes when obj is null. The other members forward to Tekla
 * and wrap any returned matrix or point in a new TMatrix or TPoint.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Geometry3d
{
    [Serializable()]
    public class TMatrix : QuavoRio.Api.Geometry3d.TMatrix
    {
        public override double this[int row, int column]
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column];
                else
                    return 0;
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column] = value;
            }
        }

        public TMatrix()
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Matrix();
        }

        public TMatrix(Api.Geometry3d.IMatrix m)
        {
            // Passes m's Tekla matrix to the Tekla Matrix constructor, so this wrapper holds a new
            // Tekla object; m must wrap a Tekla Matrix.
            obj = new global::Tekla.Structures.Geometry3d.Matrix((global::Tekla.Structures.Geometry3d.Matrix)m.Obj);
        }

        public TMatrix(object obj)
            : base(obj)
        { }

        /// <summary>
        /// GetTranspose hands back a new wrapped matrix, while Transpose below works on this
        /// wrapper's own Tekla matrix and returns nothing.
        /// </summary>
        public override Api.Geometry3d.IMatrix GetTranspose()
        {
            return new TMatrix(((global::Tekla.Structures.Geometry3d.Matrix)obj).GetTranspose());
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Matrix)obj).ToString();
        }

        public override Api.Geometry3d.IPoint Transform(Api.Geometry3d.IPoint p)
        {
            return new TPoint(((global::Tekla.Structures.Geometry3d.Matrix)obj).Transform((global::Tekla.Structures.Geometry3d.Point)p.Obj));
        }

        public override void Transpose()
        {
            ((global::Tekla.Structures.Geometry3d.Matrix)obj).Transpose();
        }
    }
}
