/*
 * Maps a positioning record from the Tekla.Structures.Model library onto the API's TPosition base
 * type: three enum settings, for depth, plane and rotation, and their three numeric offsets.
 * Offsets pass through as doubles, while enum values cross between the library's enums and the
 * API's enums by name, never by numeric value. Every getter returns a fixed default and every
 * setter does nothing while no library object is wrapped.
 */
using global::System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TPosition : Api.Model.TPosition
    {
        public TPosition() : base()
        {
            // The base constructor runs first, then obj receives a new library Position, so a
            // default instance is usable at once.
            obj = new global::Tekla.Structures.Model.Position();
        }

        public TPosition(object obj) : base(obj) { }

        public override DepthEnum Depth
        {
            get
            {
                // With nothing wrapped BEHIND is reported, so a caller cannot tell this case from
                // a real BEHIND setting.
                if (obj == null) return DepthEnum.BEHIND;
                // The library value is turned into its name and the name parsed into the API enum:
                // a library BEHIND becomes the string "BEHIND" and then DepthEnum.BEHIND. A value
                // with no name makes GetName return null and Enum.Parse throw
                // ArgumentNullException; a name the API enum lacks makes it throw
                // ArgumentException.
                return (DepthEnum)Enum.Parse(typeof(DepthEnum), Enum.GetName(typeof(DepthEnum), ((global::Tekla.Structures.Model.Position)obj).Depth));
            }
            set
            {
                // The same name round trip runs the other way, so the API value needs a same-named
                // member in the library's Position.DepthEnum or the assignment throws.
                if (obj == null) return;
                ((global::Tekla.Structures.Model.Position)obj).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)Enum.Parse(
                typeof(global::Tekla.Structures.Model.Position.DepthEnum),
                Enum.GetName(typeof(global::Tekla.Structures.Model.Position.DepthEnum), value));
            }
        }

        public override Double DepthOffset
        {
            get
            {
                // An offset of 0 comes back when nothing is wrapped, the same as a stored zero.
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.Position)obj).DepthOffset;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.Position)obj).DepthOffset = value;
            }
        }

        public override PlaneEnum Plane
        {
            get
            {
                // LEFT is reported when nothing is wrapped; otherwise the value crosses by name
                // exactly as Depth does.
                if (obj == null) return PlaneEnum.LEFT;
                return (PlaneEnum)Enum.Parse(typeof(PlaneEnum), Enum.GetName(typeof(PlaneEnum), ((global::Tekla.Structures.Model.Position)obj).Plane));
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.Position)obj).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)Enum.Parse(
                typeof(global::Tekla.Structures.Model.Position.PlaneEnum),
                Enum.GetName(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), value));
            }
        }

        public override Double PlaneOffset
        {
            get
            {
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.Position)obj).PlaneOffset;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.Position)obj).PlaneOffset = value;
            }
        }

        public override RotationEnum Rotation
        {
            get
            {
                // BACK is reported when nothing is wrapped; the conversion below uses the same
                // by-name mapping as Depth and Plane.
                if (obj == null) return RotationEnum.BACK;
                return (RotationEnum)Enum.Parse(typeof(RotationEnum), Enum.GetName(typeof(RotationEnum), ((global::Tekla.Structures.Model.Position)obj).Rotation));
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.Position)obj).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)Enum.Parse(
                typeof(global::Tekla.Structures.Model.Position.RotationEnum),
                Enum.GetName(typeof(global::Tekla.Structures.Model.Position.RotationEnum), value));
            }
        }

        public override Double RotationOffset
        {
            get
            {
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.Position)obj).RotationOffset;
            }
            set
            {
                if (obj == null) return;
                ((global::Tekla.Structures.Model.Position)obj).RotationOffset = value;
            }
        }
    }
}
