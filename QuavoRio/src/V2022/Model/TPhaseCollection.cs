/*
 * Exposes a Tekla phase collection through the QuavoRio base class's collection members. Count,
 * IsSynchronized and SyncRoot return 0, false and null when nothing is wrapped. CopyTo and
 * GetEnumerator forward to Tekla with no null check on obj.
 */
using System;
using System.Collections;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TPhaseCollection : QuavoRio.Api.Model.TPhaseCollection
    {
        #region Properties

        public override int Count
        {
            get
            {
                if (this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.PhaseCollection) this.obj).Count;
            }
        }

        public override bool IsSynchronized
        {
            get
            {
                if (this.obj == null)
                    return false;

                return ((global::Tekla.Structures.Model.PhaseCollection) this.obj).IsSynchronized;
            }
        }

        public override object SyncRoot
        {
            get
            {
                if (this.obj == null)
                    return null;

                return ((global::Tekla.Structures.Model.PhaseCollection) this.obj).SyncRoot;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// There is no parameterless constructor, so an instance can only wrap a collection
        /// obtained from Tekla.
        /// </summary>
        public TPhaseCollection(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the Tekla collection's items into array, starting at index.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.PhaseCollection) this.obj).CopyTo(array, index);
        }

        /// <summary>
        /// Returns Tekla's enumerator as it is, so items come out as Tekla yields them and are not
        /// wrapped in TPhase.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            return ((global::Tekla.Structures.Model.PhaseCollection) this.obj).GetEnumerator();
        }

        #endregion
    }
}
