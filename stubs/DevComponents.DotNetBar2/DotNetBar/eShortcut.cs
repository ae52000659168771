// Stand-in for DevComponents.DotNetBar.eShortcut of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eShortcut
    {
        None,
        F2,
        Del,
        AltDown,
        CtrlF2,
        F1,
        Ins,
        CtrlA,
        CtrlC,
        CtrlD,
        CtrlF,
        CtrlM,
        CtrlN,
        CtrlO,
        CtrlP,
        CtrlQ,
        CtrlR,
        CtrlS,
        CtrlT,
        CtrlV,
        CtrlX,
        CtrlY,
        CtrlZ,
        CtrlEnter,
        CtrlLeft,
        CtrlRight
    }
}
