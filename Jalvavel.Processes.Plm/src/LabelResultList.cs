/*
 * Collects LabelResult items and answers questions about the list as a whole. The kind checks look
 * at the first item only. The two entity methods flatten the label entities of plate results into
 * one new LabelEntityList, numbering Ord from 0 across the whole list.
 */
using System.Collections.Generic;
using NormeLin.Plm.Feedback;
using Jalvavel.Edition;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// LabelResultList
    /// </summary>
    public class LabelResultList:List<LabelResult>
    {
        /// <summary>
        /// LabelResultList ctor by default
        /// </summary>
        public LabelResultList() : base() { }

        /// <summary>
        /// LabelResultList ctor with IEnumerable LabelResult
        /// </summary>
        public LabelResultList(IEnumerable<LabelResult> labelResults) : base(labelResults) { }


        /// <summary>
        /// Return if LabelResultList is for bar
        /// </summary>
        public bool IsBarLabelList()
        {
            // An empty list gives false. A list whose first item is a bar counts as a bar list
            // whatever its later items are.
            return Count > 0 && this[0].ProcessingTypeLabel() == "BAR";
        }

        /// <summary>
        /// Return if LabelResultList is for plate
        /// </summary>
        public bool IsPlateLabelList()
        {
            return Count > 0 && this[0].ProcessingTypeLabel() == "PLATE";
        }

        /// <summary>
        /// Returns the label entities of the list
        /// </summary>
        public LabelEntityList ToLabelEntityList()
        {
            LabelEntityList labelEntityList = new LabelEntityList();

            // Example: two plate results with 2 and 3 entities get Ord 0, 1 and then 2, 3, 4. Bar
            // and part results are skipped and use no number.
            int ord = 0;
            foreach (LabelResult item in this)
            {
                if (item.ProcessingTypeLabel() == "PLATE")
                {
                    foreach (LabelEntity labelEntity in item.LabelEntityList)
                    {
                        // The entities are the same objects held by each LabelResult, because a
                        // struct member could not be assigned through a foreach variable. Ord
                        // therefore changes in place, and each call renumbers them again.
                        labelEntity.Ord = ord++;

                        labelEntityList.Add(labelEntity);
                    }
                }
            }
            return labelEntityList;
        }

        /// <summary>
        /// Builds the same list, by the same steps, as ToLabelEntityList.
        /// </summary>
        public LabelEntityList ToPlateLabelEntityList()
        {
            LabelEntityList labelEntityList = new LabelEntityList();

            int ord = 0;
            foreach (LabelResult item in this)
            {
                if (item.ProcessingTypeLabel() == "PLATE")
                {
                    foreach (LabelEntity labelEntity in item.LabelEntityList)
                    {
                        labelEntity.Ord = ord++;

                        labelEntityList.Add(labelEntity);
                    }
                }
            }
            return labelEntityList;
        }
    }



}
