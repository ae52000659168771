// Members of ProductionTreeHelperV1 that the pieces call and that no piece declares (the pieces are of several builds: the
// obfuscated ones are joined to the named fields and routines where their uses show which). Written from their callers;
// where nothing shows the work, the routine throws NotImplementedException.
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Production;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    public static partial class ProductionTreeHelperV1
    {
        #region Fields of a build

        /// <summary>The profile-group toolings handed to each created part; ResetData clears it and nothing fills it.</summary>
        private static SP_DataTable profileGroupToolings;

        /// <summary>The counters of NextNegativeIndex (copied bar ids, from -1 down), NextIndex (batch ids) and NextSecondaryIndex
        /// (transform numbers); ResetData sets them back.</summary>
        private static int nextNegativeId = -1;
        private static int nextBatchId = 1;
        private static int nextTransformNumber = 1;

        /// <summary>The progress of the tree build: the number of bundles and single bars, the step each one advances
        /// and the position reached.</summary>
        private static int progressItemCount;
        private static int progressStep;
        private static int progressPosition;

        /// <summary>The feedback processing info of the order (Processing_Factory.GetFeedbackProcessingInfoForPeBar): a
        /// processing with a row here is taken as done.</summary>
        private static DataTable DoneProcessingsTable;

        #endregion

        #region Routines

        /// <summary>
        /// The cutting, drilling, coping, marking and scribing times of a processing's tooling lines, summed by the
        /// tooling's correspondence (its main machining, the low 16 bits of TOL_COR), as GetProcessingTimes sums the
        /// surface times. Lines whose tooling is unknown, and other machinings, add nothing.
        /// </summary>
        private static void GetToolingTimes(IEnumerable<Processing_Tooling_Row> toolingLines, out double drillingTime, out double cuttingTime, out double copingTime, out double markingTime, out double scribingTime)
        {
            drillingTime = cuttingTime = copingTime = markingTime = scribingTime = 0.0;
            if (toolingLines == null) return;
            foreach (var line in toolingLines)
            {
                var tool = _productionManager.ProcessProductionData.ToolingTable.FindPrimaryKey(line.TOL_ID);
                if (tool == null) continue;
                var time = line.PCT_TIM.ToDouble(0);
                switch ((Usinage)(tool.TOL_COR.ToInt32(0) & 0xFFFF))
                {
                    case Usinage.Coupe:
                        cuttingTime += time;
                        break;
                    case Usinage.Percage:
                        drillingTime += time;
                        break;
                    case Usinage.Grugeage:
                        copingTime += time;
                        break;
                    case Usinage.Marquage:
                        markingTime += time;
                        break;
                    case Usinage.Scribing:
                        scribingTime += time;
                        break;
                }
            }
        }

        /// <summary>The entity's code in the names of the bars the tree copies: its production entity id.</summary>
        private static string GetEntityCode(ProductionEntity pe)
        {
            return pe?.PDE_ID.ToStringValue();
        }

        /// <summary>The back links of a bar through the levels of the production tree: nothing shows how they are found.</summary>
        private static IEnumerable<int> DownUpLevelProductionTree(ProductionEntity_Bar bar, List<int> toInternalMacroBars, List<int> head)
        {
            throw new NotImplementedException("ProductionTreeHelperV1.DownUpLevelProductionTree: its work is in no piece");
        }

        #endregion

        /// <summary>The texts of the tree's entity names and retouch labels (user.Plm.ProductionTree), in no part: each its
        /// own name (chosen).</summary>
        private static class user
        {
            internal static class Plm
            {
                internal static class ProductionTree
                {
                    internal const string BarTreeDescription = nameof(BarTreeDescription);
                    internal const string ItemTreeDescription = nameof(ItemTreeDescription);
                    internal const string NestDorrevikTreeDescription = nameof(NestDorrevikTreeDescription);
                    internal const string PieceTreeDescription = nameof(PieceTreeDescription);
                    internal const string SpecialRetouch = nameof(SpecialRetouch);
                    internal const string UnknownRetouch = nameof(UnknownRetouch);
                }
            }
        }
    }
}
