/*
 * Gives markers a list type that raises change notifications for bindings.
 */
using System.Collections.ObjectModel;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public class MarkerCollection : ObservableCollection<Marker>
    {
    }
}
