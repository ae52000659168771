/*
 * Sets up and saves the options dialog for the Trumpf export. The constructor binds the form's
 * controls to the given options and loads the profile, material and treatment tables. It then
 * builds the correspondence grid columns from those tables and fills the grid with the option's
 * correspondence elements through a binding source. Accept rebuilds the option's correspondence
 * list from the grid rows before handing over to the base class.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using Jalvavel.Forms.Plm;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// Loaded in full by the constructor and given to the material search column as its lookup
        /// source.
        /// </summary>
        private Material_Table materialTable;
        private ExportOptions options;
        /// <summary>
        /// Loaded in full by the constructor and given to the profile search column as its lookup
        /// source.
        /// </summary>
        private Profile_Table profileTable;
        private Treatment_Table treatmentTable;
        /// <summary>
        /// Holds the grid's rows. Elements the user adds go into this list, not into the options,
        /// until Accept copies the grid rows back.
        /// </summary>
        private BindingSource bradavanSource;

        #region Constructeurs

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {

            this.options = options;

            // Both Autocad option controls are bound to the same AutocadExportOptions object, so
            // both edit one set of values.
            Form.autocadExportOptionsControl.bsOptions.DataSource = this.options.AutocadExportOptions;
            Form.autocadExportToolingOptionsControl.bsOptions.DataSource = this.options.AutocadExportOptions;
            Form.autocadLayerOptionControl.Toolings = options.AutocadExportOptions.Toolings;
            Form.autocadHeaderOptionControl.bsOptions.DataSource = this.options.AutocadExportOptions.HeaderOptions;
            Form.bsOptions.DataSource = this.options;

            Form.tabStrip1.SelectedTab = Form.tiExport;

            // The tables must be loaded and keyed before BuildCorrColumn runs, because it hands
            // them to the search columns.
            profileTable = Profile_Factory.GetAll();
            materialTable = Material_Factory.GetAll();
            treatmentTable = Treatment_Factory.GetAll();
            profileTable.SetPrimaryKey(Profile_Table.PRF_ID);
            materialTable.SetPrimaryKey(Material_Table.Description.Fields.MAT_ID);
            treatmentTable.SetPrimaryKey(Treatment_Table.Description.Fields.TRT_ID);

            // construire les colonnes des correspondance
            BuildCorrColumn();
            bradavanSource = new BindingSource();
            // Setting a type first gives the binding source a typed, empty list, so the grid knows
            // the element's properties even when the options hold no correspondence.
            bradavanSource.DataSource = typeof(CorrespondanceOptionsElement);
            foreach (CorrespondanceOptionsElement elt in this.options.MaterialCorrespondance)
                bradavanSource.Add(elt);
            Form.dgvCorrespo.DataSource = bradavanSource;


        }

        private void BuildCorrColumn()
        {
            Form.dgvCorrespo.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(nameof(CorrespondanceOptionsElement.Code), string.Empty));
            // The element holds the material and profile names, so each search column is keyed and
            // shown by the table's name column and bound to the element's name property.
            Form.dgvCorrespo.Columns.Add(BindTo(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Material_Table.Description.Fields.MAT_NAM,
                Material_Table.Description.Fields.MAT_NAM,
                Material_Table.Description.Name,
                materialTable), nameof(CorrespondanceOptionsElement.Mat_Nam)));
            Form.dgvCorrespo.AllowUserToDeleteRows = true;

            Form.dgvCorrespo.Columns.Add(BindTo(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Profile_Table.PRF_NAM,
                Profile_Table.PRF_NAM,
                Profile_Table.Name,
                profileTable), nameof(CorrespondanceOptionsElement.Prf_Nam)));

            Form.dgvCorrespo.AllowUserToAddRows = true;
            // This lookup by name needs the Code column to carry the property's name.
            Form.dgvCorrespo.Columns[nameof(CorrespondanceOptionsElement.Code)].HeaderText = Traduction.TradWord("Nom Cao");


        }

        /// <summary>
        /// Sets both the bound property and the column name to the same property name, so the
        /// column reads and writes that element property and can be found under that name in
        /// Columns.
        /// </summary>
        private static DataGridViewColumn BindTo(DataGridViewColumn column, string property)
        {
            column.DataPropertyName = property;
            column.Name = property;
            return column;
        }
        #endregion
        #region Gestion des evenements

        /// <summary>
        /// Adds no handlers of its own and only forwards to the base class.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
        #endregion
        #region Sauvegarde

        protected override void Accept()
        {
            // The list is rebuilt from the grid's rows, so rows the user added or deleted are
            // taken into account.
            var corr = new System.Collections.Generic.List<CorrespondanceOptionsElement>();

            for (int i = 0; i < Form.dgvCorrespo.Rows.Count; i++)
            {
                var elt = Form.dgvCorrespo.Rows[i].DataBoundItem as CorrespondanceOptionsElement;
                // Rows with no bound element are skipped. Elements for which CkeckValues returns
                // false are also dropped on save.
                if (elt != null && elt.CkeckValues()) corr.Add(elt);
            }


            // Clearing empties the old list object itself before the new list replaces it.
            options.MaterialCorrespondance.Clear();
            options.MaterialCorrespondance = corr;
            base.Accept();

        }
        #endregion
    }
}
