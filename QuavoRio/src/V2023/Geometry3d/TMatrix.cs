/*
 * Wraps a Tekla Structures Matrix, giving element access, transposition and point transformation.
 * Transpose changes the inner matrix in place, while GetTranspose and Transform return their
 * results in new wrappers.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2023.Geometry3d
{
    [Serializable]
    public class TMatrix : QuavoRio.Api.Geometry3d.TMatrix
    {
        public override double this[int row, int column]
        {
            get
            {
                // Without an inner matrix every element reads as 0 and writes are ignored. Row and
                // column are passed unchecked to the Tekla indexer.
                if (obj == null) { return 0; }
                return ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column];
            }
            set
            {
                if (obj != null)
                { ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column] = value; }
            }
        }
        public TMatrix() : base() { obj = new global::Tekla.Structures.Geometry3d.Matrix(); }
        /// <summary>
        /// Builds a new inner Matrix from m's inner matrix, so m must be non-null and wrap a Tekla
        /// Matrix.
        /// </summary>
        public TMatrix(IMatrix m) { obj = new global::Tekla.Structures.Geometry3d.Matrix((global::Tekla.Structures.Geometry3d.Matrix)m.Obj); }
        public TMatrix(object obj) : base(obj) { }
        public override IMatrix GetTranspose() { return new TMatrix(((global::Tekla.Structures.Geometry3d.Matrix)obj).GetTranspose()); }
        public override string ToString() { return ((global::Tekla.Structures.Geometry3d.Matrix)obj).ToString(); }
        public override IPoint Transform(IPoint p)
        { return new TPoint(((global::Tekla.Structures.Geometry3d.Matrix)obj).Transform((global::Tekla.Structures.Geometry3d.Point)p.Obj)); }
        public override void Transpose() { ((global::Tekla.Structures.Geometry3d.Matrix)obj).Transpose(); }
    }
}
