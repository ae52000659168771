/*
 * A bindable list of drawing status items that trims itself in place to the statuses a given
 * context allows. Each filter method removes entries by comparing an item's Index with the integer
 * value of DrawingStatus members and never adds any, so the list must be filled before filtering.
 * Calling several filters in turn compounds their removals.
 */
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;

namespace ValvoNia.Base.Collections
{
    public class DrawingStatusCollection : BindingList<DrawingStatusType>
    {

        public DrawingStatusCollection()
        { }

        public void FilterBy(DrawingStatus status)
        {
            switch (status)
            {
                case DrawingStatus.Enproduction:
                    // Walking from the end lets RemoveAt run without shifting the items still to
                    // be visited.
                    for (int i = this.Count - 1; i >= 0; i--)
                    {
                        var current = this[i];

                        if (current.Index == 0 || current.Index == (int)DrawingStatus.Estimation || current.Index == (int)DrawingStatus.Approvisionnement || current.Index == (int)DrawingStatus.AProduire)
                            this.RemoveAt(i);
                    }
                    break;
                // Only the last Enproduction entry is removed, because the loop stops after the
                // first match from the end, so any duplicate earlier in the list stays.
                default:
                    for (int i = this.Count - 1; i >= 0; i--)
                    {
                        if (this[i].Index == (int)DrawingStatus.Enproduction)
                        {
                            this.RemoveAt(i);
                            break;
                        }
                    }
                    break;
            }
        }

        public void ArchiveOnly()
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Index != (int)DrawingStatus.Archive)
                {
                    this.RemoveAt(i);
                    // Stepping i back after RemoveAt makes the forward scan re-check the item that
                    // moved into slot i, which would otherwise be skipped.
                    i--;
                }
            }
        }

        public void FilterForFabjobBy(DrawingStatus status)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Each listed status is removed unless it equals the requested one, and unlisted
                // indexes are kept. For example, with Estimation, the entries for Index 0,
                // Approvisionnement, AProduire, Enproduction and Archive go, while Estimation
                // stays. Abandonne also removes Index 60.
                if (
                    (status != 0 && this[i].Index == 0) ||
                    (status != DrawingStatus.Estimation && this[i].Index == (int)DrawingStatus.Estimation) ||
                    (status != DrawingStatus.Approvisionnement && this[i].Index == (int)DrawingStatus.Approvisionnement) ||
                    (status != DrawingStatus.AProduire && this[i].Index == (int)DrawingStatus.AProduire) ||
                    (status != DrawingStatus.Enproduction && this[i].Index == (int)DrawingStatus.Enproduction) ||
                    (status != DrawingStatus.Archive && this[i].Index == (int)DrawingStatus.Archive) ||
                    (status == DrawingStatus.Abandonne && this[i].Index == 60)
                    )
                {
                    this.RemoveAt(i);
                    i--;
                }
            }
        }

    }
}
