/*
 * Wraps a Tekla Offset and exposes its components Dx, Dy and Dz as doubles. Each getter returns 0
 * when obj is null and each setter then does nothing, so a missing object reads as a zero offset.
 */
using System;

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TOffset : QuavoRio.Api.Model.TOffset
    {
        #region Constructors

        /// <summary>
        /// Creates a fresh Tekla Offset, so this wrapper has an object to read and write from the
        /// start.
        /// </summary>
        public TOffset()
        {
            this.obj = new global::Tekla.Structures.Model.Offset();
        }

        /// <summary>
        /// Passing null gives a wrapper whose components all read 0 and ignore writes.
        /// </summary>
        public TOffset(Object obj) : base(obj)
        {
        }

        #endregion

        #region TOffset Members

        /// <summary>
        /// Dy and Dz follow the same pattern; 0 for a missing obj is indistinguishable from a real
        /// zero component.
        /// </summary>
        public override double Dx
        {
            get
            {
                if (this.obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Offset)this.obj).Dx;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Offset)this.obj).Dx = value;
                }
            }
        }

        public override double Dy
        {
            get
            {
                if (this.obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Offset)this.obj).Dy;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Offset)this.obj).Dy = value;
                }
            }
        }

        public override double Dz
        {
            get
            {
                if (this.obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Offset)this.obj).Dz;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Offset)this.obj).Dz = value;
                }
            }
        }

        #endregion
    }
}
