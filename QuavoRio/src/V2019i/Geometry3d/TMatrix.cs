/*
 * Exposes a host 3D transformation matrix through this library's matrix interface. Element access
 * reads 0 and ignores writes when no host matrix is set. Transform and GetTranspose wrap fresh
 * host results in new wrappers. Transpose instead changes the held host matrix in place, and the
 * change shows through every wrapper sharing it.
 */
using System;

namespace QuavoRio.V2019i.Geometry3d
{
    [Serializable]
    public class TMatrix : Api.Geometry3d.TMatrix
    {
        public override double this[int row, int column] {
            get { return this.obj!=null?((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column]:0; }
            set { if(this.obj!=null) ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column]=value; }
        }
        
        public TMatrix():base()
        {
            obj=new global::Tekla.Structures.Geometry3d.Matrix();
        }
        /// <summary>
        /// Builds a new host matrix from m's host matrix, so later changes through this wrapper do
        /// not go through m's host object.
        /// </summary>
        public TMatrix(Api.Geometry3d.IMatrix m):base()
        {
            obj=new global::Tekla.Structures.Geometry3d.Matrix((global::Tekla.Structures.Geometry3d.Matrix)m.Obj);
        }
        public TMatrix(object obj):base(obj)
        {
        }
        public override Api.Geometry3d.IMatrix GetTranspose()
        {
        	return new TMatrix((object)((global::Tekla.Structures.Geometry3d.Matrix)obj).GetTranspose());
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
