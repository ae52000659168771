// ModuleFeatures: the names of the subcontracting screen's element of a search result (a part or an assembly), written from its callers (FormSubContractingManager): the element's name is the column its rows are matched on.
using System;

namespace NormeLin.Base.TradCombos
{
    public static class ModuleFeatures
    {
        // A part found: its rows hold the part id in PCE_ID.
        public static string FAB_STEP => "PCE_ID";

        // An assembly found: no query here gives the subcontracted parts an assembly column.
        public static string FAB_MAIN => throw new NotImplementedException("ModuleFeatures.FAB_MAIN: no query gives the parts an assembly column");
    }
}
