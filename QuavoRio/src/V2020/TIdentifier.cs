/*
 * Wraps a Tekla Structures Identifier, creating a new one in the parameterless, int and Guid
 * constructors, or receiving an existing object through the base constructor. The properties and
 * methods cast obj back to Identifier and delegate to it.
 */
using QuavoRio.Api;
using System;

namespace QuavoRio.V2020
{
    [Serializable]
    public class TIdentifier : Api.TIdentifier
    {
        #region "Constructors"

        public TIdentifier()
            : base()
        {
            this.obj = new global::Tekla.Structures.Identifier();
        }

        public TIdentifier(int ID)
            : base()
        {
            this.obj = new global::Tekla.Structures.Identifier(ID);
        }

        public TIdentifier(Guid GUID)
            : base()
        {
            this.obj = new global::Tekla.Structures.Identifier(GUID);
        }

        /// <summary>
        /// Hands the given object to the base constructor instead of creating a new Identifier.
        /// Every later cast assumes that object is a Tekla Identifier.
        /// </summary>
        public TIdentifier(object obj) : base(obj) { }   
        
        #endregion "Constructors"

        #region "Members"

        public override Guid GUID
        {
            get
            {
                // With nothing wrapped, the getter returns Guid.Empty and the setter below ignores
                // the assigned value.
                if(this.obj == null)
                    return Guid.Empty;

                return ((global::Tekla.Structures.Identifier)this.obj).GUID;
            }
            set
            {
                if(this.obj != null)
                ((global::Tekla.Structures.Identifier)this.obj).GUID = value;
            }
        }

        public override int ID
        {
            get
            {
                // Follows the same rule as GUID: it reads 0 when nothing is wrapped, and
                // assignment is then ignored.
                if(this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Identifier)this.obj).ID;
            }
            set
            {
                if (this.obj != null)
                ((global::Tekla.Structures.Identifier)this.obj).ID = value;
            }
        }


        #endregion "Members"

        #region "Methods"

        public override bool Equals(QuavoRio.Api.TIdentifier OtherIdentifier)
        {
            // Compares the two wrapped Identifiers, so equality follows the Tekla Identifier's own
            // comparison rather than wrapper reference identity.
            return ((global::Tekla.Structures.Identifier)obj).Equals(((global::Tekla.Structures.Identifier)OtherIdentifier.Obj));
        }

        /// <summary>
        /// A TIdentifier wrapper is compared by its wrapped Identifier; other arguments are passed
        /// through unchanged.
        /// </summary>
        public override bool Equals(object OtherObject)
        {
            QuavoRio.Api.TIdentifier OtherIdentifier = OtherObject as QuavoRio.Api.TIdentifier;
            return ((global::Tekla.Structures.Identifier)obj).Equals(OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject);
        }

        public override int GetHashCode()
        {
            // Keeps hashing consistent with both Equals overloads, which also delegate to the
            // wrapped Identifier.
            return ((global::Tekla.Structures.Identifier)obj).GetHashCode();
        }

        public override bool IsValid()
        {
            return ((global::Tekla.Structures.Identifier)obj).IsValid();
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Identifier)obj).ToString();
        }

        #endregion "Methods"
    }
}
