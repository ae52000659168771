/*
 * Wraps a Tekla BooleanPart, adding its operative part and boolean type to the Father inherited
 * from TBoolean. The default constructor creates the Tekla object, and the other passes an
 * existing one up to TBoolean. Insert, Modify, Delete and Select cast obj to BooleanPart and
 * return the Tekla result. OperativePart and Type follow the null-checked property pattern used by
 * the bolt wrappers.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TBooleanPart : TBoolean, QuavoRio.Api.Model.IBooleanPart
    {
        public TBooleanPart()
        {
            this.obj = new global::Tekla.Structures.Model.BooleanPart();
        }

        public TBooleanPart(object obj) : base(obj)
        {

        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Modify();
        }

        public virtual QuavoRio.Api.Model.IPart OperativePart { get { return this.obj == null ? null : new QuavoRio.V2019.Model.TPart(((global::Tekla.Structures.Model.BooleanPart)this.obj).OperativePart); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BooleanPart)this.obj).OperativePart = (global::Tekla.Structures.Model.Part)value.Obj; } } }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).Select();
        }

        /// <summary>
        /// Unwraps Part.Obj as a Tekla Part, so a null Part throws NullReferenceException; unlike
        /// the OperativePart setter, this returns the Tekla bool result.
        /// </summary>
        public virtual bool SetOperativePart(QuavoRio.Api.Model.IPart Part)
        {
            return ((global::Tekla.Structures.Model.BooleanPart)this.obj).SetOperativePart((global::Tekla.Structures.Model.Part)Part.Obj);
        }

        /// <summary>
        /// Converted by member name as in TBoltGroup.BoltType; without a Tekla object the getter
        /// reads BOOLEAN_ADD.
        /// </summary>
        public virtual Api.Model.TBooleanPart.BooleanTypeEnum Type { get { return this.obj == null ? QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD : (QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBooleanPart.BooleanTypeEnum), ((global::Tekla.Structures.Model.BooleanPart)this.obj).Type)); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BooleanPart)this.obj).Type = (global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum), value)); } } }
    }
}
