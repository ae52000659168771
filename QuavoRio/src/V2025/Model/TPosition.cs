/*
 * Adapts a Tekla Position to the QuavoRio TPosition API type, reading and writing each property
 * straight through the inherited obj field. The three enum properties translate between the Tekla
 * and QuavoRio enums by member name rather than by number. When no Tekla object is wrapped, every
 * accessor returns a fixed default on read and ignores the write. The parameterless constructor
 * creates a fresh Tekla Position, while the other adopts an existing one.
 */
namespace QuavoRio.V2025.Model
{

    [System.Serializable]
    public class TPosition : global::QuavoRio.Api.Model.TPosition
    {

        public override global::QuavoRio.Api.Model.TPosition.DepthEnum Depth
        {
            // Conversion goes from value to name in the source enum to the member of that name in
            // the target. A Tekla Depth of BEHIND therefore becomes the API member named BEHIND,
            // whatever its number. Both enums need matching member names: a value with no name
            // makes GetName return null and Enum.Parse throw. With no object the getter returns
            // BEHIND.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.TPosition.DepthEnum)System.Enum.Parse(typeof(global::QuavoRio.Api.Model.TPosition.DepthEnum), System.Enum.GetName(typeof(global::QuavoRio.Api.Model.TPosition.DepthEnum), (object)((global::Tekla.Structures.Model.Position)this.obj).Depth)) : global::QuavoRio.Api.Model.TPosition.DepthEnum.BEHIND; }
            // The setter maps the other way by name, from the API member to the Tekla member of
            // the same name, with the same need for matching names.
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Position)this.obj).Depth = (global::Tekla.Structures.Model.Position.DepthEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.Position.DepthEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.Position.DepthEnum), (object)value));
            }
        }

        public override double DepthOffset
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.Position)this.obj).DepthOffset : 0.0; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Position)this.obj).DepthOffset = value;
            }
        }

        public override global::QuavoRio.Api.Model.TPosition.PlaneEnum Plane
        {
            // Uses the same name-based mapping as Depth, and LEFT is returned when nothing is
            // wrapped.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.TPosition.PlaneEnum)System.Enum.Parse(typeof(global::QuavoRio.Api.Model.TPosition.PlaneEnum), System.Enum.GetName(typeof(global::QuavoRio.Api.Model.TPosition.PlaneEnum), (object)((global::Tekla.Structures.Model.Position)this.obj).Plane)) : global::QuavoRio.Api.Model.TPosition.PlaneEnum.LEFT; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Position)this.obj).Plane = (global::Tekla.Structures.Model.Position.PlaneEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.Position.PlaneEnum), (object)value));
            }
        }

        public override double PlaneOffset
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.Position)this.obj).PlaneOffset : 0.0; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Position)this.obj).PlaneOffset = value;
            }
        }

        public override global::QuavoRio.Api.Model.TPosition.RotationEnum Rotation
        {
            // Uses the same name-based mapping in both directions, and BACK is the fallback when
            // no object is wrapped.
            get { return this.obj != null ? (global::QuavoRio.Api.Model.TPosition.RotationEnum)System.Enum.Parse(typeof(global::QuavoRio.Api.Model.TPosition.RotationEnum), System.Enum.GetName(typeof(global::QuavoRio.Api.Model.TPosition.RotationEnum), (object)((global::Tekla.Structures.Model.Position)this.obj).Rotation)) : global::QuavoRio.Api.Model.TPosition.RotationEnum.BACK; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Position)this.obj).Rotation = (global::Tekla.Structures.Model.Position.RotationEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.Position.RotationEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.Position.RotationEnum), (object)value));
            }
        }

        public override double RotationOffset
        {
            get { return this.obj != null ? ((global::Tekla.Structures.Model.Position)this.obj).RotationOffset : 0.0; }
            set
            {
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.Position)this.obj).RotationOffset = value;
            }
        }

        public TPosition()
          : base()
        {
            // Runs after base() has finished, so obj holds this new Tekla Position once
            // construction ends.
            this.obj = (object)new global::Tekla.Structures.Model.Position();
        }

        public TPosition(object obj)
          : base(obj)
        {
        }
    }
}
