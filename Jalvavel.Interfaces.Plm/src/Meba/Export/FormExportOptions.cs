/*
 * Export options dialog whose constructor builds the designer tabs, each input bound to an
 * ExportOptions binding source.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    [Serializable]
    public partial class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseExportOptions
    {
        public FormExportOptions()
        {
            InitializeComponent();
        }
    }
}
