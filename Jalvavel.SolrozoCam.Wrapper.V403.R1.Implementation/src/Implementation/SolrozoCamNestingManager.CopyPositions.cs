/*
 * Rebuilds a list of nesting positions. A position with no part set key is copied unchanged. A
 * position with a part set key is split across the given nest results by taking from their
 * quantities. The quantities in partSetList are reduced in place, so positions earlier in
 * positionsSrc take quantity first and leave less for later ones.
 */
using Solrozo.BaseUI;
using Solrozo.NetKernel;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Microsoft.Win32;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using System.Collections.Generic;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Returns a new list and leaves the source positions unchanged. The nest results are not
        /// filtered by key, so any of them can supply quantity to any keyed position.
        /// </summary>
        protected List<PnPosition> CopyPositions(
          List<PnPosition> positionsSrc,
          List<PnNestResult> partSetList)
        {
            List<PnPosition> positionList = new List<PnPosition>();
            foreach (PnPosition pnPosition1 in positionsSrc)
            {
                // Stays null for plain copies, so those output positions always get a null
                // PartSetKey.
                string str1 = (string)null;
                string partKey = pnPosition1.PartKey;
                if (pnPosition1.PartSetKey != null)
                {
                    // The split positions take the source position's PartKey as their PartSetKey.
                    // The source position's own PartSetKey is not carried over.
                    str1 = partKey;
                    int num1 = pnPosition1.FlamesNb;
                    int num2 = num1 + 1;
                    // Repeats while count remains and the last pass used some of it. A pass that
                    // takes nothing ends the loop, and any count left over produces no position. A
                    // FlamesNb of zero or less produces no position at all.
                    while (num1 > 0 && num2 > num1)
                    {
                        num2 = num1;
                        foreach (PnNestResult partSet in partSetList)
                        {
                            int num4 = partSet.Qty;
                            if (num4 > 0)
                            {
                                // Takes the smaller of the remaining count and this entry's
                                // quantity. For example, with FlamesNb 5 and quantities 3 and 4,
                                // this yields positions with counts 3 and 2, and the quantities
                                // become 0 and 2.
                                if (num4 > num1)
                                    num4 = num1;
                                partSet.Qty -= num4;
                                positionList.Add(new PnPosition()
                                {
                                    PartKey = partSet.PartKey.ToString(),
                                    PartSetKey = str1,
                                    Angle = pnPosition1.Angle,
                                    BoxDimX = pnPosition1.BoxDimX,
                                    BoxDimY = pnPosition1.BoxDimY,
                                    BoxX = pnPosition1.BoxX,
                                    BoxY = pnPosition1.BoxY,
                                    FlamesGap = pnPosition1.FlamesGap,
                                    FlamesNb = num4,
                                    IsNormal = pnPosition1.IsNormal,
                                    Key = pnPosition1.Key,
                                    PivotX = pnPosition1.PivotX,
                                    PivotY = pnPosition1.PivotY,
                                    PosX = pnPosition1.PosX,
                                    PosY = pnPosition1.PosY,
                                    SymX = pnPosition1.SymX,
                                    SymY = pnPosition1.SymY
                                });
                                num1 -= num4;
                            }
                            // Stops scanning once the count is covered, so later entries keep
                            // their full quantity.
                            if (num1 == 0)
                                break;
                        }
                    }
                    // Skips the plain copy below, because the split copies replace the keyed
                    // source position.
                    continue;
                }
                PnPosition pnPosition2 = new PnPosition()
                {
                    PartKey = partKey,
                    PartSetKey = str1,
                    Angle = pnPosition1.Angle,
                    BoxDimX = pnPosition1.BoxDimX,
                    BoxDimY = pnPosition1.BoxDimY,
                    BoxX = pnPosition1.BoxX,
                    BoxY = pnPosition1.BoxY,
                    FlamesGap = pnPosition1.FlamesGap,
                    FlamesNb = pnPosition1.FlamesNb,
                    IsNormal = pnPosition1.IsNormal,
                    Key = pnPosition1.Key,
                    PivotX = pnPosition1.PivotX,
                    PivotY = pnPosition1.PivotY,
                    PosX = pnPosition1.PosX,
                    PosY = pnPosition1.PosY,
                    SymX = pnPosition1.SymX,
                    SymY = pnPosition1.SymY
                };
                positionList.Add(pnPosition2);
            }
            return positionList;
        }
    }
}
