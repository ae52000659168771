namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// The pieces of the file names that 116's girder CAM export (Export.PrepareMesh, another version) builds for an assembly: its CAM
    /// file is PROJECT + Extension + ASSEMBLY + ExtensionFile, its STEP copy PROJECT + ExtensionStp + ASSEMBLY +
    /// ExtensionFileStp. No part gives their values: chosen (".ncf" is the kind the export's own header names the
    /// structure file by, ".stp" the STEP file it writes).
    /// </summary>
    public partial class CCam
    {
        public const string Extension = "_";
        public const string ExtensionFile = ".ncf";
        public const string ExtensionStp = "_";
        public const string ExtensionFileStp = ".stp";
    }
}
