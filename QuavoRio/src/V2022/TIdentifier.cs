/*
 * Wraps a native Tekla Structures Identifier so API code can read and write its GUID and numeric
 * ID and compare identifiers. The constructors either create a fresh native Identifier (empty,
 * from an ID or from a GUID) or adopt an existing object passed to the base. Equality, hashing,
 * validity checks and text all delegate to the native Identifier.
 */
namespace QuavoRio.V2022
{
    [System.Serializable]
    public class TIdentifier : QuavoRio.Api.TIdentifier
    {
        public override global::System.Guid GUID
        {
            get
            {
                if (obj == null)
                {
                    // With no native identifier the getter reports Guid.Empty, and the setter
                    // below discards the value it is given.
                    return global::System.Guid.Empty;
                }
                return ((global::Tekla.Structures.Identifier)obj).GUID;
            }
            set
            {
                if (obj != null)
                {
                    ((global::Tekla.Structures.Identifier)obj).GUID = value;
                }
            }
        }

        public override int ID
        {
            get
            {
                if (obj == null)
                {
                    // Likewise, ID reads as 0 and writes are dropped when obj is null.
                    return 0;
                }

                return ((global::Tekla.Structures.Identifier)obj).ID;
            }
            set
            {
                if (obj != null)
                {
                    ((global::Tekla.Structures.Identifier)obj).ID = value;
                }
            }
        }

        public TIdentifier() : base()
        {
            obj = new global::Tekla.Structures.Identifier();
        }

        public TIdentifier(int ID)
        {
            obj = new global::Tekla.Structures.Identifier(ID);
        }

        public TIdentifier(global::System.Guid GUID)
        {
            obj = new global::Tekla.Structures.Identifier(GUID);
        }

        public TIdentifier(object obj) : base(obj)
        {
        }

        public override bool Equals(Api.TIdentifier OtherIdentifier)
        {
            // The other wrapper's Obj is cast to a native Identifier, so two native values are
            // compared. OtherIdentifier must be non-null, and so must this wrapper's obj.
            return ((global::Tekla.Structures.Identifier)obj).Equals((global::Tekla.Structures.Identifier)OtherIdentifier.Obj);
        }

        public override bool Equals(object OtherObject)
        {
            // A TIdentifier wrapper is unwrapped so its native Identifier is compared.
            Api.TIdentifier OtherIdentifier = OtherObject as Api.TIdentifier;
            return ((global::Tekla.Structures.Identifier)obj).Equals(OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject);
        }

        public override int GetHashCode()
        {
            // Delegating the hash keeps it consistent with both Equals overloads, since they also
            // compare the native identifiers.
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
    }
}
