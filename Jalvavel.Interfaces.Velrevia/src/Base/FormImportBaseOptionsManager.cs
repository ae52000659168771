/*
 * Import variant of the options manager, narrowing the options to ImportBaseOptions and the form
 * to FormImportBaseOptions, with no added behavior.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    public abstract class FormImportBaseOptionsManager<T> : FormBaseOptionsManager<T> where T : FormImportBaseOptions
    {
        public FormImportBaseOptionsManager(ImportBaseOptions options, bool readOnly) : base(options, readOnly)
        {
        }
    }
}
