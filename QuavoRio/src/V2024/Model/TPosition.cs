/*
 * Wraps a Tekla.Structures.Model.Position, which holds the depth, plane and rotation settings,
 * each paired with a numeric offset. The three enum properties are converted between the API and
 * Tekla enums by member name in both directions. The three offsets are doubles passed straight
 * through. With no wrapped object, the getters return fixed defaults and the setters do nothing.
 */
using System;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TPosition : QuavoRio.Api.Model.TPosition
    {
        public override QuavoRio.Api.Model.TPosition.DepthEnum Depth
        {
            get
            {
                // BEHIND is the default when nothing is wrapped; Plane and Rotation use LEFT and
                // BACK in the same way.
                if (obj == null) return QuavoRio.Api.Model.TPosition.DepthEnum.BEHIND;
                // A Tekla Depth is turned into its member name and parsed into the API enum, so a
                // Tekla value named BEHIND becomes the API BEHIND whatever numbers the two enums
                // use.
                return (QuavoRio.Api.Model.TPosition.DepthEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPosition.DepthEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPosition.DepthEnum), ((global::Tekla.Structures.Model.Position)obj).Depth));
            }
            // If value has no member name, Enum.GetName returns null and Enum.Parse throws
            // ArgumentNullException; a name that exists in the API enum but not in the Tekla enum
            // makes Enum.Parse throw ArgumentException.
            set { if (obj != null) ((global::Tekla.Structures.Model.Position)obj).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.DepthEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.DepthEnum), value)); }
        }
        public override double DepthOffset
        {
            get
            {
                // An unwrapped position reads 0.0 for every offset, which cannot be told apart
                // from a real zero offset.
                if (obj == null) return 0.0;
                return ((global::Tekla.Structures.Model.Position)obj).DepthOffset;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Position)obj).DepthOffset = value; }
        }
        public override QuavoRio.Api.Model.TPosition.PlaneEnum Plane
        {
            get
            {
                if (obj == null) return QuavoRio.Api.Model.TPosition.PlaneEnum.LEFT;
                return (QuavoRio.Api.Model.TPosition.PlaneEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPosition.PlaneEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPosition.PlaneEnum), ((global::Tekla.Structures.Model.Position)obj).Plane));
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Position)obj).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), value)); }
        }
        public override double PlaneOffset
        {
            get
            {
                if (obj == null) return 0.0;
                return ((global::Tekla.Structures.Model.Position)obj).PlaneOffset;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Position)obj).PlaneOffset = value; }
        }
        public override QuavoRio.Api.Model.TPosition.RotationEnum Rotation
        {
            get
            {
                if (obj == null) return QuavoRio.Api.Model.TPosition.RotationEnum.BACK;
                return (QuavoRio.Api.Model.TPosition.RotationEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPosition.RotationEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPosition.RotationEnum), ((global::Tekla.Structures.Model.Position)obj).Rotation));
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Position)obj).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.RotationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.RotationEnum), value)); }
        }
        public override double RotationOffset
        {
            get
            {
                if (obj == null) return 0.0;
                return ((global::Tekla.Structures.Model.Position)obj).RotationOffset;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Position)obj).RotationOffset = value; }
        }
        /// <summary>
        /// The parameterless constructor creates a new Tekla Position, so obj is never null after
        /// it and the enum and offset values start at whatever the Tekla type sets.
        /// </summary>
        public TPosition() { obj = new global::Tekla.Structures.Model.Position(); }
        public TPosition(object obj) : base(obj) { }
    }
}
