/*
 * Identifies a model object by an integer ID and a GUID, with equality, hashing, a validity check
 * and a text form.
 */
using System;

namespace QuavoRio.Api
{
    public interface IIdentifier : ITekla
    {
        int ID { get; set; }
        Guid GUID { get; set; }
        bool Equals(TIdentifier OtherIdentifier);
        bool Equals(object OtherObject);
        int GetHashCode();
        bool IsValid();
        string ToString();
    }
}
