using System.ComponentModel;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Collection of start points (written from its callers: the layout's start points and its
    /// selected start points), as ConnectionCollection holds the connections.
    /// </summary>
    public class StartPointCollection : BindingList<StartPoint>
    {
    }
}
