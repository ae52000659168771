using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Datos de desplazamiento.
    /// </summary>
    [Serializable]
    public class TOffset: QuavoRio.Api.Model.TOffset
    {
        /// <summary>
        /// Valor del desplazamiento en el eje X.
        /// </summary>
        public override double Dx
        {
            get
            {
                // All three axes read as 0 when nothing is wrapped, so an unwrapped offset looks
                // like a zero offset.
                if (obj == null)
                    return 0;
                return (((global::Tekla.Structures.Model.Offset)obj).Dx);
            }

            set
            {
                // Writes to an unwrapped offset are ignored, so a later read still returns 0.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Offset)obj).Dx = value; ;
            }
        }

        /// <summary>
        /// Valor del desplazamiento en el eje Y.
        /// </summary>
        public override double Dy
        {
            get
            {
                if (obj == null)
                    return 0;
                return (((global::Tekla.Structures.Model.Offset)obj).Dy);
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Offset)obj).Dy = value; ;
            }
        }

        /// <summary>
        /// Valor del desplazamiento en el eje Z.
        /// </summary>
        public override double Dz
        {
            get
            {
                if (obj == null)
                    return 0;
                return (((global::Tekla.Structures.Model.Offset)obj).Dz);
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Offset)obj).Dz = value; ;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TOffset() : base()
        {
            // The default constructor always creates a native Offset, so the zero fallback never
            // applies to this constructor.
            obj = new global::Tekla.Structures.Model.Offset();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TOffset(object obj) : base(obj)
        {
        }
    }
}
