using System;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using Jalvavel.Forms.Data.Link;
namespace Jalvavel.Interfaces.Lorralix.Import
{
    /// <summary>
    /// met en relation le formulaire et l'objet des options d'import
    /// </summary>
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        #region Fields
        // options d'import
        private ImportOptions importOptions;
        #endregion

        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="options">objet d'options</param>
        /// <param name="isReadOnly">true pour une consultation seule</param>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            // The project list is read once per dialog, so names added while it is open are not
            // found.
            prjTable = Project_Factory.GetAllProjectNames(CurrentCompany.ID);
            importOptions = options;
            // Binding straight to the options object makes text typed in the form update ComNam on
            // each change.
            Form.importOptionsBindingSource.DataSource = importOptions;
        }

        private DataTable prjTable;

        #region Overrides
        /// <summary>
        /// branche les evenements du formulaire des options sur les methodes de cette classe.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        /// <summary>
        /// débranche les évènement du formulaire des options sur les methodes de cette classe.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }

        /// <summary>
        /// valide les éléments du formulaire et les met éventuellement à jour
        /// dans les options d'import
        /// </summary>
        protected override void Accept()
        {
            if (Verify()){
                // Quotes in the client name are doubled so the DataTable filter stays a valid
                // string literal, e.g. O'Neil becomes 'O''Neil'.
                string request = string.Format("[{0}] = '{1}'", prjTable.Columns[0].ColumnName, importOptions.ComNam.Replace("'", "''"));
                DataRow[] rows = prjTable.Select(request);
                // An unknown name keeps the dialog open with a warning; base.Accept is called only
                // once a matching row sets ComId.
                if (rows.Length > 0)
                {
                    // A COMID that cannot be converted gives 0, which IsValid later rejects.
                    importOptions.ComId = ObjectExtensions.ToInt32(rows[0]["COMID"], 0);
                    base.Accept();
                }
                else
                    MessageBox.Show(Traduction.TradWord("Nom de client inconnu"),"Import ECL",MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // An empty name is accepted but clears the client, leaving options that IsValid
                // reports as invalid.
                importOptions.ComNam = string.Empty;
                importOptions.ComId = -1;
                base.Accept();
            }
        }

        /// <summary>
        /// verifie si les éléments du formulaire d'option sont ok.
        /// les éléments obligatoires doivent être vérifiés ici
        /// </summary>
        /// <returns>true si ok</returns>
        protected virtual bool Verify()
        {
            return !string.IsNullOrEmpty(importOptions.ComNam);
        }
        #endregion
    }
}
