using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// فهرست کانتورهای قطعه
    /// </summary>
    [System.Serializable()]
    public class _CncPartContours: List<_CncPartContour>
    {

    }
}
