/*
 * Wraps a Tekla.Structures.Model.PolyBeam and, by deriving from TPart, gives it all the part
 * properties and methods as well. Contour and the read-only Type add the poly beam data.
 * AddContourPoint appends a Tekla contour point. The Delete, Insert, Modify and Select overrides
 * cast obj to PolyBeam, so the wrapped object has to be a real PolyBeam, not just a Part.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TPolyBeam : QuavoRio.V2024.Model.TPart, QuavoRio.Api.Model.IPolyBeam
    {
        public virtual QuavoRio.Api.Model.IContour Contour
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TContour(((global::Tekla.Structures.Model.PolyBeam)obj).Contour);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.PolyBeam)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj; }
        }
        public virtual QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum Type
        {
            get
            {
                // BEAM is reported when nothing is wrapped.
                if (obj == null) return QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM;
                // The Tekla type is converted to the API enum by member name, not by number; there
                // is no setter, so the type can be chosen only through the constructor.
                return (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum), ((global::Tekla.Structures.Model.PolyBeam)obj).Type));
            }
        }
        public TPolyBeam() { obj = new global::Tekla.Structures.Model.PolyBeam(); }
        /// <summary>
        /// The requested API type is mapped to the Tekla enum by name; a value without a name makes
        /// Enum.GetName return null and Enum.Parse throw.
        /// </summary>
        public TPolyBeam(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType)
        { obj = new global::Tekla.Structures.Model.PolyBeam((global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), BeamType))); }
        public TPolyBeam(object obj) : base(obj) { }
        /// <summary>
        /// ContourPoint.Obj must be a Tekla ContourPoint; the Tekla PolyBeam's result is returned
        /// as it is.
        /// </summary>
        public virtual bool AddContourPoint(QuavoRio.Api.Model.IContourPoint ContourPoint)
        { return ((global::Tekla.Structures.Model.PolyBeam)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj); }
        /// <summary>
        /// Wrapping a plain Part with TPolyBeam(object) makes this cast and the three below throw
        /// InvalidCastException.
        /// </summary>
        public override bool Delete()
        { return ((global::Tekla.Structures.Model.PolyBeam)obj).Delete(); }
        public override bool Insert()
        { return ((global::Tekla.Structures.Model.PolyBeam)obj).Insert(); }
        public override bool Modify()
        { return ((global::Tekla.Structures.Model.PolyBeam)obj).Modify(); }
        public override bool Select()
        { return ((global::Tekla.Structures.Model.PolyBeam)obj).Select(); }
    }
}
