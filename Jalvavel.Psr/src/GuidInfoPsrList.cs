/*
 * A serializable hash set of GuidInfoPsr entries, in which entries with the same Guid count only
 * once.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Psr
{
    [Serializable()]
    public class GuidInfoPsrList : HashSet<GuidInfoPsr>
    {
        public GuidInfoPsrList()
            : base()
        {
        }
    }
}
