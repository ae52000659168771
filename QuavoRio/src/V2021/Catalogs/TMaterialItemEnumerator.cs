using System;
using QuavoRio.Api.Catalogs;
using System.Linq;

namespace QuavoRio.V2021.Catalogs
{
    //
    // Summary:
    //     The objects are enumerated in order of type. Inserted objects/modified objects
    //     with a colliding order number causes its order to change. Note: Exercise caution
    //     when using the Next() function. With Next() you can go through a predefined number
    //     of objects. If an object with a colliding order number is added, modified or removed,
    //     you will not go through all the objects if you call Next() later on again.
    [Serializable]
    public class TMaterialItemEnumerator : Api.Catalogs.TMaterialItemEnumerator
    {
#region public properties

        //
        // Summary:
        //     Returns the current element in the collection (in the current iteration).
        //
        // Returns:
        //     The current element in the collection.
        public override object Current
        {
            get
            {
                return obj != null ? ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).Current : null;
            }
        }
        
        #endregion

        #region constructor

        //
        // Summary:
        //     Constructor
        //
        // Parameters:
        //   obj:
        public TMaterialItemEnumerator(object obj) : base(obj) { }

        #endregion

        #region duplicated methods

        //
        // Summary:
        //     Moves the enumerator to the next element in the collection.
        //
        // Returns:
        //     false if the enumerator has attempted to move beyond the last element in the
        //     collection; otherwise true
        public override bool MoveNext()
        {
            // MoveNext, Reset and GetSize throw when obj is null.
            return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).MoveNext();
        }

        #endregion

        #region public methods

        //
        // Summary:
        //     Moves the enumerator to the beginning of the collection. If MoveNext method
        //     was called before Reset, the enumeration is repeated from the beginning of the
        //     collection.
        public override void Reset()
        {
            ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).Reset();
        }
        //
        // Summary:
        //     Counts the objects in this collection.
        //
        // Returns:
        //     Number of objects
        public override int GetSize()
        {
            return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).GetSize();
        }

    #endregion
    }
}
