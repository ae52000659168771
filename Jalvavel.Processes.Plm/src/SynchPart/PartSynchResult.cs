/*
 * Holds one target/source pair of part ids to synchronise and turns a collection of such pairs
 * into the distinct part ids they involve, so that all those parts can be loaded or locked in one
 * call.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.SynchPart
{
    //==============================================================
    /// <summary>
    /// Couple de parties cible / source à synchroniser
    /// </summary>
    public class PartSynchResult
    {
        #region StaticMembers

        #endregion StaticMembers

        #region Members

        /// <summary>
        /// -1 is only the field default; the constructor always overwrites both ids.
        /// </summary>
        private int _targetPart = -1;
        public int TargetPart { get { return _targetPart; }  }

        private int _sourcePart = -1;
        public int SourcePart { get { return _sourcePart; } }

        #endregion Members

        #region Accessors

        #endregion Accessors

        #region Methods

        /// <summary>
        /// Ctor
        /// </summary>
        public PartSynchResult(int targetPart,int sourcePart)
        {
            this._targetPart = targetPart;
            this._sourcePart = sourcePart;
        }

        public HashSet<Int32> GetPartIdSet()
        {
            // When source and target are the same id, the set has a single element.
            return new HashSet<Int32>() { this._sourcePart, this._targetPart};
        }

        /// <summary>
        /// Unions the ids of every pair, so shared ids appear once: pairs (10,20) and (30,20) give
        /// 10, 20 and 30, in no guaranteed order. An empty list gives an empty array, and a null
        /// list throws in the foreach.
        /// </summary>
        public static Int32[] GetPartIdList(IEnumerable<PartSynchResult> list)
        {
            HashSet<Int32> set = new HashSet<int>();
            foreach (PartSynchResult result in list)
            {
                set.UnionWith(result.GetPartIdSet());
            }
            return set.ToArray();
        }

        #endregion Methods
    }
    //==============================================================
}
