/*
 * Wraps a Tekla BooleanPart, exposing its OperativePart and Type and forwarding Insert, Modify,
 * Select and Delete to obj. Parts cross the boundary as wrappers: reads wrap in TPart, and writes
 * unwrap through Obj.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access Tekla properties related to BooleanPart.
    /// </summary>
    [Serializable]
    public class TBooleanPart : TBoolean, IBooleanPart
    {
        /// <summary>
        /// This line gives obj a new Tekla BooleanPart; TBoolean's own parameterless constructor
        /// sets nothing.
        /// </summary>
        public TBooleanPart()
        {
            obj = new global::Tekla.Structures.Model.BooleanPart();
        }

        public TBooleanPart(Object obj) : base(obj)
        {
        }

        /// <summary>
        /// The model calls check nothing: with a null obj they throw NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)obj).Modify();
        }

        public virtual IPart OperativePart
        {
            get
            {
                // A new TPart wrapper is made on each read. The setter and SetOperativePart unwrap
                // Part.Obj, so passing null throws NullReferenceException; SetOperativePart
                // returns Tekla's bool, while the setter gives no result.
                if (obj == null) return null;
                return new TPart(((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart);
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BooleanPart)obj).OperativePart = (global::Tekla.Structures.Model.Part)value.Obj;
            }
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.BooleanPart)obj).Select();
        }
        public virtual bool SetOperativePart(IPart Part)
        {
            return ((global::Tekla.Structures.Model.BooleanPart)obj).SetOperativePart((global::Tekla.Structures.Model.Part)Part.Obj);
        }

        public virtual Api.Model.TBooleanPart.BooleanTypeEnum Type
        {
            get
            {
                // BOOLEAN_ADD is only the null-obj default. Otherwise the value is mapped by
                // number through GetName and Parse, and a Tekla number with no API member makes
                // Parse throw on the null name.
                if (obj == null) return Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD;
                return (Api.Model.TBooleanPart.BooleanTypeEnum)Enum.Parse(
                typeof(Api.Model.TBooleanPart.BooleanTypeEnum),
                Enum.GetName(typeof(Api.Model.TBooleanPart.BooleanTypeEnum),
                ((global::Tekla.Structures.Model.BooleanPart)obj).Type));
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.BooleanPart)obj).Type =
                    (global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum)Enum.Parse(
                        typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum),
                        Enum.GetName(typeof(global::Tekla.Structures.Model.BooleanPart.BooleanTypeEnum),
                    value));
            }
        }
    }
}
