namespace Jalvavel.Interfaces.Plm.Ifc_Api
{
    using System;

    // The text classes of another version that the IFC-API import names (its link name, its file filter, its log separator).
    // No part holds them and nothing shows their texts, so each member is declared and throws when read, as the session-20
    // CAM header keys do; no text is written in their place.
    internal static class TradIfc
    {
        public static string Id_67 => throw Missing(nameof(TradIfc), nameof(Id_67));

        internal static NotSupportedException Missing(string type, string member)
            => new NotSupportedException(type + "." + member + ": a text of another version that did not come with the commit");
    }

    internal static class TradFile
    {
        public static string IfcFile => throw TradIfc.Missing(nameof(TradFile), nameof(IfcFile));

        public static string AllFiles => throw TradIfc.Missing(nameof(TradFile), nameof(AllFiles));
    }

    internal static class TradConst
    {
        public static string Colon => throw TradIfc.Missing(nameof(TradConst), nameof(Colon));
    }

    internal static class DrillMachining
    {
        public static string InstitutionSeparator => throw TradIfc.Missing(nameof(DrillMachining), nameof(InstitutionSeparator));
    }
}
