/*
 * Wraps a native Matrix. The indexer reads and writes native cells, reading 0 and dropping writes
 * when no native matrix is held. GetTranspose and Transform return new wrappers around native
 * results, while Transpose changes the wrapped matrix in place.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2022.Geometry3d
{
    [Serializable]
    public class TMatrix : QuavoRio.Api.Geometry3d.TMatrix
    {
        public override double this[int row, int column]
        {
            get
            {
                if(obj == null)
                    return 0;

                return ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column];
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column] = value;
            }
        }
        public TMatrix()
        {
            obj = new global::Tekla.Structures.Geometry3d.Matrix();
        }
        public TMatrix(IMatrix m)
        {
            // Passes the other matrix's unwrapped native Matrix to the native Matrix(Matrix)
            // constructor.
            obj = new global::Tekla.Structures.Geometry3d.Matrix((global::Tekla.Structures.Geometry3d.Matrix)m.Obj);
        }
        public TMatrix(object obj) : base(obj)
        {
        }
        public override IMatrix GetTranspose()
        {
            return new TMatrix(((global::Tekla.Structures.Geometry3d.Matrix)obj).GetTranspose());
        }
        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Matrix)obj).ToString();
        }
        public override IPoint Transform(IPoint p)
        {
            // The point is unwrapped, and the native result is wrapped in a new TPoint. The
            // argument's own wrapper is not changed here.
            return new TPoint(((global::Tekla.Structures.Geometry3d.Matrix)obj).Transform((global::Tekla.Structures.Geometry3d.Point)p.Obj));
        }
        public override void Transpose()
        {
            ((global::Tekla.Structures.Geometry3d.Matrix)obj).Transpose();
        }
    }
}
