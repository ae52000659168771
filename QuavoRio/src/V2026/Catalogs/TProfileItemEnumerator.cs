using QuavoRio.Api.Catalogs;
using System;
using P = Tekla.Structures.Catalogs;
using W = QuavoRio.Api.Catalogs;

namespace QuavoRio.V2026.Catalogs
{
    /// <summary>
    /// An enumerator that enumerates a collection of profile items.
    /// </summary>
[Serializable]public class TProfileItemEnumerator : Api.Catalogs.TProfileItemEnumerator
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
                // The raw platform profile item is returned. The caller chooses the library or
                // parametric wrapper.
                return ((P.ProfileItemEnumerator)obj).Current;
            }
        }
        /// <summary>
        /// Gets or sets whether an instancepart using the profile should be selected. By default this value is false, so only the profile is selected.
        /// </summary>
        public override bool SelectInstances
        {
            get
            {
                if (obj == null)
                {
                    // Also reports the platform default of false when obj is null.
                    return false;
                }
                return ((P.ProfileItemEnumerator)obj).SelectInstances;
            }
            set
            {
                // Setting the flag on an empty wrapper has no effect.
                if (obj != null)
                {
                    ((P.ProfileItemEnumerator)obj).SelectInstances = value;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the ProfileItemEnumerator class.
        /// </summary>
        /// <param name="obj"></param>
        public TProfileItemEnumerator(Object obj) : base(obj) { }
        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns></returns>
        public override bool MoveNext()
        {
            // Throws when obj is null.
            return ((P.ProfileItemEnumerator)obj).MoveNext();
        }
        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public override void Reset()
        {
            ((P.ProfileItemEnumerator)obj).Reset();
        }
        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        /// <returns></returns>
        public override int GetSize()
        {
            // Reports the platform collection size, independent of the enumerator position.
            return ((P.ProfileItemEnumerator)obj).GetSize();
        }
    }
}
