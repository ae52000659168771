/*
 * Declares a serializable part subtype for bent plates, with a two-value bend shape enumeration.
 */
using System;

namespace QuavoRio.Api.Model
{
    [Serializable]
    public class TBentPlate : TPart, IBentPlate
    {
        public enum BendShape
        {
            Cylindrical,
            Conical
        }

        /// <summary>
        /// The field is readonly, so only a constructor can set it; the Thickness property has no
        /// setter and returns this field.
        /// </summary>
        readonly double _Thickness;

        public virtual double Thickness
        {
            get
            {
                return _Thickness;
            }
        }

        public TBentPlate()
        {
        }

        public TBentPlate(object obj)
            : base(obj)
        {
        }
    }
}
