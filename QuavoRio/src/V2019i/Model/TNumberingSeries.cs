using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Objeto de la serie de numeración.
    /// </summary>
    [Serializable]
    public class TNumberingSeries : Api.Model.TNumberingSeries
    {
        /// <summary>
        /// Obtiene o establece el prefijo para el número de la serie numérica.
        /// </summary>
        public override string Prefix
        {
            get
            {
                // When there is no wrapped series, the getter returns an empty prefix instead of
                // throwing.
                if (obj == null)
                    return string.Empty;
                return (((global::Tekla.Structures.Model.NumberingSeries)obj).Prefix);
            }
            set
            {
                // When there is no wrapped series, setting the value does nothing and stores
                // nothing.
                if (obj != null)
                    ((global::Tekla.Structures.Model.NumberingSeries)obj).Prefix = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el número de inicio de la serie numérica.
        /// </summary>
        public override int StartNumber
        {
            get
            {
                // When there is no wrapped series, the start number reads as 0.
                if (obj == null)
                    return 0;
                return (((global::Tekla.Structures.Model.NumberingSeries)obj).StartNumber);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.NumberingSeries)obj).StartNumber = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TNumberingSeries() : base()
        {
            // A default-constructed series always wraps a new native object, so the null defaults
            // only apply to the object-wrapping constructor.
            obj = new global::Tekla.Structures.Model.NumberingSeries();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Prefix">Prefijo para el número de la serie numérica.</param>
        /// <param name="Number">Número de inicio de la serie numérica.</param>
        public TNumberingSeries(string Prefix, int Number) : base()
        {
            // Prefix and start number go straight to the native constructor, with no checks here.
            obj = new global::Tekla.Structures.Model.NumberingSeries(Prefix, Number);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TNumberingSeries(object obj) : base(obj)
        {
        }
    }
}
