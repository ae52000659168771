/*
 * Wraps a Tekla Structures Identifier. The constructors either create a new Identifier, empty or
 * with a given ID, or wrap an existing object. ID guards against a null obj. Equality, hashing,
 * IsValid and ToString all forward to the underlying Identifier, so two wrappers compare equal
 * exactly when their identifiers do.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2026
{
    [Serializable()]
    public class TIdentifier : Api.TIdentifier
    {
        public override int ID
        {
            get
            {
                if (obj == null) return 0;
                else return ((Identifier)obj).ID;
            }
            set
            {
                if (obj != null) ((Identifier)obj).ID = value;
            }
        }

        public TIdentifier() : base()
        {
            obj = new Identifier();
        }

        public TIdentifier(int ID) : base()
        {
            obj = new Identifier(ID);
        }

        public TIdentifier(object obj) : base(obj)
        {

        }

        public override bool Equals(Api.TIdentifier OtherIdentifier)
        {
            // OtherIdentifier must be non-null and wrap an Identifier, or this throws.
            return ((Identifier)obj).Equals((Identifier)OtherIdentifier.Obj);
        }

        public override bool Equals(object OtherObject)
        {
            // Another wrapper is unwrapped so its Obj is compared.
            Api.TIdentifier OtherIdentifier = OtherObject as Api.TIdentifier;
            return ((Identifier)obj).Equals(OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject);
        }

        public override int GetHashCode()
        {
            // The hash comes from the same Identifier that Equals compares. This keeps equal
            // wrappers hashing alike as dictionary or set keys.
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
    }
}
