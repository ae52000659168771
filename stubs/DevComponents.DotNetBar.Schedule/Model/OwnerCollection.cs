// Stand-in for DevComponents.Schedule.Model.OwnerCollection of the DevComponents DotNetBar schedule library
// (not served by any registry): the owners of a calendar model.
using System.Collections.ObjectModel;

namespace DevComponents.Schedule.Model
{
    public class OwnerCollection : Collection<Owner>
    {
    }
}
