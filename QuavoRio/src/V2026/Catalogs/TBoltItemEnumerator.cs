using QuavoRio.Api.Catalogs;
using System;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// An enumerator that enumerates a collection of bolt items.
    /// </summary>
[Serializable]public class TBoltItemEnumerator : Api.Catalogs.TBoltItemEnumerator
    {
        /// <summary>
        /// Gets the current item in the collection.
        /// </summary>
        public override object Current 
        {
            get
            {
                if (obj == null)
                {
                    // Returns null before the platform enumerator exists, matching the null that
                    // MoveNext-based loops expect for no item.
                    return null;
                }
                // The item is returned as the raw platform object. Callers wrap it in the matching
                // wrapper class themselves.
                return ((P.BoltItemEnumerator)obj).Current;
            }
        }
        /// <summary>
        /// Initializes a new instance of the BoltItemEnumerator class.
        /// </summary>
        /// <param name="obj"></param>
        public TBoltItemEnumerator(Object obj) : base(obj) { }
        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns></returns>
        public override bool MoveNext()
        {
            // Usual enumerator protocol: call MoveNext before the first Current. Unlike Current,
            // this throws when obj is null.
            return ((P.BoltItemEnumerator)obj).MoveNext();
        }
        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public override void Reset()
        {
            ((P.BoltItemEnumerator)obj).Reset();
        }
        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        /// <returns></returns>
        public override int GetSize()
        {
            // Size comes from the platform and does not depend on the enumerator position.
            return ((P.BoltItemEnumerator)obj).GetSize();
        }
    }
}
