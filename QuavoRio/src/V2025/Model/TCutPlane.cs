/*
 * Wraps a Tekla cut plane as a boolean operation through TBoolean. It exposes the plane and
 * forwards Delete, Insert, Modify and Select to the Tekla object cast from the inherited obj
 * field.
 */
using System;
using System.Linq;

namespace QuavoRio.V2025.Model
{
    [Serializable]
    public class TCutPlane : TBoolean, Api.Model.ICutPlane
    {
        public virtual Api.Model.IPlane Plane
        {   
            get
            {
                // Returns null without an underlying object. Otherwise each read wraps the current
                // plane in a new TPlane.
                if (obj == null) return null; else return new TPlane(((global::Tekla.Structures.Model.CutPlane)obj).Plane);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.CutPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        public TCutPlane() : base()
        {
            obj = new global::Tekla.Structures.Model.CutPlane();
        }
        
        /// <summary>
        /// The given object must be a Tekla CutPlane, since every member casts obj to that type.
        /// </summary>
        public TCutPlane(object obj) : base(obj) {}

        
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Delete();
        }        

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Insert();
        }        

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Modify();
        }        

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.CutPlane)obj).Select();
        }        
    }
}
