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
    public class TProfileItemEnumerator : Api.Catalogs.TProfileItemEnumerator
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
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).Current
                    : null;
            }
        }

        //
        // Summary:
        //     Determines whether instance based profiles or standard profiles are
        //     needed.
        //     True: quantify instances collection will be returned
        //     False: profile type collection will be returned
        //     The default value is false.
        public override bool SelectInstances
        {
            get
            {
                // Reads false before binding, which matches the default. A write before binding is
                // lost.
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).SelectInstances
                    : false;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).SelectInstances = value;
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
        public TProfileItemEnumerator(object obj) : base(obj) { }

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
            // Unguarded. It throws when obj is null.
            return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).MoveNext();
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
            ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).Reset();
        }
        //
        // Summary:
        //     Counts the objects in this collection.
        //
        // Returns:
        //     Number of objects
        public override int GetSize()
        {
            // Count taken from Tekla. Changes to the catalog during enumeration can alter it.
            return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).GetSize();
        }

        #endregion
    }
}
