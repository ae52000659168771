// Declared from its one caller (BuildProjectPartProductionDetailColumns): the column names and data properties of another layout of the part production detail; in no part, each read throws.
using System;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// The column keys the part production detail column builder names its columns and bindings by (a name, and where it
    /// differs the data property: Xxx/XxxProperty, or a pair n/p). They are of another layout than 030's
    /// PartProductionDetailView (MEF_NAM, TYP, REF, WS_NAM, FAS_NAM, ...) and no query or table here gives them, so each
    /// read throws.
    /// </summary>
    internal static class DataConstants
    {
        private static Exception NotShown(string name)
        {
            return new NotImplementedException("DataConstants." + name + ": no piece shows this column of the part production detail (another layout than 030's PartProductionDetailView)");
        }

        internal static string FamilyPartCode => throw NotShown(nameof(FamilyPartCode));
        internal static string FamilyPartCodeProperty => throw NotShown(nameof(FamilyPartCodeProperty));
        internal static string WorkstationCellCode => throw NotShown(nameof(WorkstationCellCode));
        internal static string WorkstationCellCodeProperty => throw NotShown(nameof(WorkstationCellCodeProperty));
        internal static string WorkstationCellName => throw NotShown(nameof(WorkstationCellName));
        internal static string PlaceCode => throw NotShown(nameof(PlaceCode));
        internal static string PlaceCodeProperty => throw NotShown(nameof(PlaceCodeProperty));
        internal static string WorkshopName => throw NotShown(nameof(WorkshopName));
        internal static string WorkshopNameProperty => throw NotShown(nameof(WorkshopNameProperty));
        internal static string AssemblyPartCode => throw NotShown(nameof(AssemblyPartCode));
        internal static string AssemblySecondsPerPart => throw NotShown(nameof(AssemblySecondsPerPart));
        internal static string Provider => throw NotShown(nameof(Provider));
        internal static string ShipmentTimeStamp => throw NotShown(nameof(ShipmentTimeStamp));
        internal static string ShipmentTimeStampProperty => throw NotShown(nameof(ShipmentTimeStampProperty));

        // The keys read as a pair: n the column name, p the data property.
        internal static (string n, string p) PartCode => throw NotShown(nameof(PartCode));
        internal static (string n, string p) From => throw NotShown(nameof(From));
        internal static (string n, string p) Panel => throw NotShown(nameof(Panel));
        internal static (string n, string p) ShipmentIdCode => throw NotShown(nameof(ShipmentIdCode));
    }
}
