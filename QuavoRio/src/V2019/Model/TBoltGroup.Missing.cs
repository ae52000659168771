using System;
using System.Collections.Generic;
using System.Linq;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019.Model
{
    /// <summary>
    /// Written piece: the hole members of IBoltGroup that this version's file does not hold,
    /// read from the wrapped Tekla bolt group as the later versions do.
    /// </summary>
    public abstract partial class TBoltGroup
    {
        public virtual IList<IBoltHoleAttributes> BoltHolesAttributes { get { return this.obj == null ? null : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltHolesAttributes.Select(attr => new TBoltHoleAttributes(attr)).Cast<IBoltHoleAttributes>().ToList(); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BoltHolesAttributes = value == null ? null : value.Select(attr => (global::Tekla.Structures.Model.BoltHoleAttributes)attr.Obj).ToList(); } } }

        public virtual double BlindHoleDepth { get { return this.obj == null ? 0 : ((global::Tekla.Structures.Model.BoltGroup)this.obj).BlindHoleDepth; } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).BlindHoleDepth = value; } } }

        public virtual QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum PlainHoleType { get { return this.obj == null ? QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum.HOLE_TYPE_THROUGH : (QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), ((global::Tekla.Structures.Model.BoltGroup)this.obj).PlainHoleType)); } set { if (this.obj != null) { ((global::Tekla.Structures.Model.BoltGroup)this.obj).PlainHoleType = (global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.BoltGroup.BoltPlainHoleTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TBoltGroup.BoltPlainHoleTypeEnum), value)); } } }
    }
}
