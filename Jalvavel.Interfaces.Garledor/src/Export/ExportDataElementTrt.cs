/*
 * Holds one treatment name for a part element, defaulting to an empty string.
 */
using System;

namespace Jalvavel.Interfaces.Garledor.Export
{
    [Serializable]
    public class ExportDataElementTrt
    {
        public String Treatment { get; set; }

        public ExportDataElementTrt()
        {
            Treatment = "";
        }
    }
}
