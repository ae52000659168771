/*
 * Adapts a Tekla Structures Position object, held in the inherited obj field, to the QuavoRio
 * position API, with each property reading or writing the matching property on that object. When
 * obj is null, every getter returns a fixed default and every setter does nothing, so an
 * unattached instance can still be read. The three enum properties are converted between the
 * QuavoRio and Tekla enum types with Enum.GetName followed by Enum.Parse instead of a direct cast.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TPosition:QuavoRio.Api.Model.TPosition
    {
        /// <summary>
        /// Position depth behind, center or in front of the reference line plane.
        /// </summary>
        public override DepthEnum Depth
        {
            // Converts the Tekla depth with Enum.GetName and Enum.Parse. If the value has no name
            // defined in DepthEnum, GetName yields null and Parse throws. With no underlying
            // object the result is BEHIND.
            get
            {
                if (obj != null)
                    return (DepthEnum)Enum.Parse(typeof(DepthEnum), Enum.GetName(typeof(DepthEnum),((global::Tekla.Structures.Model.Position)obj).Depth));

                else
                    return DepthEnum.BEHIND;
            }
            // Writes only when attached. The conversion runs the other way, looking the value up
            // in the Tekla DepthEnum type before parsing it into that type.
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Position)obj).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.DepthEnum),Enum.GetName(typeof(global::Tekla.Structures.Model.Position.DepthEnum),value));
            }
        }
        /// <summary>
        /// Returns 0 when unattached, which looks the same as a real zero offset.
        /// </summary>
        public override double DepthOffset
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.Position)obj).DepthOffset;
                else
                    return 0;

            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Position)obj).DepthOffset = value;
            }
        }
        /// <summary>
        /// Position plane Left, Center or Right relative the reference line.
        /// </summary>
        public override PlaneEnum Plane
        {
            // Uses the same GetName/Parse conversion as Depth, with LEFT as the unattached
            // default.
            get
            {
                if (obj != null)
                    return (PlaneEnum)Enum.Parse(typeof(PlaneEnum), Enum.GetName(typeof(PlaneEnum), ((global::Tekla.Structures.Model.Position)obj).Plane));
                else
                    return PlaneEnum.LEFT;

            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Position)obj).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), value));

            }
        }
        public override double PlaneOffset
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.Position)obj).PlaneOffset;

                else
                    return 0;

            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Position)obj).PlaneOffset = value;

            }
        }
        /// <summary>
        /// BACK is the unattached default. The setter below converts in the opposite direction into
        /// the Tekla RotationEnum.
        /// </summary>
        public override RotationEnum Rotation
        {
            get
            {
                if (obj != null)
                    return (RotationEnum)Enum.Parse(typeof(RotationEnum), Enum.GetName(typeof(RotationEnum), ((global::Tekla.Structures.Model.Position)obj).Rotation));

                else
                    return RotationEnum.BACK;

            }
            set
            {
                if (obj!=null)
                    ((global::Tekla.Structures.Model.Position)obj).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Position.RotationEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Position.RotationEnum),value));
            }
        }
        public override double RotationOffset
        {
            get
            {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.Position)obj).RotationOffset;

                else
                    return 0;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Position)obj).RotationOffset = value;
            }
        }

        /// <summary>
        /// Attaches a fresh Tekla Position, so the setters on a newly built wrapper store their
        /// values instead of being ignored.
        /// </summary>
        public TPosition()
        {
            obj = new global::Tekla.Structures.Model.Position();
        }
        /// <summary>
        /// Hands the object to the base constructor. Whatever ends up in obj must be a Tekla
        /// Position, because every member casts it to that type.
        /// </summary>
        public TPosition(object obj)
            :base(obj)
        {
            
        }
    }
}
