/*
 * Ties an ExportOptions instance to FormExportOptions by setting the form's binding source, first
 * in the constructor and again in Initialize.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Garvefen
{
   public class FormExportOptionsManager:FormBaseOptionsManager<FormExportOptions>
    {
       private ExportOptions options;
       public FormExportOptionsManager(ExportOptions options,Boolean isReadOnly):base(isReadOnly)
        {
            this.options = options;
            Form.bsOptions.DataSource= options;
        }
        protected override void Initialize()
        {
            base.Initialize();
            Form.bsOptions.DataSource = options;
            // Under a default unit, UnitValue reports the global unit, so the picker is locked.
            Form.upExport.Enabled = !Param.UniteDefaut;
        }

    }


}
