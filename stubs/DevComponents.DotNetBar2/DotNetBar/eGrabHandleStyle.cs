// Stand-in for DevComponents.DotNetBar.eGrabHandleStyle of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar
{
    public enum eGrabHandleStyle
    {
        None,
        Caption,
        // the grab handle of 053's add-weld dialog's state bar (FormAddWeld)
        Lines,
        // the grab handle of 053's alarms/messages control's dock bars (AlarmsAndMessagesControl); chosen
        Office2003
    }
}
