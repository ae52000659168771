using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// Standard implementationo of IGuidInfo
    /// </summary>
    public class GuidInfo : IGuidInfo
    {
        #region IGuidInfo INterface

        /// <summary>
        /// Assembly identifier
        /// </summary>
        public int AssId { get; set; }

        /// <summary>
        /// Assembly index
        /// </summary>
        public int Ord { get; set; }

        /// <summary>
        /// Item identifier
        /// </summary>
        public int KeyRiId { get; set; }

        /// <summary>
        /// Item display mode identifier
        /// </summary>
        public int KeyDiId { get; set; }

        /// <summary>
        /// Guid value
        /// </summary>
        public string GuidInt { get; set; }

        /// <summary>
        /// Sub assembly identifier
        /// </summary>
        public int? SubAssId { get; set; }
        #endregion

        /// <summary>
        /// Intanciate Guid Info
        /// <see cref="GuidInfo"/> 
        /// </summary>
        public GuidInfo()
        {
        }

        /// <summary>
        /// Intanciate Guid Info from a <see cref="IGuidInfo"/>
        /// </summary>
        /// <param name="guidInfo">Guid Info Parameters</param>
        public GuidInfo(IGuidInfo guidInfo)
        {
            // A null source is rejected up front so a missing record fails here rather than on the
            // first property read.
            if (guidInfo == null) throw new ArgumentNullException(nameof(guidInfo));

            // Copies every interface member, including the nullable SubAssId, so the copy carries
            // no reference back to the source.
            AssId = guidInfo.AssId;
            GuidInt = guidInfo.GuidInt;
            KeyRiId = guidInfo.KeyRiId;
            SubAssId = guidInfo.SubAssId;
            KeyDiId = guidInfo.KeyDiId;
            Ord = guidInfo.Ord;
        }

        /// <summary>
        /// Get GUID info for an index
        /// </summary>
        /// <param name="list">List of Analyzed GUID</param>
        /// <param name="index">index</param>
        /// <returns>List of <see cref="IGuidInfo"/> for the provided index</returns>
        public static List<IGuidInfo> GetGuidInfoForIndex(List<IGuidInfo> list, int index)
        {
            // Filters by Ord only; an empty input or an index with no match gives an empty list,
            // never null.
            List<IGuidInfo> result = new List<IGuidInfo>();
            foreach (var item in list)
            {
                // Ord is compared for exact equality, so negative or zero indexes are matched like
                // any other value.
                if (item.Ord == index)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Sort GUID info by index
        /// </summary>
        /// <param name="list">List of Analyzed GUID</param>
        /// <returns>Lists of <see cref="IGuidInfo"/> grouped and sorted by index</returns>
        public static SortedDictionary<int, List<IGuidInfo>> GetBySortedIndex(List<IGuidInfo> list)
        {
            // A SortedDictionary keeps the groups in ascending Ord order whatever order the input
            // arrives in, e.g. Ords 3,1,3 give keys 1 then 3.
            SortedDictionary<int, List<IGuidInfo>> result = new SortedDictionary<int, List<IGuidInfo>>();
            foreach (var item in list)
            {
                List<IGuidInfo> roles = null;
                // The first entry for an Ord creates its list; later entries with the same Ord
                // append to it in input order.
                if (result.ContainsKey(item.Ord))
                {
                    roles = result[item.Ord];
                }
                else
                {
                    roles = new List<IGuidInfo>();
                    result.Add(item.Ord, roles);
                }

                roles.Add(item);
            }
            return result;
        }
    }
}
