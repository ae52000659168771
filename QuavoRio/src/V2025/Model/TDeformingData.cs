/*
 * Supplies the Tekla-backed implementation of Api.Model.TDeformingData by overriding its four
 * numeric properties, which read and write a Tekla DeformingData held in the inherited obj field.
 * Each getter yields 0 while obj is null, and each setter then discards the value. An instance
 * wrapping null therefore reads as all zeros and keeps nothing written to it.
 */
using System;

namespace QuavoRio.V2025.Model
{
    [Serializable]
    public class TDeformingData : Api.Model.TDeformingData
    {
        public override double Angle
        {   
            get
            {
                // This 0 cannot be told apart from a real zero angle on the Tekla object.
                if (obj == null) return 0; else return ((global::Tekla.Structures.Model.DeformingData)obj).Angle;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle = value;
            }
        }

        public override double Angle2
        {   
            get
            {
                if (obj == null) return 0; else return ((global::Tekla.Structures.Model.DeformingData)obj).Angle2;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle2 = value;
            }
        }

        public override double Cambering
        {   
            get
            {
                if (obj == null) return 0; else return ((global::Tekla.Structures.Model.DeformingData)obj).Cambering;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Cambering = value;
            }
        }

        public override double Shortening
        {   
            get
            {
                if (obj == null) return 0; else return ((global::Tekla.Structures.Model.DeformingData)obj).Shortening;
            }
            set
            {
                if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Shortening = value;
            }
        }

        /// <summary>
        /// Creates a fresh Tekla DeformingData so the overrides have an object to forward to.
        /// </summary>
        public TDeformingData() : base()
        {
            obj = new global::Tekla.Structures.Model.DeformingData();
        }
        
        /// <summary>
        /// Wraps an existing object. Reads and writes cast it to DeformingData, so any other type
        /// throws InvalidCastException on first use.
        /// </summary>
        public TDeformingData(object obj) : base(obj) {}        
    }
}
