/*
 * Wraps a native Tekla.Structures.Identifier that is built empty, built from an int ID or a Guid,
 * or taken as an existing object through the base constructor. GUID and ID read as Guid.Empty and
 * 0 and drop writes when nothing is wrapped. The equality, hash, validity and string members
 * delegate straight to the native identifier and cast obj without that null check.
 */
using QuavoRio.Api;
using System;
using Tekla.Structures;

namespace QuavoRio.V2023
{
    [Serializable]
    public class TIdentifier : QuavoRio.Api.TIdentifier
    {
        #region Methods

        /// <summary>
        /// These three constructors create the native identifier here and assign obj themselves
        /// instead of passing it to the base constructor.
        /// </summary>
        public TIdentifier() 
        {
            obj = new global::Tekla.Structures.Identifier();
        }

        public TIdentifier(int ID)
        {
            obj = new global::Tekla.Structures.Identifier(ID);
        }
        public TIdentifier(Guid GUID)
        {
            obj = new global::Tekla.Structures.Identifier(GUID);
        }
        public TIdentifier(object obj) : base(obj)
        {
        }

        public override Guid GUID
        {
            get
            {
                if (obj == null) 
                {
                    return Guid.Empty;
                }
                else
                {
                    return ((Identifier)obj).GUID;
                }
            }
            set
            {
                if (obj != null)
                {
                    ((Identifier)obj).GUID = value;
                }
            }
        }

        public override int ID
        {
            get
            {
                if (obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((Identifier)obj).ID;
                }
            }
            set
            {
                if (obj != null)
                {
                    ((Identifier)obj).ID = value;
                }
            }
        }

        /// <summary>
        /// OtherIdentifier must be non-null and wrap an Identifier; otherwise the member access or
        /// the cast throws.
        /// </summary>
        public override bool Equals(QuavoRio.Api.TIdentifier OtherIdentifier)
        {
            return ((Identifier)obj).Equals((Identifier)OtherIdentifier.Obj);
        }

        public override bool Equals(object OtherObject)
        {
            // Another wrapper is unwrapped so its native Identifier is compared.
            QuavoRio.Api.TIdentifier OtherIdentifier = OtherObject as QuavoRio.Api.TIdentifier;
            return ((Identifier)obj).Equals(OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject);
        }

        /// <summary>
        /// Taking the hash from the native identifier keeps it in step with Equals(object), which
        /// also compares the native objects.
        /// </summary>
        public override int GetHashCode()
        {
            return ((Identifier)obj).GetHashCode();
        }

        public override bool IsValid()
        {
            return ((Identifier)obj).IsValid();
        }

        public override string ToString()
        {
            return ((Identifier)obj).ToString();
        }
        #endregion
    }
}
