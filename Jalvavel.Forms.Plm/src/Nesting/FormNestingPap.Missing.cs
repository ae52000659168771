// FormNestingPap: another version's derived nesting manager (the PAP nesting screen) that the base nesting manager's load
// (FormNestingManager.Open) tests itself against and fills the preferred materials of; in no part, written from that caller:
// a manager on the base with the list it fills. No piece opens it.
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal abstract class FormNestingPap : FormNestingManager<FormNesting>
    {
        // the material ids read from Param.DefaultPreferMatmaSuex
        internal List<int> preferMatma;
    }
}
