/*
 * Wraps a Tekla DeformingData so that its four double values, Angle, Angle2, Cambering and
 * Shortening, can be read and written through the API type. Each property reads 0 and drops writes
 * when no object is wrapped. The parameterless constructor always creates a fresh Tekla
 * DeformingData, while the other one wraps the caller's object.
 */
using System;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TDeformingData : QuavoRio.Api.Model.TDeformingData
    {
        public override double Angle { get => obj != null ? ((global::Tekla.Structures.Model.DeformingData)obj).Angle : default; set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle = value; } }
        public override double Angle2 { get => obj != null ? ((global::Tekla.Structures.Model.DeformingData)obj).Angle2 : default; set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle2 = value; } }
        public override double Cambering { get => obj != null ? ((global::Tekla.Structures.Model.DeformingData)obj).Cambering : default; set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Cambering = value; } }
        public override double Shortening { get => obj != null ? ((global::Tekla.Structures.Model.DeformingData)obj).Shortening : default; set { if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Shortening = value; } }

        public TDeformingData()
        {
            obj = new global::Tekla.Structures.Model.DeformingData();
        }

        public TDeformingData(object obj) : base(obj) { }
    }
}
