// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures
{

    /// <summary>The identity of an object in the model: its number in the model and its GUID.</summary>
    [Serializable]
    public class Identifier
    {
        public int ID;
        public int ID2;
        public Guid GUID;

        public Identifier() { }
        public Identifier(int id) { ID = id; }
        public Identifier(Guid guid) { GUID = guid; }
        public Identifier(string guid) { GUID = new Guid(guid); }

        public bool IsValid() { return ID > 0 || GUID != Guid.Empty; }

        public override bool Equals(object obj)
        {
            Identifier other = obj as Identifier;
            return other != null && other.ID == ID && other.ID2 == ID2 && other.GUID == GUID;
        }

        public override int GetHashCode() { return ID ^ GUID.GetHashCode(); }

        public override string ToString() { return ID.ToString(); }
    }
}
