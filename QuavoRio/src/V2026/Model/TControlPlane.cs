/*
 * Wraps a Tekla ControlPlane, a named plane that can be magnetic, for the QuavoRio model API. The
 * three properties forward to the wrapped object. On reads they fall back to false, an empty
 * string or null when nothing is wrapped, and on writes they then do nothing. The model operations
 * cast and forward with no guard, so they need a wrapped ControlPlane.
 */
using System;
using Tek = Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TControlPlane : TModelObject, QuavoRio.Api.Model.IControlPlane
    {
        public virtual bool IsMagnetic
        {
            get
            {
                // A missing object reads as non-magnetic.
                return this.Obj == null ? false : ((Tek.ControlPlane)this.Obj).IsMagnetic;
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.ControlPlane)this.Obj).IsMagnetic = value;
            }
        }

        public virtual string Name
        {
            get
            {
                // Empty string, not null, when nothing is wrapped.
                return this.Obj == null ? string.Empty : ((Tek.ControlPlane)this.Obj).Name;
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.ControlPlane)this.Obj).Name = value;
            }
        }

        public virtual QuavoRio.Api.Model.IPlane Plane
        {
            get
            {
                // Each read wraps the plane in a fresh TPlane.
                return this.Obj == null ? null : (QuavoRio.Api.Model.IPlane)new TPlane(((Tek.ControlPlane)this.Obj).Plane);
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.ControlPlane)this.Obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        public TControlPlane()
        {
            this.obj = new Tek.ControlPlane();
        }

        public TControlPlane(QuavoRio.Api.Model.IPlane P, bool IsMagnetic)
        {
            // P is unwrapped immediately, so it must be non-null and wrap a Tekla Plane.
            this.obj = new Tek.ControlPlane((global::Tekla.Structures.Model.Plane)P.Obj, IsMagnetic);
        }

        public TControlPlane(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Delete, Insert, Modify and Select all forward without a null check and return Tekla's
        /// success flag.
        /// </summary>
        public override bool Delete()
        {
            return ((Tek.ControlPlane)this.Obj).Delete();
        }

        public override bool Insert()
        {
            return ((Tek.ControlPlane)this.Obj).Insert();
        }

        public override bool Modify()
        {
            return ((Tek.ControlPlane)this.Obj).Modify();
        }

        public override bool Select()
        {
            return ((Tek.ControlPlane)this.Obj).Select();
        }
    }
}
