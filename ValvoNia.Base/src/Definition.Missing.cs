namespace ValvoNia.Base
{
    /// <summary>
    /// The link name, file filter and log texts of 116's CAM3D import (Cam3D/Import.cs, another version, where the class is
    /// Core.Base.Definition: Core.Base is this version's ValvoNia.Base). No part holds the class; written from that caller.
    /// The texts are chosen readable ones from their names (the log texts go through Traduction.TradWord as keys); the filter
    /// lists the .cam3d files that 017's 4D export writes.
    /// </summary>
    public static class Definition
    {
        public const string plmWorkLink = "CAM 3D";
        public const string plmExtFilterWorkLink = "CAM 3D (*.cam3d)|*.cam3d";

        public const string plmstrErrorLog = "Error: ";
        public const string plmstrWarningLog = "Warning: ";
        public const string plmstrfile = "file";
        public const string plmstrSpace = " ";
        public const string plmstrDQUOTE = "\"";

        public const string plmstrFileTooRecent = "is too recent for this version";
        public const string plmstrFileTooOld = "is too old for this version";
        public const string plmstrBadType = "is not of the expected type";
        public const string plmstrNotTekla = "is not a Tekla export";
        public const string plmstrTeklaVersionNoExportWithSP = "comes from a Tekla version that no longer exports";
        public const string plmstrCAD3DNotSupported = "comes from an unknown CAD or serializer";
        public const string plmstrCouldNotReadTeklaInMemory = "could not be read from Tekla's memory";
    }
}
