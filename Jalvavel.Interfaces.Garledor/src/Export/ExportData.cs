/*
 * Holds the list of part elements serialized to JSON as one export request; Items starts empty.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Product;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Garledor.Export
{
    [Serializable]
    public class ExportData
    {
        public List<ExportDataElement> Items { get; set; }

        public ExportData()
        {
            Items = new List<ExportDataElement>();
        }
    }
}
