/*
 * Exposes a host coordinate system, made of an origin point and two axis vectors, through this
 * library's point and vector wrappers. Getters wrap the host's current Origin, AxisX or AxisY in a
 * new TPoint or TVector on every read. Setters unwrap the given value's Obj and store it on the
 * host. With no host object, getters return null and setters do nothing.
 */
using System;
using G3d=Tekla.Structures.Geometry3d;
using QuavoRio.Api;

namespace QuavoRio.V2019i.Geometry3d
{
    [Serializable]
    public class TCoordinateSystem : Api.Geometry3d.TCoordinateSystem
    {
        public override Api.Geometry3d.IVector AxisX {
            get {
                // The host vector matches TVector's object constructor, so the wrapper holds what
                // the host property returned rather than a copy made here.
                return this.obj!=null?new TVector(((G3d.CoordinateSystem)obj).AxisX):null;
            }
            set {
                if(this.obj!=null) ((G3d.CoordinateSystem)obj).AxisX=(G3d.Vector)value.Obj;
            }
        }
        public override Api.Geometry3d.IVector AxisY {
            get {
                return this.obj!=null?new TVector(((G3d.CoordinateSystem)obj).AxisY):null;
            }
            set {
                if(this.obj!=null) ((G3d.CoordinateSystem)obj).AxisY=(G3d.Vector)value.Obj;
            }
        }
        public override Api.Geometry3d.IPoint Origin {
            get {
                return this.obj!=null?new TPoint(((G3d.CoordinateSystem)obj).Origin):null;
            }
            set {
                if(this.obj!=null) ((G3d.CoordinateSystem)obj).Origin=(G3d.Point)value.Obj;
            }
        }
        
        public TCoordinateSystem():base()
        {
            obj=new G3d.CoordinateSystem();
        }
        public TCoordinateSystem(Api.Geometry3d.IPoint Origin, Api.Geometry3d.IVector AxisX, Api.Geometry3d.IVector AxisY):base()
        {
            obj=new G3d.CoordinateSystem(
            	(G3d.Point)Origin.Obj, (G3d.Vector)AxisX.Obj, (G3d.Vector)AxisY.Obj);
        }
        public TCoordinateSystem(object obj):base(obj)
        {
        }
    }
}
