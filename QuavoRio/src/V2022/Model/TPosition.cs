/*
 * Exposes the depth, plane and rotation settings of a Tekla Position, each as an enum plus a
 * double offset, through the QuavoRio TPosition base type. The enum properties are translated
 * between the Tekla and QuavoRio enum types on every get and set, and the offsets pass through
 * unchanged. Without an inner object, the getters return fixed defaults and the setters do
 * nothing.
 */
namespace QuavoRio.V2022.Model
{
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TPosition : QuavoRio.Api.Model.TPosition
    {
        public override QuavoRio.Api.Model.TPosition.DepthEnum Depth
        {
            get
            {
                // GetName receives the QuavoRio type but a Tekla value, so it looks up the
                // QuavoRio member with the same numeric value, and Parse turns that name into the
                // result. If no member matches, GetName returns null and Parse throws. With no
                // obj, the result is BEHIND.
                return obj == null ? QuavoRio.Api.Model.TPosition.DepthEnum.BEHIND : (QuavoRio.Api.Model.TPosition.DepthEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPosition.DepthEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPosition.DepthEnum), (obj as global::Tekla.Structures.Model.Position).Depth));
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.Position).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.DepthEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.DepthEnum), value));
                }
            }
        }

        public override double DepthOffset
        {
            get
            {
                // The offsets read 0.0 when there is no inner Position, and their setters are
                // ignored in that case.
                return obj == null ? 0.0 : (obj as global::Tekla.Structures.Model.Position).DepthOffset;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.Position).DepthOffset = value;
                }
            }
        }

        public override QuavoRio.Api.Model.TPosition.PlaneEnum Plane
        {
            get
            {
                // Uses the same number-matched conversion as Depth. The fallback without obj is
                // LEFT.
                return obj == null ? QuavoRio.Api.Model.TPosition.PlaneEnum.LEFT : (QuavoRio.Api.Model.TPosition.PlaneEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPosition.PlaneEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPosition.PlaneEnum), (obj as global::Tekla.Structures.Model.Position).Plane));
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.Position).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), value));
                }
            }
        }

        public override double PlaneOffset
        {
            get
            {
                return obj == null ? 0.0 : (obj as global::Tekla.Structures.Model.Position).PlaneOffset;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.Position).PlaneOffset = value;
                }
            }
        }

        public override QuavoRio.Api.Model.TPosition.RotationEnum Rotation
        {
            get
            {
                // Uses the same number-matched conversion as Depth. The fallback without obj is
                // BACK.
                return obj == null ? QuavoRio.Api.Model.TPosition.RotationEnum.BACK : (QuavoRio.Api.Model.TPosition.RotationEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPosition.RotationEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPosition.RotationEnum), (obj as global::Tekla.Structures.Model.Position).Rotation));
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.Position).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.RotationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.RotationEnum), value));
                }
            }
        }

        public override double RotationOffset
        {
            get
            {
                return obj == null ? 0.0 : (obj as global::Tekla.Structures.Model.Position).RotationOffset;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.Position).RotationOffset = value;
                }
            }
        }

        /// <summary>
        /// Unlike the object constructor, this lets the base default constructor run and then sets
        /// obj to a new Tekla Position.
        /// </summary>
        public TPosition()
        {
            obj = new global::Tekla.Structures.Model.Position();
        }

        /// <summary>
        /// If obj is not a Tekla Position, the as casts yield null, and every property access with
        /// a non-null obj throws NullReferenceException.
        /// </summary>
        public TPosition(object obj) : base(obj)
        {
        }
    }
}
