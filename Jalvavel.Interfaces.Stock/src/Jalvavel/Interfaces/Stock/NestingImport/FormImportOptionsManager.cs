/*
 * Connects a FormImportOptions dialog to one ImportOptions instance, so the form's bound controls
 * read and write that instance.
 */
using Jalvavel.Forms.Data.Link;
using System;

namespace Jalvavel.Interfaces.Stock.NestingImport
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {

        #region Champs

        ImportOptions m_Options;

        #endregion

        #region constructeurs

        /// <summary>
        /// Constructeur 
        /// </summary>
        public FormImportOptionsManager(ImportOptions options, Boolean isReadOnly)
            : base(isReadOnly)
        {
            this.m_Options = options;
            // Replacing the type-only data source with the instance fills the unit picker and
            // checkbox from it and sends their edits back into it.
            Form.bsOptions.DataSource = m_Options;

            Form.upImportUnit.Enabled = ValvoNia.Base.Param.UniteDefaut == false;
        }

        #endregion

    }

}
