/*
 * Wraps a host Tekla.Structures BentPlate kept in the inherited obj field and forwards Delete,
 * Insert, Modify and Select to it; Thickness is the only member here that checks obj for null
 * first.
 */
namespace QuavoRio.V2019i.Model
{
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TBentPlate : TPart, IBentPlate, IPart, IModelObject, IObject, QuavoRio.Api.ITekla, IIAssemblable
    {
        /// <summary>
        /// Without a wrapped plate this reports double.MaxValue rather than zero, so code comparing
        /// thicknesses sees a missing plate as the thickest one.
        /// </summary>
        public double Thickness =>
            ((this.obj != null) ? ((global::Tekla.Structures.Model.BentPlate) this.obj).Thickness : double.MaxValue);

        public TBentPlate()
        {
        }

        public TBentPlate(object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BentPlate) this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BentPlate) this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BentPlate) this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BentPlate) this.obj).Select();
        }
    }
}
