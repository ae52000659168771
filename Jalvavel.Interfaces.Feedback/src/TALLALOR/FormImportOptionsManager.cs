/*
 * Adds a constructor to the FormImportOptions form and defines a manager that drives that form
 * over a TALLALOR ImportOptions instance. The manager constructor switches the workstation box to
 * query mode, binds the form to the options and shows the last-import marker. HandleEvents and
 * UnhandleEvents attach and detach the Reset handler as a pair. Accept writes the workstation name
 * back before the base accept runs.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Feedback.TALLALOR
{
    /// <summary>
    /// Formulaire  d'options d'import
    /// </summary>
    public partial class FormImportOptions : FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Le gestionnaire d'options d'import
    /// </summary>
    public sealed class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        /// <summary>
        /// Les options
        /// </summary>
        private readonly ImportOptions options;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="options">Options</param>
        /// <param name="isReadOnly">Vrai si lecture seule</param>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.options = options;

            Form.dbstbWs.ModeRequete = true;
            Form.dbstbWs.Requete = Ws_Factory.QueryForWorstationsWithAnyFeedback(CurrentCompany.ID);
            // Replaces the designer's type-only data source with this instance, so the bound
            // controls read and write it.
            Form.bsOptions.DataSource = this.options;
            // Joins both markers with a dash: LastGarlaVel "A" and LastRow 12 show as "A-12".
            Form.tbLastId.Text = $"{this.options.LastGarlaVel}-{this.options.LastRow}";
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnReset.Click += ResetImport;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnReset.Click -= ResetImport;
        }

        protected override void Accept()
        {
            options.WsName = Form.dbstbWs.Text;
            base.Accept();
        }

        private void ResetImport(object sender, EventArgs e)
        {
            // tbLastId has no data binding, so its text is rebuilt by hand. After a reset it shows
            // "-0".
            options.LastGarlaVel = string.Empty;
            options.LastRow = 0;
            Form.tbLastId.Text = $"{options.LastGarlaVel}-{options.LastRow}";
        }
    }
}
