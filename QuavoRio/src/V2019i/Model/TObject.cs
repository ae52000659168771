using QuavoRio.Api;
using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Objeto del modelo de alto nivel.
    /// </summary>
    [Serializable]
    public abstract class TObject : Api.Model.TObject
    {
        #region Properties
        /// <summary>
        /// Identificador de este objeto del modelo.
        /// </summary>
        public override IIdentifier Identifier
        {
            get
            {
                // Returns null instead of an empty identifier when nothing is wrapped.
                if (obj == null)
                    return null;
                // Each read creates a new wrapper around the native identifier.
                return new TIdentifier(((global::Tekla.Structures.Model.Object)obj).Identifier);
            }
            set
            {
                // Only the wrapped object is checked for null. A null value throws when Obj is
                // read, and value must wrap a native Identifier.
                if (obj != null)
                    ((global::Tekla.Structures.Model.Object)obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
            }
        }
        #endregion
        
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public TObject() : base()
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TObject(object obj) : base(obj)
        {
        }
        #endregion
    }
}
