// A routine of another version of the T-from-I management, written from its caller (053's linear nesting manager runs it in its
// worker, reporting through Progress); no piece shows its work, so it throws.
using System;

namespace NormeLin.Plm.LinearNesting
{
    public partial class GestionT
    {
        public void ExecuteGestionT() { throw new NotImplementedException("GestionT.ExecuteGestionT: the T-from-I run is in no piece"); }
    }
}
