using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Services.Base;

namespace Jalvavel.Logic.Services.Nesting
{
    // Written for the pieces brought in (.cs, .2, .3): routines and names that no piece of this version holds.
    internal partial class NestingStockService : ServiceBase, INestingStockService
    {
        /// <summary>
        /// Saves one nesting stock row and hands back the row as saved: a row with an id is updated, a row with id 0 is
        /// created (SplitNestingStockPOCO: "Id 0 makes UpdateNeststk save the clone as a new entry"), as the
        /// repository's list save does.
        /// </summary>
        private INeststk UpdateNeststk(INeststk neststk)
        {
            return SaveNestingStockListPOCO(new List<INeststk> { neststk })?.FirstOrDefault();
        }

        /// <summary>
        /// The company parameters SaveNestingStockList loads before reading them: LoadParameters takes configuration
        /// property names. No property of this version's company configuration is named AutomaticProductionAcceptance.
        /// </summary>
        private static class ParameterType
        {
            internal const string AutomaticProductionAcceptance = "AutomaticProductionAcceptance";
            internal const string LevelManagement = nameof(ICompanyConfiguration.LevelManagement);
        }

        // The steps of SaveNestingStockList. They work on its locals (the rows, bars, bookings and order lines gathered,
        // the insert keys, the update flags, the nesting stock manager), so in the original they were local functions of
        // the save; no piece of this version holds them. The pieces left out (.4-.13) hold other versions' forms of such
        // steps as methods of the save's decompiled closure (ik), over other members (StockType Article, NestingStock,
        // ConsolidatedSubStock, Booked ..., NestingStockLock ContractToNesting, DataReserve ...). Each throws, so a save
        // stops at its first step and its transaction scope is not completed (nothing is kept).
        private void ProcessIncomingStock() => throw new NotSupportedException("NestingStockService.ProcessIncomingStock: no piece of this version holds it");

        private void ProcessReleasedStock() => throw new NotSupportedException("NestingStockService.ProcessReleasedStock: no piece of this version holds it");

        private void ProcessUsedAndBookedExisting() => throw new NotSupportedException("NestingStockService.ProcessUsedAndBookedExisting: no piece of this version holds it");

        private void ProcessBookings() => throw new NotSupportedException("NestingStockService.ProcessBookings: no piece of this version holds it");

        private void ProcessBarsToDeleteBars() => throw new NotSupportedException("NestingStockService.ProcessBarsToDeleteBars: no piece of this version holds it");

        private void ProcessExistingBars() => throw new NotSupportedException("NestingStockService.ProcessExistingBars: no piece of this version holds it");

        private void ProcessDataBaseChanges() => throw new NotSupportedException("NestingStockService.ProcessDataBaseChanges: no piece of this version holds it");
    }
}
