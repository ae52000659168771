using System.ComponentModel;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Collection of the tooling items a workstation shows (written from its callers: the
    /// workstation fills it from its tooling links and listens to its ListChanged).
    /// </summary>
    public class ToolingCollection : BindingList<ToolingItem>
    {
    }
}
