/*
 * Ordered list of column-index and title pairs; the two-argument Add lets collection initializers
 * supply both values directly.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Job.Standard.Export
{
    internal class ExportHeaderList : List<KeyValuePair<int, string>>
    {
        public ExportHeaderList() : base()
        {            
        }

        public void Add(int index, string headerText)
        {
            Add(new KeyValuePair<int, string>(index, headerText));
        }
    }
}
