using QuavoRio.Api.Catalogs;
using System;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// An enumerator that enumerates a collection of material items.
    /// </summary>
[Serializable]public class TMaterialItemEnumerator : Api.Catalogs.TMaterialItemEnumerator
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
                    // Null means no platform enumerator is present.
                    return null;
                }
                // The raw platform MaterialItem is returned, not a TMaterialItem.
                return ((P.MaterialItemEnumerator)obj).Current;
            }
        }
        /// <summary>
        /// Initializes a new instance of the MaterialItemEnumerator class.
        /// </summary>
        /// <param name="obj"></param>
        public TMaterialItemEnumerator(Object obj) : base(obj) { }
        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns></returns>
        public override bool MoveNext()
        {
            // Throws when obj is null.
            return ((P.MaterialItemEnumerator)obj).MoveNext();
        }
        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public override void Reset()
        {
            ((P.MaterialItemEnumerator)obj).Reset();
        }
        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        /// <returns></returns>
        public override int GetSize()
        {
            // Reports the platform collection size, independent of the enumerator position.
            return ((P.MaterialItemEnumerator)obj).GetSize();
        }
    }
}
