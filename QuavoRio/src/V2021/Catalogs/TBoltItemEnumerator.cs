using QuavoRio.Api.Catalogs;
using System;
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
    public class TBoltItemEnumerator : QuavoRio.Api.Catalogs.TBoltItemEnumerator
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
                // Returns the raw Tekla item, so callers wrap it in TBoltItem themselves.
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).Current
                    : null;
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
        public TBoltItemEnumerator(object obj) : base(obj) { }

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
            // Unguarded. It throws if obj is null or is not a BoltItemEnumerator.
            return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).MoveNext();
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
            ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).Reset();
        }
        //
        // Summary:
        //     Counts the objects in this collection.
        //
        // Returns:
        //     Number of objects
        public override int GetSize()
        {
            // GetSize counts through the Tekla enumerator and does not depend on the current
            // position.
            return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).GetSize();
        }

        #endregion
    }
}
