/*
 * Wraps a Tekla Structures Identifier for the QuavoRio identifier API and delegates ID, equality,
 * hashing, validity and text form to the wrapped object. The ID property treats a null obj as ID 0
 * and drops writes, while the other members cast obj directly. Equality unwraps QuavoRio
 * identifiers first, so two wrappers are compared by their Tekla identifiers.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
namespace QuavoRio.V2024
{
    [Serializable]
    public class TIdentifier : QuavoRio.Api.TIdentifier
    {
        public override int ID
        {
            get
            {
                if ( ( ( obj == null ? 0 : 1) == 0))
                {
                    return 0;
                }
                return ((global::Tekla.Structures.Identifier) obj).ID;
            }
            set
            {
                int b;
                if ( obj != null)
                {
                    b = 0;
                }
                else
                {
                    b = 1;
                }
                if ( b == 0 )
                {
                    ((global::Tekla.Structures.Identifier)obj).ID = value;
                }
            }
        }

        public TIdentifier()
        {
            this.obj = new global::Tekla.Structures.Identifier();
        }

        /// <summary>
        /// Builds the Tekla Identifier from the given number rather than taking an existing object.
        /// </summary>
        public TIdentifier(int ID)
        {
            this.obj = new global::Tekla.Structures.Identifier(ID);
        }

        public TIdentifier(object obj) : base(obj)
        {
        }

        /// <summary>
        /// OtherIdentifier must not be null and must wrap a Tekla Identifier, because its Obj is
        /// cast before the comparison.
        /// </summary>
        public override bool Equals(QuavoRio.Api.TIdentifier OtherIdentifier)
        {
            return ((global::Tekla.Structures.Identifier) obj).Equals( ( global::Tekla.Structures.Identifier ) OtherIdentifier.Obj);
        }

        /// <summary>
        /// Compares the wrapped Identifier with OtherObject, another TIdentifier wrapper by its
        /// wrapped Identifier.
        /// </summary>
        public override bool Equals(object OtherObject)
        {
            // Any argument that is not a QuavoRio identifier, including null, goes to the Tekla
            // Equals unchanged.
            QuavoRio.Api.TIdentifier OtherIdentifier = OtherObject as QuavoRio.Api.TIdentifier;
            return ((object)(global::Tekla.Structures.Identifier) obj).Equals( OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject );
        }

        public override int GetHashCode()
        {
            return ((global::Tekla.Structures.Identifier) obj).GetHashCode();
        }

        public override bool IsValid()
        {
            return ((global::Tekla.Structures.Identifier) obj).IsValid();
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Identifier) obj).ToString();
        }
    }
}
