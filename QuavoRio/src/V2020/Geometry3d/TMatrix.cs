/*
 * Wraps a Tekla Geometry3d Matrix. The indexer reads and writes its cells, GetTranspose and
 * Transform return new TMatrix or TPoint objects around the Tekla results, and Transpose acts on
 * the wrapped matrix and returns nothing. The copy constructor builds a new Tekla Matrix from the
 * other object's matrix.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2020.Geometry3d
{
    [Serializable]
    public class TMatrix : Api.Geometry3d.TMatrix
    {
        public override double this[int row, int column]
        {
            get
            {
                // An unset matrix reads as 0 in every cell and ignores writes.
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column];
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column] = value;
            }
        }

        public TMatrix() : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Matrix();
        }

        public TMatrix(IMatrix m) : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.Matrix((global::Tekla.Structures.Geometry3d.Matrix)m.Obj);
        }

        public TMatrix(object obj) : base(obj)
        {
        }

        public override IMatrix GetTranspose()
        {
            // The result is wrapped in a new TMatrix, whereas Transpose below returns nothing.
            return new TMatrix(((global::Tekla.Structures.Geometry3d.Matrix)obj).GetTranspose());
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Matrix)obj).ToString();
        }

        public override IPoint Transform(IPoint p)
        {
            return new TPoint(((global::Tekla.Structures.Geometry3d.Matrix)obj).Transform((global::Tekla.Structures.Geometry3d.Point)p.Obj));
        }

        public override void Transpose()
        {
            ((global::Tekla.Structures.Geometry3d.Matrix)obj).Transpose();
        }
    }
}
