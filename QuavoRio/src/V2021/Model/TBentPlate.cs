/*
 * Wraps a Tekla bent plate held in the inherited obj field, reading its thickness and passing
 * delete, insert, modify and select straight to it. The four calls cast obj to BentPlate with no
 * null check, so they need a wrapped plate; with none they throw NullReferenceException, and with
 * another type InvalidCastException.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TBentPlate : TPart, IBentPlate
    {
       
        #region Attribute
        public double Thickness
        {
            get
            {
                // With no wrapped plate this returns double.MaxValue rather than 0, unlike the
                // zero defaults of the bolt wrappers.
                if (this.obj == null)
                    return double.MaxValue;
                return ((global::Tekla.Structures.Model.BentPlate)this.obj).Thickness;
            }
        }
        #endregion
        #region Constructor
        public TBentPlate()
            : base() { }
        public TBentPlate(object obj)
            : base(obj) { }
        #endregion
        #region Methode
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Delete();
        }
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Insert();
        }
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Modify();
        }
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BentPlate)obj).Select();
        }
        #endregion


        
    }
}
