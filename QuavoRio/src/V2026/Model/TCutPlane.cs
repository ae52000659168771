/*
 * Wraps a Tekla CutPlane, a boolean operation that cuts a part with a plane, as a QuavoRio
 * ICutPlane built on TBoolean. The Plane property reads and writes the wrapped plane with a null
 * guard, and the model operations forward to Tekla and return its success flag.
 */
using System;
using Tek = Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    [Serializable]
    public class TCutPlane : TBoolean, QuavoRio.Api.Model.ICutPlane
    {
        public virtual QuavoRio.Api.Model.IPlane Plane
        {
            get
            {
                // A fresh TPlane wrapper is made on every read.
                return this.Obj == null ? null : (QuavoRio.Api.Model.IPlane)new TPlane(((Tek.CutPlane)this.Obj).Plane);
            }
            set
            {
                if (this.Obj != null)
                    ((Tek.CutPlane)this.Obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        public TCutPlane()
        {
            // Starts with an empty Tekla cut plane whose plane still has to be set.
            this.obj = new Tek.CutPlane();
        }

        public TCutPlane(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// No null check: these four forwards need a wrapped CutPlane.
        /// </summary>
        public override bool Delete()
        {
            return ((Tek.CutPlane)this.Obj).Delete();
        }

        public override bool Insert()
        {
            return ((Tek.CutPlane)this.Obj).Insert();
        }

        public override bool Modify()
        {
            return ((Tek.CutPlane)this.Obj).Modify();
        }

        public override bool Select()
        {
            return ((Tek.CutPlane)this.Obj).Select();
        }
    }
}
