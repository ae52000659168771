/*
 * Pre-fills profile and material mappings for product rows that are about to be created, then
 * shows them in an editable grid before the dialog is confirmed or cancelled. The constructor
 * loads every existing mapping, profile and material. For each incoming row, it copies a profile
 * or material only when all existing mappings for that product code agree on one name, and that
 * name exists in the loaded tables. When a search cell is entered, its lookup is narrowed to the
 * ids already mapped to that row's product.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using Jalvavel.Forms;
using ZalneBex.Enums;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public class FormDataImportCorrespoManager : FormManager<FormDataImportCorrespo>
    {
        /// <summary>
        /// Rows of this table are edited in the constructor and then bound to the grid.
        /// </summary>
        private Correspo_Table articlesTable;
        private Profile_Table profiles;
        private Material_Table materials;
        public FormDataImportCorrespoManager(Correspo_Table articlesToCreateTable)
        {
            articlesTable = articlesToCreateTable;
            Correspo_Table allCorrespos = Correspo_Factory.GetAll();
            profiles = Profile_Factory.GetAll();
            materials = Material_Factory.GetAll();

            try
            {
                foreach (Correspo_Row articleRow in articlesTable)
                {
                    // Existing mappings are matched on CLEPRODUITS with blanks trimmed on both
                    // sides, so padding spaces in the import file do not prevent a match.
                    var like = allCorrespos.Where(prd => prd.CLEPRODUITS.ToString().Trim(' ') == articleRow.CLEPRODUITS.ToString().Trim(' ')).ToList();
                    // Grouping by name and taking each group's name gives the distinct profile
                    // names mapped to this product. With mappings A, A, B the list is [A, B], so
                    // no profile is set; with no mapping the list is empty and the row is left as
                    // it is.
                    var profilesList = like.GroupBy(prd => prd.PRFNAM.ToString()).Select(prd => prd.FirstOrDefault()).Select(prd => prd.PRFNAM.ToString()).ToList();

                    if (profilesList.Count == 1)
                    {
                        var profileFind = profiles.FirstOrDefault(prf => prf.PRF_NAM.ToString() == profilesList[0].ToString());
                        // A null result means the mapped name is not in the profile table, so the
                        // row keeps its current profile.
                        var profileID = (profileFind == null) ? (int?)null : profileFind.PRF_ID.ToInt32();
                        if (profileID != null)
                        {
                            articleRow.PRF_ID = profileID;
                            articleRow.PRFNAM = profilesList[0];
                        }
                    }

                    // Runs the same product filter again for materials, with the same rule:
                    // exactly one distinct name that is also found in the material table.
                    var likeMat = allCorrespos.Where(prd => prd.CLEPRODUITS.ToString().Trim(' ') == articleRow.CLEPRODUITS.ToString().Trim(' ')).ToList();
                    var materialsList = likeMat.GroupBy(prd => prd.MATNAM.ToString()).Select(prd => prd.FirstOrDefault()).Select(prd => prd.MATNAM.ToString()).ToList();

                    if (materialsList.Count == 1)
                    {
                        var materialFind = materials.FirstOrDefault(mat => mat.MAT_NAM.ToString() == materialsList[0].ToString());
                        var materialID = (materialFind == null) ? (int?)null : materialFind.MAT_ID.ToInt32();
                        if (materialID != null)
                        {
                            articleRow.MAT_ID = materialID;
                            articleRow.MATNAM = materialsList[0];
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
                ElnoRa.MessageBox.Show(string.Format(Traduction.TradWord("Une colonne avec les noms des tableau n'existe pas. Veuillez vérifier le format du fichier et recommencer")),
                 Traduction.TradWord("Pas de noms de tableaux"));
                // Takes the cancel path; the cancel handler in this class sets
                // DialogResult.Cancel.
                form.btnCancel.RaiseClick();
            }

            form.bsCorrespo.DataSource = articlesTable;
            FormatDataGrid();
        }

        protected override void Trad()
        {
            base.Trad();
            form.Text = Traduction.TradWord(form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.dgvCorrespo.CellEnter += dgvCorrespo_CellEnter;
            form.btnOk.Click += btnOk_Click;
            form.btnCancel.Click += btnCancel_Click;
        }

        /// <summary>
        /// Detaches the same three handlers that HandleEvents attaches, so a later HandleEvents
        /// call does not add them twice.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.dgvCorrespo.CellEnter -= dgvCorrespo_CellEnter;
            form.btnCancel.Click -= btnCancel_Click;
            form.btnOk.Click -= btnOk_Click;
        }

        /// <summary>
        /// One search column serves every row, so its query is replaced each time a cell is
        /// entered. The new query lists only the profile or material ids linked to this row's
        /// CLEPRODUITS.
        /// </summary>
        private void dgvCorrespo_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (Form.dgvCorrespo.Columns[e.ColumnIndex].Name == "PRFNAM")
            {
                var profile = Form.dgvCorrespo.Columns[e.ColumnIndex] as DbSearchTextBoxColumn;
                if (profile != null)
                {
                    var row = Form.dgvCorrespo.Rows[e.RowIndex].DataBoundItem as Correspo_Row;
                    var results = Correspo_Factory.GetProfileIdsForCleProduit(row.CLEPRODUITS.ToString());
                    // The false argument is passed through to the profile query as given; the
                    // material call below has no such argument.
                    profile.Command = Profile_Factory.GetCommandForIdList(results, false);
                }
            }
            else
            {
                if (Form.dgvCorrespo.Columns[e.ColumnIndex].Name == "MATNAM")
                {
                    var material = Form.dgvCorrespo.Columns[e.ColumnIndex] as DbSearchTextBoxColumn;
                    if (material != null)
                    {
                        var row = Form.dgvCorrespo.Rows[e.RowIndex].DataBoundItem as Correspo_Row;
                        var results = Correspo_Factory.GetMaterialIdsForCleProduit(row.CLEPRODUITS.ToString());
                        material.Command = Material_Factory.GetCommandForIdList(results);
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // When validation fails, DialogResult is not set, so the dialog stays open for
            // correction.
            if (Form.Validate())
            {
                Form.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds the grid columns in display order: product code, then material, then profile.
        /// </summary>
        private void FormatDataGrid()
        {
            // Stops the grid from showing an empty new row, because only the rows passed to the
            // constructor are edited.
            form.dgvCorrespo.AllowUserToAddRows = false;

            DataGridViewColumn artColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("CLEPRODUITS", "Code Produit");
            artColumn.ReadOnly = true;

            // Shows the material name and stores the matching MAT_ID, looking it up in the
            // materials loaded in the constructor.
            var matNamColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MATNAM",
                "MATNAM",
                 "MAT_ID",
                 materials);

            var prfNamColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PRFNAM",
                "PRFNAM",
                 "PRF_ID",
               profiles);

            artColumn.DataPropertyName = "CLEPRODUITS";
            // The frozen, read-only product code stays visible while the user scrolls through the
            // editable name columns.
            artColumn.Frozen = true;
            form.dgvCorrespo.AllowUserToDeleteRows = false;

            artColumn.HeaderText = Traduction.TradWord("Code article");
            matNamColumn.HeaderText = Traduction.TradWord("Code matière");
            prfNamColumn.HeaderText = Traduction.TradWord("Code profilé");

            matNamColumn.ReadOnly = false;
            prfNamColumn.ReadOnly = false;

            form.dgvCorrespo.CanEditGrid = true;

            form.dgvCorrespo.Columns.Add(artColumn);

            form.dgvCorrespo.Columns.Add(matNamColumn);
            form.dgvCorrespo.Columns.Add(prfNamColumn);

        }
    }
}
