/*
 * Adapts the library Position to the API TPosition base. Each offset is copied as a double. Each
 * enum crosses between the two enum types by member name: Enum.GetName on the source value, then
 * Enum.Parse into the target type. When no library object is held, getters return fixed defaults
 * and setters do nothing.
 */
using System;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TPosition : Api.Model.TPosition
    {
        public override DepthEnum Depth
        {
            get
            {
                // Matching goes by name, not number: a library value named BEHIND becomes the
                // wrapper's BEHIND whatever either underlying integer is. A value with no defined
                // name makes GetName return null and Parse throw, and a name missing from the
                // target enum also makes Parse throw.
                return Obj == null ? DepthEnum.BEHIND : (DepthEnum)Enum.Parse(typeof(DepthEnum), Enum.GetName(typeof(DepthEnum), ((global::Tekla.Structures.Model.Position)Obj).Depth));
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.Position)Obj).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.DepthEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.DepthEnum), value));
            }
        }

        public override double DepthOffset
        {
            get
            {
                // Offsets pass straight through with no unit or range change; without Obj the
                // reading is 0.
                return Obj == null ? 0 : ((global::Tekla.Structures.Model.Position)Obj).DepthOffset;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.Position)Obj).DepthOffset = value;
            }
        }

        public override PlaneEnum Plane
        {
            get
            {
                // This uses the same name-based mapping as Depth, with LEFT as the fallback when
                // Obj is null.
                return Obj == null ? PlaneEnum.LEFT : (PlaneEnum)Enum.Parse(typeof(PlaneEnum), Enum.GetName(typeof(PlaneEnum), ((global::Tekla.Structures.Model.Position)Obj).Plane));
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.Position)Obj).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), value));
            }
        }

        public override double PlaneOffset
        {
            get
            {
                return Obj == null ? 0 : ((global::Tekla.Structures.Model.Position)Obj).PlaneOffset;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.Position)Obj).PlaneOffset = value;
            }
        }

        public override RotationEnum Rotation
        {
            get
            {
                // BACK is the fallback here when no library object is held.
                return Obj == null ? RotationEnum.BACK : (RotationEnum)Enum.Parse(typeof(RotationEnum), Enum.GetName(typeof(RotationEnum), ((global::Tekla.Structures.Model.Position)Obj).Rotation));
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.Position)Obj).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.RotationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.RotationEnum), value));
            }
        }

        public override double RotationOffset
        {
            get
            {
                return Obj == null ? 0 : ((global::Tekla.Structures.Model.Position)Obj).RotationOffset;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.Position)Obj).RotationOffset = value;
            }
        }

        /// <summary>
        /// The parameterless constructor fills the inherited obj field with a new library Position
        /// instead of passing one to the base constructor.
        /// </summary>
        public TPosition() { obj = new global::Tekla.Structures.Model.Position(); }
        public TPosition(object obj) : base(obj) { }
    }
}
