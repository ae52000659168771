using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// فهرست لبپخ‌دار قطعه
    /// </summary>
    [Serializable()]
    public class _CncPartChamfers: List<_CncPartChamfer>
    {

    }
}
