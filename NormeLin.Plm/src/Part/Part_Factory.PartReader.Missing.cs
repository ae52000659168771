using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Another version's part read of the assemblies under a level's element, choosing the columns returned (082's
    /// AffectAssemblyCategoryAssemblyAction asks for the profile category and selects the rows by ASS_ID). Written from its
    /// caller: the existing GetPartInfoForAssembly of this tree reads the ASSEMBLY1-3 links of one link type and returns
    /// neither column; no piece shows this query, so it throws.
    /// </summary>
    public static partial class Part_Factory
    {
        public static Part_Table GetPartInfoForAssembly(Level level, HashSet<int> elementId, PartReaderResultColumn columns)
        {
            throw new NotImplementedException("Part_Factory.GetPartInfoForAssembly(level, ids, columns): no piece shows the query of this part read");
        }
    }
}
