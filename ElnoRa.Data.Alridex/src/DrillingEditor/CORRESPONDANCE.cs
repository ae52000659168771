using static ElnoRa.Data.Alridex.DrillingEditor.DrillingEditor;

namespace ElnoRa.Data.Alridex.DrillingEditor
{
    /// <summary>
    /// The event args types are reached through the static import of DrillingEditor.
    /// </summary>
    public delegate void SourceDrillingEventHandler(object sender, SourceDrillingEventArgs e);

    public delegate void UnitEventHandler(object sender, UnitEventArgs e);

    public delegate void UnitCellEventHandler(object sender, UnitCellEventArgs e);
}
