/*
 * Wraps a Tekla Structures DeformingData held in obj. The four double properties read and write
 * straight through to it; while obj is null, the getters return 0 and the setters do nothing. The
 * parameterless constructor creates a new Tekla DeformingData, and the object constructor wraps an
 * existing one.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TDeformingData : QuavoRio.Api.Model.TDeformingData
    {
        public override double Angle
        {
            get
            {
                // A zero can come from a wrapper with no backing object or from a real zero value;
                // the getter doesn't tell the two apart.
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.DeformingData)obj).Angle;
            }

            set
            {
                // Writes to a wrapper with no backing object are dropped without error.
                if (obj != null)
                    ((global::Tekla.Structures.Model.DeformingData)obj).Angle = value;
            }
        }

        public override double Angle2
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.DeformingData)obj).Angle2;
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.DeformingData)obj).Angle2 = value;
            }
        }

        public override double Cambering
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.DeformingData)obj).Cambering;
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.DeformingData)obj).Cambering = value;
            }
        }

        public override double Shortening
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.DeformingData)obj).Shortening;
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.DeformingData)obj).Shortening = value;
            }
        }

        public TDeformingData()
        {
            obj = new global::Tekla.Structures.Model.DeformingData();
        }
        /// <summary>
        /// There is no type check, so obj must be null or a Tekla DeformingData; otherwise the
        /// first property access throws InvalidCastException.
        /// </summary>
        public TDeformingData(object obj)
            : base(obj)
        {
        }
    }
}
