/*
 * Turns each position of a nesting into one or more PnPosition entries. A label that converts to a
 * positive number yields one entry with the position's own count. Any other label selects a
 * presentation whose parts' cavities share out the count, each up to its remaining quantity. The
 * consumed amounts per cavity live in a field, so they carry over between calls.
 */
#region Using directives

using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        /// <summary>
        /// Cavity id to quantity already handed out; created on first use and never cleared here.
        /// </summary>
        Dictionary<int, int> positionNumbersDict;


        protected List<PnPosition> CopyPositions(dynamic agiNesting)
        {
            int positionNumberOffset = 0;
            int positionNumberIncrement = 0;

            List<PnPosition> positions = new List<PnPosition>();
            foreach (dynamic agiPosition in agiNesting.positions)
            {
                string positionLabel = null;
                string positionNumberText = (string)agiPosition.positionlabel;
                if (positionNumberText.ToInt32(0) > 0)
                {
                    // The label text itself serves as position number, with a null label and the
                    // full count.
                    PnPosition pnPosition = CreatePnPosition(agiPosition, positionLabel, positionNumberText, agiPosition.count);
                    positions.Add(pnPosition);
                    continue;
                }
                positionLabel = positionNumberText;
                // A non-numeric label is the key into the frame's presentations; with no match the
                // position produces nothing.
                dynamic presentation = agiPosition.frame.presentation[positionNumberText];
                if (presentation == null)
                {
                    continue;
                }
                if (positionNumbersDict == null)
                {
                    positionNumbersDict = new Dictionary<int, int>();
                }
                int partCount = (int)agiPosition.count;
                // Starts one above so the first pass runs; another pass follows only if the last
                // one lowered partCount.
                int previousPartCount = partCount + 1;
                while (partCount > 0 && previousPartCount > partCount)
                {
                    previousPartCount = partCount;
                    foreach (dynamic agiPart in presentation.parts)
                    {
                        int cavityId = ((string)agiPart.cavityid).ToInt32(0);
                        if (cavityId <= 0)
                        {
                            continue;
                        }
                        positionNumberOffset = 0;
                        if (positionNumbersDict.ContainsKey(cavityId))
                        {
                            positionNumberOffset = positionNumbersDict[cavityId];
                        }
                        int freeCount = (int)(agiPart.quantity - positionNumberOffset);
                        if (freeCount <= 0)
                        {
                            continue;
                        }
                        // Takes the smaller of what is still needed and what the cavity has left:
                        // count 5 against cavity 3 (quantity 2) and cavity 7 (quantity 4) gives
                        // entries 3×2 and 7×3.
                        positionNumberIncrement = partCount;
                        if (freeCount < partCount)
                        {
                            positionNumberIncrement = freeCount;
                        }
                        positionNumbersDict[cavityId] = positionNumberOffset + positionNumberIncrement;
                        positionNumberText = cavityId.ToString();
                        PnPosition pnPosition = CreatePnPosition(agiPosition, positionLabel, positionNumberText, positionNumberIncrement);
                        positions.Add(pnPosition);
                        // Any count the cavities cannot cover ends the loop without an entry.
                        partCount -= positionNumberIncrement;
                        if (partCount <= 0)
                        {
                            break;
                        }
                    }
                }
            }
            return positions;
        }
    }
}
