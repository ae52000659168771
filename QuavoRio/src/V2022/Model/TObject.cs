/*
 * Serves as the abstract base for wrapped Tekla model objects and adds access to the object's
 * identifier.
 */
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public abstract class TObject : QuavoRio.Api.Model.TObject
    {
        #region Properties

        /// <summary>
        /// The getter builds a new TIdentifier on every read. The setter stores value.Obj as a
        /// Tekla Identifier, so a null value throws.
        /// </summary>
        public override QuavoRio.Api.IIdentifier Identifier
        {
            get
            {
                if (this.obj == null)
                    return null;

                return new TIdentifier((object) ((global::Tekla.Structures.Model.Object) this.obj).Identifier);
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Object) this.obj).Identifier = (global::Tekla.Structures.Identifier) value.Obj;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Assigns no wrapped object, leaving each subclass's constructors to decide whether to
        /// create one.
        /// </summary>
        public TObject()
        {
        }

        public TObject(object obj) : base(obj)
        {
        }

        #endregion
    }
}
