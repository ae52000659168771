/*
 * Keeps DecreaseProcessing items keyed by their Id, so each Id appears at most once; int lists and
 * arrays convert implicitly into a collection of items without quantities.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Processes.Plm.Feedback;

namespace Jalvavel.Processes.Plm.Feedback
{
    /// <summary>
    /// Seznam s ID a požadovaným množstvím, které se mají vrátit do procesu výroby (rozpracované)
    /// </summary>
    public class DecreaseProcessingList : System.Collections.ObjectModel.KeyedCollection<Int32, DecreaseProcessing>
    {
        public DecreaseProcessingList()
        {
        }

        public DecreaseProcessingList(IEnumerable<int> idList)
        {
            foreach (var id in idList)
            {
                // Duplicate ids in the input are skipped, because Add would throw on a repeated
                // key.
                if (!Contains(id))
                {
                    Add(new DecreaseProcessing(id));
                }
            }
        }

        protected override int GetKeyForItem(DecreaseProcessing item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            return item.Id;
        }

        /// <summary>
        /// A null list or array throws once the constructor starts enumerating it.
        /// </summary>
        public static implicit operator DecreaseProcessingList(List<int> list)
        {
            return new DecreaseProcessingList(list);
        }

        public static implicit operator DecreaseProcessingList(int[] list)
        {
            return new DecreaseProcessingList(list);
        }
    }
}
