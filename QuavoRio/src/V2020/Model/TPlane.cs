/*
 * Wraps a Tekla model Plane in obj, exposing its origin point and its X and Y axis vectors. Each
 * read builds a new TPoint or TVector around the Tekla value, and a null obj reads as null.
 * Setters ignore writes while obj is null and otherwise cast value.Obj directly, so the value must
 * be non-null and wrap a TS.Geometry3d Point or Vector.
 */
using QuavoRio.V2020.Geometry3d;
using System;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;
namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TPlane : Api.Model.TPlane
    {
        public override Api.Geometry3d.IVector AxisX
        {
            get
            {
                if (obj is null) { return null; }
                return new TVector((obj as TSM.Plane).AxisX);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Plane).AxisX = (TS.Geometry3d.Vector)value.Obj;
                }
            }
        }
        public override Api.Geometry3d.IVector AxisY
        {
            get
            {
                if (obj is null) { return null; }
                return new TVector((obj as TSM.Plane).AxisY);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Plane).AxisY = (TS.Geometry3d.Vector)value.Obj;
                }
            }
        }
        public override Api.Geometry3d.IPoint Origin
        {
            get
            {
                if (obj is null) { return null; }
                return new TPoint((obj as TSM.Plane).Origin);
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Plane).Origin = (TS.Geometry3d.Point)value.Obj;
                }
            }
        }
        /// <summary>
        /// Starts from a new Tekla Plane, while the object constructor wraps one passed in.
        /// </summary>
        public TPlane()
        {
            obj = new TSM.Plane();
        }
        public TPlane(object obj) : base(obj)
        {

        }
    }
}
