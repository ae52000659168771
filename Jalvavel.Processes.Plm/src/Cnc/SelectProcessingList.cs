/*
 * Collection of SelectProcessing items looked up by each item's Key, with an extra search by
 * feedback row.
 */
using NormeLin.Plm;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using System;
using System.Collections.ObjectModel;

namespace Jalvavel.Processes.Plm.Cnc
{
    public class SelectProcessingList : KeyedCollection<SelectProcessingKey, SelectProcessing>
    {
        public SelectProcessingList()
        {

        }

        public bool Contains(View_Feedback_Man_Row row)
        {
            foreach(var pcs in this)
            {
                // Compares references through the object cast, so only the row instance stored in
                // an item matches, not an equal copy.
                if ((object)pcs.ViewFeedbackManRow == row)
                    return true;
            }
            return false;
        }


        protected override SelectProcessingKey GetKeyForItem(SelectProcessing item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            return item.Key;
        }
    }
}
