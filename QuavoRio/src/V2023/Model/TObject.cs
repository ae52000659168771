/*
 * Abstract base exposing the Identifier of a wrapped Tekla Model.Object; each read wraps it in a
 * new TIdentifier, while a null obj gives null on read and ignores writes.
 */
using System;

#region Extended

using QuavoRio.Api;
using QuavoRio.Api.Model;

#endregion
namespace QuavoRio.V2023.Model
{
    [Serializable]
    public abstract class TObject : QuavoRio.Api.Model.TObject
    {
        #region Constructors
        /// <summary>
        /// Sets no obj itself; deriving classes are left to assign it.
        /// </summary>
        public
 TObject()
    {
        }
    

        public TObject(Object obj) : base(obj)
        {
        }

        #endregion

        #region TObject Members

        public override QuavoRio.Api.IIdentifier Identifier
        {
            get
            {
                if (this.obj == null)
                {
                    return null;
                }
                else
                {
                    return new QuavoRio.V2023.TIdentifier(((global::Tekla.Structures.Model.Object)this.obj).Identifier);
                }
            }
            // With obj present, a null value throws, since value.Obj is read before the cast.
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Object)this.obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
                }
            }
        }

        #endregion
    }
}
