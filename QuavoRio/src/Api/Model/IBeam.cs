using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Beams define IPart's StartPointOffset and EndPointOffset and build upon Position class.
    /// This interface is implemented in the TeklaStructuresModel, Beam classes extend Part and implement IBeam.
    /// </summary>
    public interface IBeam : IPart, ITekla
    {
        /// <summary>
        /// The beam is defined from StartPoint to EndPoint.
        /// </summary>
        Geometry3d.IPoint EndPoint { get; set; }
        /// <summary>
        /// Each end has its own offset.
        /// </summary>
        IOffset EndPointOffset { get; set; }
        Geometry3d.IPoint StartPoint { get; set; }
        IOffset StartPointOffset { get; set; }
        /// <summary>
        /// Type is read-only.
        /// </summary>
        TBeam.BeamTypeEnum Type { get; }
    }
}
