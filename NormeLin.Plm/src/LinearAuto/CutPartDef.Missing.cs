// A routine of another version of the cut part definition, written from its caller (053's linear nesting manager runs it on the
// UI thread for each part it cuts: its comment says it takes the used length off the part and may create an offcut from the
// rest); no piece shows that work, so it throws.
using System;

namespace NormeLin.Plm.LinearAuto
{
    public partial class CutPartDef
    {
        public void AddLength() { throw new NotImplementedException("CutPartDef.AddLength: the used length's removal is in no piece"); }
    }
}
