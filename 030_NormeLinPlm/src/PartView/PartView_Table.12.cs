using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.IO.Json;
using ValvoNia.Base.Linq;
using CT = ValvoNia.Base.CT;
using ValvoNia.Base.Collections;
using ValvoNia.Base.DateTimeHelper;
using NormeLin.Plm.Workflows;
using NormeLin.Plm.PartView;
using Jalvavel.Logic.Objects;
namespace NormeLin.Plm.PartView
{
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
    }
}
