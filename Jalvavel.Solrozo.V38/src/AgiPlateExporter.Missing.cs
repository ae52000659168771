using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V38
{
    // Members of the 3.8 AgiPlateExporter that its pieces call and that no piece (nor AgiApplication, nor a sibling
    // version) holds (those that stand in AgiApplication under another name are called by that name). The routines work
    // on the CAM program's nesting file through its automation objects; nothing in the tree shows their work, so they
    // throw.
    partial class AgiPlateExporter
    {
        private void ResetScale(dynamic agiControl) => throw Missing(nameof(ResetScale));

        private List<string> GetMatiereNestList(MaterialData materialData, dynamic agiRin) => throw Missing(nameof(GetMatiereNestList));

        private bool HasNoPlateNestings(MaterialData materialData, dynamic agiRin) => throw Missing(nameof(HasNoPlateNestings));

        private void StartTransaction(dynamic general) => throw Missing(nameof(StartTransaction));

        private void CleanupCurWsPlates(dynamic curWorkSheet) => throw Missing(nameof(CleanupCurWsPlates));

        private object KT_AddNesting(DateTime agiFileDate, object format, object parts, Ani.KT_NestOption option, bool bForceAGI, string name) => throw Missing(nameof(KT_AddNesting));

        // Two plate nestings (or their names) stand for the same nesting when their identifiers are the same text.
        private bool IsSameIdentifier(string identifier, string otherIdentifier)
        {
            return string.Equals(identifier, otherIdentifier, StringComparison.Ordinal);
        }

        private static NotSupportedException Missing(string name)
        {
            return new NotSupportedException("AgiPlateExporter." + name + ": its body did not come with the commit");
        }

        // What the pieces' lambdas capture (as the sibling versions hold them): one file date stamped on every plate
        // nesting of a material, and the nesting plate nestings are matched against by name.
        private sealed class AgiFileInfo
        {
            public DateTime agiFileDate;

            internal void dc(PlateNesting plateNesting)
            {
                plateNesting.FileDateUTC = agiFileDate;
            }
        }

        private sealed class FileDateAssigner2
        {
            public DateTime agiFileDate;

            internal void ApplyFileDateAssign(PlateNesting plateNesting)
            {
                plateNesting.FileDateUTC = agiFileDate;
            }
        }

        private sealed class NestingNameBinder
        {
            public dynamic agiNesting;

            internal bool IsNameEqual(PlateNesting plateNesting)
            {
                return plateNesting.Name == (string)agiNesting.name;
            }
        }
    }

    internal static class PlateNestingExtensions
    {
        // A file date is current against another when it is not older.
        internal static bool IsCurrent(this DateTime fileDate, DateTime otherFileDate)
        {
            return fileDate >= otherFileDate;
        }

        // The identifier of the production input a plate nesting comes from; nothing in the tree shows it.
        internal static string GetProductionInputIdentifier(this PlateNesting plateNesting)
        {
            throw new NotSupportedException("PlateNesting.GetProductionInputIdentifier: its body did not come with the commit");
        }
    }
}
