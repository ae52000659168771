/*
 * Adapts a Tekla control plane to Api.Model.IControlPlane, holding the Tekla object in the
 * inherited obj field. Getters return false, an empty string or null when obj is null, and setters
 * are then ignored, so writes made without an object are lost silently. Delete, Insert, Modify and
 * Select forward to the Tekla object and return its success flag.
 */
using System;
using System.Linq;

namespace QuavoRio.V2025.Model
{
    [Serializable]
    public class TControlPlane : TModelObject, Api.Model.IControlPlane
    {
        public virtual bool IsMagnetic
        {   
            get
            {
                if (obj == null) return false; else return ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).IsMagnetic = value;
            }
        }

        public virtual string Name
        {   
            get
            {
                // An empty string rather than null is returned without an object, so the result
                // can be used without a null test.
                if (obj == null) return string.Empty; else return ((global::Tekla.Structures.Model.ControlPlane)obj).Name;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Name = value;
            }
        }

        public virtual Api.Model.IPlane Plane
        {   
            get
            {
                // A fresh TPlane wrapper is built on each read.
                if (obj == null) return null; else return new TPlane(((global::Tekla.Structures.Model.ControlPlane)obj).Plane);
            }
            set
            {
                // value must be non-null, because its Obj is cast to a Tekla Plane unchecked.
                if (obj != null) ((global::Tekla.Structures.Model.ControlPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        public TControlPlane() : base()
        {
            obj = new global::Tekla.Structures.Model.ControlPlane();
        }        
        
        public TControlPlane(Api.Model.IPlane P, bool IsMagnetic) : base()
        {
            // P must be non-null. The magnetic flag goes to the Tekla constructor together with
            // the plane.
            obj = new global::Tekla.Structures.Model.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic);
        }
        public TControlPlane(object obj) : base(obj) {}

        
        public override bool Delete()
        {
            // Casts without a null check, so calling any of these four methods on a wrapper with a
            // null obj throws NullReferenceException.
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Delete();
        }        

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Insert();
        }        

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Modify();
        }        

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ControlPlane)obj).Select();
        }        
    }
}
