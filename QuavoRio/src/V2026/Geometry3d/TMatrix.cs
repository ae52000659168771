/*
 * Wraps a core Matrix, forwarding element access, transposition, string form and point
 * transformation to it. Matrix and point results are wrapped before they are returned.
 */
using System;
using QuavoRio.Api.Geometry3d;

using Core = global::Tekla.Structures.Geometry3d;
using Tekla = QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2026.Geometry3d
{
    [global::System.Serializable]
    public class TMatrix: Api.Geometry3d.TMatrix
    {
        /// <summary>
        /// When no core matrix is held, reads give 0 and writes are dropped.
        /// </summary>
        public override double this[int row, int column] { get { return obj == null ? 0 : ((Core.Matrix)obj)[row, column]; } set { if (obj != null) ((Core.Matrix)obj)[row, column] = value; } }

        public TMatrix() { obj = new Core.Matrix(); }
        /// <summary>
        /// Passes m's core matrix to the core Matrix constructor rather than wrapping m's core
        /// object directly.
        /// </summary>
        public TMatrix(Api.Geometry3d.IMatrix m) { obj = new Core.Matrix((Core.Matrix)m.Obj); }
        public TMatrix(object obj) : base(obj) { }
    
        /// <summary>
        /// GetTranspose wraps the core result in a new TMatrix, while Transpose below returns
        /// nothing and acts on the wrapped core matrix.
        /// </summary>
        public override Api.Geometry3d.IMatrix GetTranspose()
        {
            return new TMatrix(((Core.Matrix)obj).GetTranspose());
        }

        public override string ToString()
        {
            return ((Core.Matrix)obj).ToString();
        }

        public override Api.Geometry3d.IPoint Transform(Api.Geometry3d.IPoint p)
        {
            return new TPoint(((Core.Matrix)obj).Transform((Core.Point)p.Obj));
        }

        public override void Transpose()
        {
            ((Core.Matrix)obj).Transpose();
        }
    }
}
