using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using NormeLin.Plm.PartView;
using Jalvavel.Logic.Objects;
namespace NormeLin.Plm.PartView
{
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
    }
}
