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
        Python
    }
}
