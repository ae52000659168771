/*
 * Declares the beam part, a part subtype marked serializable, with a five-value beam type
 * enumeration and settable start and end points, each paired with its own offset; the
 * object-taking constructor hands its argument to the part base.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model
{
    [Serializable]
    public partial class TBeam : TPart, IBeam
    {
        public enum BeamTypeEnum
        {
            BEAM,
            PANEL,
            STRIP_FOOTING,
            PAD_FOOTING,
            COLUMN
        }

        public virtual IPoint EndPoint { get; set; }

        public virtual IOffset EndPointOffset { get; set; }

        public virtual IPoint StartPoint { get; set; }

        public virtual IOffset StartPointOffset { get; set; }

        public TBeam()
        {
        }

        public TBeam(BeamTypeEnum BeamType)
        {
        }

        public TBeam(IPoint StartPoint, IPoint EndPoint)
        {
        }

        public TBeam(object obj)
            : base(obj)
        {
        }
    }
}
