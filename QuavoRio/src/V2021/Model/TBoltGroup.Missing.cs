using System.Collections.Generic;
using System.Linq;
using QuavoRio.Api.Model;

namespace QuavoRio.V2021.Model
{
    /// <summary>
    /// Written piece: the hole attributes of IBoltGroup, which this version's file does not hold,
    /// read from the wrapped Tekla bolt group as the later versions do.
    /// </summary>
    public abstract partial class TBoltGroup
    {
        public virtual IList<IBoltHoleAttributes> BoltHolesAttributes { get { return this.obj == null ? null : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltHolesAttributes.Select(attr => new TBoltHoleAttributes(attr)).Cast<IBoltHoleAttributes>().ToList(); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltHolesAttributes = value == null ? null : value.Select(attr => (global::Tekla.Structures.Model.BoltHoleAttributes)attr.Obj).ToList(); } } }
    }
}
