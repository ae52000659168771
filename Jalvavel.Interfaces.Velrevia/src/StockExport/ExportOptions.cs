/*
 * Options class for the stock export that only calls the ExportBaseOptions constructor, keeping
 * all its settings in the base.
 */
using System;
using Jalvavel.Interfaces.Velrevia.Base;

namespace Jalvavel.Interfaces.Velrevia.StockExport
{
    [Serializable]
    public class ExportOptions : ExportBaseOptions
    {
        public ExportOptions()
            : base()
        {

        }
    }
}
