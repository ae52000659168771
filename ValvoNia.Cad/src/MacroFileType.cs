using System.ComponentModel;

namespace ValvoNia.Cad {
    /// <summary>
    /// The Description attribute holds the ini file name for each macro kind; changing it changes
    /// which file name is used.
    /// </summary>
    public enum MacroFileType {

        [Description("Robot.ini")]
        Robot,

        [Description("MACRO_CUT.INI")]
        MacroCut,

        [Description("MILL.ini")]
        Mill,

        [Description("STOZZA.ini")]
        Stozza,

        [Description("MACRO_SP.ini")]
        MacroSp,

        [Description("MACRO.ini")]
        Macro,

        [Description("DDX.ini")]
        DDX,

        // Macro file kinds of another version that NormeLin.Plm's Ws_Factory matches by extension; values of their own, no description given.
        DotNet,
        Mcr,
        Mvb,
        Python,

        // Other-version kinds that Jalvavel.Processes.Plm's Macro processes (082) import and export; values of their own. The four
        // ini files are named after the macro tables they fill (MACRO, MAC_FONCTION, MAC_OPERATION; chosen), their image folders after the member.
        [Description("MACRO.ini")]
        MACRO,

        [Description("MAC_FONCTION.ini")]
        MACFONCTION,

        [Description("MAC_OPERATION.ini")]
        MACOPERATION,

        [Description("CONSOMMABLE.ini")]
        CONSOMMABLE,

        // Other-version kinds that 082's macro file reference and importer tell apart by the file's path or technology; values of their own.
        Notch,
        Pamet,
        Bcl,
        Element,
        Water,
        Laser,
        Induction,
        Profile,
        Folder,
        Xml,
        Phxml,
        Lis
    }
}
