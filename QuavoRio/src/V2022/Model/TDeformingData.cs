using System;
using QuavoRio.Api;

namespace QuavoRio.V2022.Model

{

    /// <summary>
    /// For a deforming data example, see Assembly.DeformingData.
    /// </summary>    
    [Serializable]
    public class TDeformingData : QuavoRio.Api.Model.TDeformingData
    {
        #region Constructors
        /// <summary>
        /// Adapter over the Tekla DeformingData; the default constructor always creates one.
        /// </summary>
        public TDeformingData()
        {
            this.obj = new global::Tekla.Structures.Model.DeformingData();
        }
        public TDeformingData(object obj)
            : base(obj)
        {
        }
        #endregion

        /// <summary>
        /// Gets or sets the angle of deforming in xy-plane. Angle value is automatically aligned between 0 and 180, and 0 and -180 degree angles.
        /// </summary>
        public override double Angle
        {
            get
            {
                // With no wrapped object every value reads as 0 and every setter silently does
                // nothing.
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.DeformingData)this.obj).Angle;
            }
            set
            {
                // Passed through unchanged; any angle alignment is done inside Tekla and not in
                // this wrapper.
                if (this.obj != null) ((global::Tekla.Structures.Model.DeformingData)this.obj).Angle = value;
            }
        }

        /// <summary>
        /// Gets or sets the angle of deforming in xz-plane. Angle value is automatically aligned between 0 and 180, and 0 and -180 degree angles.
        /// </summary>
        public override double Angle2
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.DeformingData)this.obj).Angle2;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.DeformingData)this.obj).Angle2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of cambering. Positive cambering value will lift up the gravitation center of object and negative cambering decreases object length by lowering the gravitation center of object.
        /// </summary>
        public override double Cambering
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.DeformingData)this.obj).Cambering;
            }
            set
            {
                // Passed through unchanged; the sign is kept as given.
                if (this.obj != null) ((global::Tekla.Structures.Model.DeformingData)this.obj).Cambering = value;
            }           
        }

        /// <summary>
        /// Gets or sets the amount of shortening.
        /// </summary>

        public override double Shortening
        {
            get
            {
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.DeformingData)this.obj).Shortening;
            }
            set
            {
                if (this.obj != null) ((global::Tekla.Structures.Model.DeformingData)this.obj).Shortening = value;
            }            
        }
    }
}
