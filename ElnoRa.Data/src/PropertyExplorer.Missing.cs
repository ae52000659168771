namespace ElnoRa.Data;

public partial class PropertyExplorer<T>
{
    // The explorer's string table (another version's resource names, which no part holds). The texts are chosen from
    // the names; the messages go through Traduction.TradWord as the callers pass them.
    private const string Profil_Pe_Col_Parameters = "Parameters";
    private const string Profil_Pe_Col_Value = "Value";
    private const string Profil_Pe_Err_GeneralMsg = "The value does not fit the constraints of the table.";
    private const string Profil_Pe_Err_GeneralMsgTitre = "Error";
    private const string Profil_Pe_Status_toolTipDescriptionOn = "Descriptions in tooltips: on";
    private const string Profil_Pe_Status_toolTipDescriptionOff = "Descriptions in tooltips: off";
}
