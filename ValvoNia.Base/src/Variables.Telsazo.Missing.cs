namespace ValvoNia.Base
{
    // The panel message key under which Jalvavel.Interfaces.Plm's Telsazo export (116) shows the operator the program it
    // has just sent to a bench step; nothing shows its name (chosen: the name itself, as BranoLiaInterfaceId).
    public static partial class Variables
    {
        public const string panelMessage = "panelMessage";
    }
}
