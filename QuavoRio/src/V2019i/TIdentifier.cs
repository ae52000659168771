/*
 * Wraps a native Tekla Structures Identifier, which holds an ID number and a GUID. The
 * parameterless, ID and GUID constructors create the native object themselves, while the object
 * constructor adopts one supplied by the caller. Equality, hashing, validity and text all come
 * from the native Identifier, so two wrappers compare equal exactly when their native identifiers
 * do.
 */
namespace QuavoRio.V2019i
{
    using System;
    using System.Xml.Serialization;
    
    [Serializable()]
    public class TIdentifier : QuavoRio.Api.TIdentifier
    {
        public override System.Guid GUID
        {
            get
            {
                // A wrapper with no native object reads as Guid.Empty, and the setter below drops
                // the value in that case.
                if ((obj == null ? 1 : 0) != 0) {
                    return System.Guid.Empty;
                }

                return ((global::Tekla.Structures.Identifier)(obj)).GUID;
            }

            set
            {
                if ((obj == null ? 1 : 0) == 0) {
                    ((global::Tekla.Structures.Identifier)(obj)).GUID = value;
                }
            }
        }
        
        public override int ID
        {
            get
            {
                if ((obj == null ? 1 : 0) != 0) {
                    // In the same way, ID reads as 0 when obj is null, and setting it then has no
                    // effect.
                    return 0;
                }
                
                return ((global::Tekla.Structures.Identifier)(obj)).ID;
            }
            set
            {
                if ((obj == null ? 1 : 0) == 0) {
                    ((global::Tekla.Structures.Identifier)(obj)).ID = value;
                }
            }
        }
        
        public TIdentifier() : 
                base()
        {
            this.obj = new global::Tekla.Structures.Identifier();
        }
        
        public TIdentifier(int ID) : 
                base()
        {
            obj = new global::Tekla.Structures.Identifier(ID);
        }
        
        public TIdentifier(System.Guid GUID) : 
                base()
        {
            obj = new global::Tekla.Structures.Identifier(GUID);
        }
        
        public TIdentifier(object obj) : 
                base(obj)
        {
        }
        
        public override bool Equals(QuavoRio.Api.TIdentifier OtherIdentifier)
        {
            // OtherIdentifier.Obj is cast to the native Identifier, so it must hold one (or be
            // null) for the comparison to run.
            return ((global::Tekla.Structures.Identifier)(obj)).Equals(((global::Tekla.Structures.Identifier)(OtherIdentifier.Obj)));
        }
        
        public override bool Equals(object OtherObject)
        {
            // A TIdentifier wrapper is unwrapped so its native Identifier is compared.
            QuavoRio.Api.TIdentifier OtherIdentifier = OtherObject as QuavoRio.Api.TIdentifier;
            // Objects that are not API identifiers are handed to the native Equals unchanged.
            return ((global::Tekla.Structures.Identifier)(obj)).Equals(OtherIdentifier != null ? OtherIdentifier.Obj : OtherObject);
        }
        
        public override int GetHashCode()
        {
            // Hashing the native identifier keeps the result consistent with both Equals overloads
            // above.
            return ((global::Tekla.Structures.Identifier)(obj)).GetHashCode();
        }
        
        public override bool IsValid()
        {
            return ((global::Tekla.Structures.Identifier)(obj)).IsValid();
        }
        
        public override string ToString()
        {
            return ((global::Tekla.Structures.Identifier)(obj)).ToString();
        }
    }
}
