/*
 * Wraps a Tekla offset, the three doubles Dx, Dy and Dz, behind the QuavoRio API. Each property
 * reads or writes the matching Tekla member on every access, with no value cached here. With no
 * wrapped object, the getters return 0 and the setters are ignored.
 */
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TOffset : QuavoRio.Api.Model.TOffset
    {
        #region Properties

        /// <summary>
        /// obj is cast to the Tekla offset on every read, so a value changed through the Tekla
        /// object shows up on the next read.
        /// </summary>
        public override double Dx
        {
            get
            {
                if (this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Offset) this.obj).Dx;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Offset) this.obj).Dx = value;
            }
        }

        public override double Dy
        {
            get
            {
                if (this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Offset) this.obj).Dy;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Offset) this.obj).Dy = value;
            }
        }

        public override double Dz
        {
            get
            {
                if (this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Offset) this.obj).Dz;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Offset) this.obj).Dz = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates a new Tekla offset, so an instance built this way has a wrapped object from the
        /// start.
        /// </summary>
        public TOffset()
        {
            this.obj = new global::Tekla.Structures.Model.Offset();
        }

        public TOffset(object obj) : base(obj)
        {
        }

        #endregion
    }
}
