/*
 * Loads plate stock records from one or more semicolon-separated text files and shows them in a
 * grid that the user can narrow with five optional filters. The rows the user ticks become import
 * records, which are handed to NestkImpToNestDorrevik. Initialize builds the grid columns and
 * parses every file into stockPlates. Each checkbox or filter-text change reruns RefreshGrid,
 * which rebuilds the grid from that list and marks cells whose profile or material is not in the
 * parameter tables. Edits to a marked row are cancelled, and Accept reads only the rows currently
 * in the grid, so plates hidden by a filter are never imported.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    public sealed class FormImportPlateManager : FormBaseOptionsManager<FormImportPlate>
    {
        /// <summary>
        /// Supplies the profile, material and storage tables searched during refresh and accept,
        /// plus the link id, target table and nesting row passed on to the import process.
        /// </summary>
        internal NestDorrevikImpImportParameters nestDorrevikImportParameters;
        /// <summary>
        /// Paths of the files read in Initialize, opened one after another.
        /// </summary>
        internal string[] filePath;
        /// <summary>
        /// Every plate parsed from the files, in file and line order. RefreshGrid only reads it,
        /// and each grid row's Tag holds the row's index here.
        /// </summary>
        private List<StockPlate> stockPlates;

        /// <summary>
        /// Only stores its arguments; the files are read later, in Initialize.
        /// </summary>
        public FormImportPlateManager(string[] filePath, NestDorrevikImpImportParameters nestDorrevikImportParameters) : base(false)
        {
            this.nestDorrevikImportParameters = nestDorrevikImportParameters;
            this.filePath = filePath;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The filter text boxes start disabled; each checkbox handler enables its box only
            // while that filter is on.
            Form.tbThickness.Enabled = false;
            Form.tbMaterial.Enabled = false;
            Form.tbStorage.Enabled = false;
            Form.tbProject.Enabled = false;
            Form.tbShotblast.Enabled = false;

            // Column Names are the keys for every grid lookup below, and the order in which
            // columns are added must match the value order in RefreshGrid's Rows.Add call. This
            // first column is the only editable one and holds the selection flag that Accept
            // reads.
            DataGridViewCheckBoxColumn cbcSel = new DataGridViewCheckBoxColumn();
            cbcSel.Name = "IS_SEL";
            cbcSel.HeaderText = Traduction.TradWord("⌧");
            cbcSel.Width = 76;
            Form.dgvChoix.Columns.Add(cbcSel);

            // Holds the plate's raw profile name; RefreshGrid sets this cell's Tag to false when
            // the normalized name has no profile row.
            DataGridViewTextBoxColumn tbcNWDT = new DataGridViewTextBoxColumn();
            tbcNWDT.Name = "NOM";
            tbcNWDT.HeaderText = Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne("PROFILES", "PRF_NAM", 0));
            tbcNWDT.Width = 75;
            tbcNWDT.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcNWDT);

            // The NWDT column holds the plate thickness, shown with one decimal.
            DataGridViewTextBoxColumn tbcThickness = new DataGridViewTextBoxColumn();
            tbcThickness.Name = "NWDT";
            tbcThickness.HeaderText = Traduction.TradWord("Millim.");
            tbcThickness.Width = 65;
            tbcThickness.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            tbcThickness.DefaultCellStyle.Format = "0.0";
            tbcThickness.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcThickness);

            DataGridViewTextBoxColumn tbcMatter = new DataGridViewTextBoxColumn();
            tbcMatter.Name = "IS_MAT_NAME";
            tbcMatter.HeaderText = Traduction.TradWord("Nuance");
            tbcMatter.Width = 85;
            tbcMatter.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcMatter);

            DataGridViewTextBoxColumn tbcLength = new DataGridViewTextBoxColumn();
            tbcLength.Name = "LEN";
            tbcLength.HeaderText = Traduction.TradWord("Long.");
            tbcLength.Width = 60;
            tbcLength.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            tbcLength.DefaultCellStyle.Format = "0.00";
            tbcLength.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcLength);

            DataGridViewTextBoxColumn tbcHP = new DataGridViewTextBoxColumn();
            tbcHP.Name = "WDT";
            tbcHP.HeaderText = Traduction.TradWord("Largeur");
            tbcHP.Width = 60;
            tbcHP.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            tbcHP.DefaultCellStyle.Format = "0.00";
            tbcHP.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcHP);

            DataGridViewTextBoxColumn tbcQty = new DataGridViewTextBoxColumn();
            tbcQty.Name = "QTY";
            tbcQty.HeaderText = Traduction.TradWord("Qté");
            tbcQty.Width = 60;
            tbcQty.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcQty);

            DataGridViewTextBoxColumn tbcStorage = new DataGridViewTextBoxColumn();
            tbcStorage.Name = "IS_STOCKAGE";
            tbcStorage.HeaderText = Traduction.TradWord("Stockage");
            tbcStorage.Width = 90;
            tbcStorage.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcStorage);
            
            DataGridViewTextBoxColumn tbcProject = new DataGridViewTextBoxColumn();
            tbcProject.Name = "IS_PROJET";
            tbcProject.HeaderText = Traduction.TradWord("Projet");
            tbcProject.Width = 90;
            tbcProject.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcProject);

            DataGridViewTextBoxColumn tbcShotblast = new DataGridViewTextBoxColumn();
            // Holds the plate's bradavan value, which the tbShotblast filter is matched against
            // and which Accept copies to NST_LOC.
            tbcShotblast.Name = "IS_RESERVATION_NO";
            tbcShotblast.HeaderText = "No réservation";
            tbcShotblast.Width = 90;
            tbcShotblast.ReadOnly = true;
            Form.dgvChoix.Columns.Add(tbcShotblast);

            stockPlates = new List<StockPlate>();
            // Files are read in order and their plates appended to one list, so the same plate
            // appearing in two files gives two rows.
            for (int i = 0; i < filePath.Length; i++)
            {
                using (StreamReader reader = new StreamReader(filePath[i]))
                {
                    while (!reader.EndOfStream)
                    {
                        // Only lines that split into exactly nine fields, such as a line with
                        // eight semicolons, become plates; any other line is skipped without
                        // notice. A CR or LF left inside a line also counts as a separator and
                        // changes the field count.
                        string[] fields = reader.ReadLine().Split(new char[] { ';', '\n', '\r' }, StringSplitOptions.None);
                        if (fields.Length == 9)
                            stockPlates.Add(new StockPlate(fields));
                    }
                    reader.Close();
                }
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Setting this to true fires CbThickness_CheckedChanged when the state actually
            // changes and the handler is attached, which enables the thickness box and fills the
            // grid.
            Form.cbThickness.Checked = true;
        }
        
        protected override void Accept()
        {
            // Builds one import record per ticked grid row whose profile and material resolve.
            // Rows that do not resolve are dropped without a message, and a row that throws is
            // logged and skipped so the remaining rows still import.
            List<NestDorrevikImp> nestDorrevikImps = new List<NestDorrevikImp>();
            string project;
            for(int i = 0; i < Form.dgvChoix.RowCount; i++)
            {
                if ((bool)Form.dgvChoix["IS_SEL", i].Value)
                {
                    try
                    {
                        string profileName = GetProfileName(Form.dgvChoix["NOM", i].Value.ToString());
                        // The profile is matched on the normalized name, the same form RefreshGrid
                        // checks, while the material is matched on the exact grid text,
                        // case-sensitively.
                        var prf = nestDorrevikImportParameters.ProfileTable.Where(r => r.PRF_NAM.ToString() == profileName).FirstOrDefault();
                        var mat = nestDorrevikImportParameters.MaterialTable.Where(r => r.MAT_NAM.ToString() == Form.dgvChoix["IS_MAT_NAME", i].Value.ToString()).FirstOrDefault();
                        
                        project = Form.dgvChoix["IS_PROJET", i].Value.ToString();

                        // This lookup runs before the profile checks, so if it throws, the row is
                        // logged and skipped even when its profile and material would resolve.
                        var comId = Project_Factory.GetProjectId(1, project);

                        // A profile missing from the table can still be created automatically when
                        // TryFindProfileAuto accepts the name. A row whose profile cell was marked
                        // red can therefore still import if its sel value was already true when
                        // loaded.
                        if (prf == null)
                        {
                            if (nestDorrevikImportParameters.ProfileTable.TryFindProfileAuto(profileName))
                                prf = Profile_Factory.CreateProfileAutoRow(nestDorrevikImportParameters.ProfileTable, profileName);
                        }
                        if (prf != null && mat != null)
                        {
                            var newNestDorrevikImp = new NestDorrevikImp()
                            {
                                PRF_ID = prf.PRF_ID.ToInt32(),
                                MAT_ID = mat.MAT_ID.ToInt32()
                            };
                            // COM_ID is left unset when the project lookup returns zero or less.
                            if ((int)comId > 0)
                                newNestDorrevikImp.COM_ID = comId;
                            newNestDorrevikImp.NST_QTY = Form.dgvChoix["QTY", i].Value;
                            newNestDorrevikImp.NST_LEN = Form.dgvChoix["LEN",i].Value;
                            newNestDorrevikImp.NST_WDT = Form.dgvChoix["WDT",i].Value;
                            newNestDorrevikImp.NST_UNI = 0;
                            // The type depends only on whether the project text is empty; NST_REF
                            // below is set under the same condition.
                            newNestDorrevikImp.NST_TYP = (string.IsNullOrEmpty(project) ? 0 : 8);
                            // The two comment fields keep the raw profile/storage and
                            // material/project pairs, for example "PL10.500 / A1".
                            newNestDorrevikImp.NST_CMT1 = $"{Form.dgvChoix["NOM", i].Value} / {Form.dgvChoix["IS_STOCKAGE", i].Value}";
                            newNestDorrevikImp.NST_CMT2 = $"{Form.dgvChoix["IS_MAT_NAME", i].Value} / {Form.dgvChoix["IS_PROJET", i].Value}";
                            if(!string.IsNullOrEmpty(Form.dgvChoix["IS_PROJET", i].Value.ToString()))
                                newNestDorrevikImp.NST_REF = Form.dgvChoix["IS_PROJET", i].Value;
                            newNestDorrevikImp.NST_LOC = Form.dgvChoix["IS_RESERVATION_NO", i].Value;
                            Log.WriteLog(LogEventType.Info, $"AccepterOneStockImp { newNestDorrevikImp }");
                            nestDorrevikImps.Add(newNestDorrevikImp);
                        }
                    }
                    catch (Exception problem)
                    {
                        Log.WriteLog(problem, "", "", false);
                    }
                }
            }

            // The import process runs only when at least one record was built; base.Accept runs
            // either way.
            if (nestDorrevikImps != null && nestDorrevikImps.Count > 0)
            {
                // GestStorage is true only when a storage table exists and has at least one row.
                NestkImpToNestDorrevik nestkImpToNestDorrevik = new NestkImpToNestDorrevik
                {
                    LinkId = nestDorrevikImportParameters.LnkId,
                    BradavanNestDorrevikImp = nestDorrevikImps,
                    NestDorrevikTable = nestDorrevikImportParameters.NestDorrevikTable,
                    NestingRow = nestDorrevikImportParameters.NestingRow,
                    GestStorage = nestDorrevikImportParameters.StorageTable != null && nestDorrevikImportParameters.StorageTable.Count > 0,
                };
                Log.WriteLog(LogEventType.Info, $"AccepterOne NestkImpToNestDorrevik");
                nestkImpToNestDorrevik.Process();
            }     
            base.Accept();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.tbProject.TextChanged += TbProject_TextChanged;
            Form.tbMaterial.TextChanged += TbMaterial_TextChanged;
            Form.tbShotblast.TextChanged += TbShotblast_TextChanged;
            Form.cbThickness.CheckedChanged += CbThickness_CheckedChanged;
            Form.cbStorage.CheckedChanged += CbStorage_CheckedChanged;
            Form.cbMaterial.CheckedChanged += CbMaterial_CheckedChanged;
            Form.cbProject.CheckedChanged += CbProject_CheckedChanged;
            Form.tbStorage.TextChanged += TbStorage_TextChanged;
            Form.tbThickness.TextChanged += TbThickness_TextChanged;
            Form.cbShotblast.CheckedChanged += CbShotblast_CheckedChanged;
            Form.dgvChoix.CellBeginEdit += DgvChoix_CellBeginEdit;
            Form.dgvChoix.CellPainting += DgvChoix_CellPainting;
        }

        /// <summary>
        /// Cancels any edit, the selection tick included, in a row whose profile or material cell
        /// RefreshGrid tagged false. A null Tag counts as valid.
        /// </summary>
        private void DgvChoix_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if ( (Form.dgvChoix[Form.dgvChoix.Columns["NOM"].Index, e.RowIndex].Tag != null && !(bool)Form.dgvChoix[Form.dgvChoix.Columns["NOM"].Index, e.RowIndex].Tag) ||
                (Form.dgvChoix[Form.dgvChoix.Columns["IS_MAT_NAME"].Index, e.RowIndex].Tag != null && !(bool)Form.dgvChoix[Form.dgvChoix.Columns["IS_MAT_NAME"].Index, e.RowIndex].Tag))
                e.Cancel = true;
        }

        /// <summary>
        /// Header cells (row index -1) are skipped. Only the two lookup cells are painted, turning
        /// red when their Tag is false.
        /// </summary>
        private void DgvChoix_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == Form.dgvChoix.Columns["NOM"].Index)
                {
                    if (Form.dgvChoix[e.ColumnIndex, e.RowIndex].Tag != null && !(bool)Form.dgvChoix[e.ColumnIndex, e.RowIndex].Tag)
                        e.CellStyle.BackColor = System.Drawing.Color.Red;
                }
                else if (e.ColumnIndex == Form.dgvChoix.Columns["IS_MAT_NAME"].Index)
                {
                    if (Form.dgvChoix[e.ColumnIndex, e.RowIndex].Tag != null && !(bool)Form.dgvChoix[e.ColumnIndex, e.RowIndex].Tag)
                        e.CellStyle.BackColor = System.Drawing.Color.Red;
                }
            }
        }
        

        /// <summary>
        /// Detaches the same twelve handlers that HandleEvents attaches, in a different order,
        /// which does not matter for removal.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.tbMaterial.TextChanged -= TbMaterial_TextChanged;
            Form.dgvChoix.CellBeginEdit -= DgvChoix_CellBeginEdit;
            Form.cbStorage.CheckedChanged -= CbStorage_CheckedChanged;
            Form.tbProject.TextChanged -= TbProject_TextChanged;
            Form.tbShotblast.TextChanged -= TbShotblast_TextChanged;
            Form.cbShotblast.CheckedChanged -= CbShotblast_CheckedChanged;
            Form.cbMaterial.CheckedChanged -= CbMaterial_CheckedChanged;
            Form.cbProject.CheckedChanged -= CbProject_CheckedChanged;
            Form.tbStorage.TextChanged -= TbStorage_TextChanged;
            Form.tbThickness.TextChanged -= TbThickness_TextChanged;
            Form.dgvChoix.CellPainting -= DgvChoix_CellPainting;
            Form.cbThickness.CheckedChanged -= CbThickness_CheckedChanged;
        }
        

        /// <summary>
        /// Rebuilds the grid from scratch on every call. Because rows are re-added from the sel
        /// values in stockPlates, a tick shown in the grid before the refresh is not carried over.
        /// </summary>
        private void RefreshGrid()
        {
            Form.dgvChoix.Rows.Clear();
            double thk = 0;
            // An unparsable thickness leaves thk at zero, so with the thickness filter on only
            // zero-thickness plates show. Parsing uses the current culture and the comparison is
            // exact: "10" matches a 10.0 plate, but "10.0001" does not.
            Double.TryParse(Form.tbThickness.Text, out thk);
            for (int i = 0; i < stockPlates.Count; i++)
            {
                // Every checked filter must match. The string filters compare the whole value
                // case-insensitively, so "a1" matches "A1" but not "A12", and an empty text
                // matches only empty values.
                if (
                    (!Form.cbThickness.Checked || thk == stockPlates[i].thk) &&
                    (!Form.cbMaterial.Checked || string.Compare(Form.tbMaterial.Text, stockPlates[i].mat, true) == 0) &&
                    (!Form.cbStorage.Checked || string.Compare(Form.tbStorage.Text, stockPlates[i].dorrevik, true) == 0) &&
                    (!Form.cbProject.Checked || string.Compare(Form.tbProject.Text, stockPlates[i].com, true) == 0) &&
                    (!Form.cbShotblast.Checked || string.Compare(Form.tbShotblast.Text, stockPlates[i].bradavan, true) == 0)
                )
                {         
                    string profileName = GetProfileName(stockPlates[i].prf);

                    Form.dgvChoix.Rows.Add(
                        stockPlates[i].sel,
                        stockPlates[i].prf,
                        stockPlates[i].thk,
                        stockPlates[i].mat,
                        stockPlates[i].len,
                        stockPlates[i].wdt,
                        stockPlates[i].qty,
                        stockPlates[i].dorrevik,
                        stockPlates[i].com,
                        stockPlates[i].bradavan);

                    // The row Tag keeps the plate's index in stockPlates; the index stays valid
                    // because the list is filled once and never reordered.
                    Form.dgvChoix.Rows[Form.dgvChoix.RowCount - 1].Tag = i;

                    // Only failed lookups are tagged. A profile or material that is found leaves
                    // the Tag null, which the edit and paint handlers treat as valid. The profile
                    // check uses the normalized name, not the text displayed in the cell.
                    if (nestDorrevikImportParameters.ProfileTable.Where(r => r.PRF_NAM.ToString() == profileName).FirstOrDefault() == null)
                        Form.dgvChoix["NOM", Form.dgvChoix.RowCount - 1].Tag = false;

                    if (nestDorrevikImportParameters.MaterialTable.Where(r => r.MAT_NAM.ToString() == stockPlates[i].mat).FirstOrDefault() == null)
                        Form.dgvChoix["IS_MAT_NAME", Form.dgvChoix.RowCount - 1].Tag = false;
                }
            }
        }
        
        /// <summary>
        /// Each checkbox handler follows the same order: enable or disable its text box, refresh
        /// the grid, then focus the box with its text selected, or return focus to the grid when
        /// the filter is turned off.
        /// </summary>
        private void CbShotblast_CheckedChanged(object sender, EventArgs e)
        {
            Form.tbShotblast.Enabled = Form.cbShotblast.Checked;
            RefreshGrid();
            if (Form.cbShotblast.Checked)
            {
                Form.tbShotblast.Focus();
                Form.tbShotblast.SelectAll();
            }
            else
                Form.dgvChoix.Focus();
        }

        private void CbProject_CheckedChanged(object sender, EventArgs e)
        {
            Form.tbProject.Enabled = Form.cbProject.Checked;
            RefreshGrid();
            if (Form.cbProject.Checked)
            {
                Form.tbProject.Focus();
                Form.tbProject.SelectAll();
            }
            else
                Form.dgvChoix.Focus();
        }

        private void CbStorage_CheckedChanged(object sender, EventArgs e)
        {
            Form.tbStorage.Enabled = Form.cbStorage.Checked;
            RefreshGrid();
            if (Form.cbStorage.Checked)
            {

                    Form.tbStorage.Focus();
                    Form.tbStorage.SelectAll();
            }
            else
                Form.dgvChoix.Focus();
        }

        private void CbMaterial_CheckedChanged(object sender, EventArgs e)
        {
            Form.tbMaterial.Enabled = Form.cbMaterial.Checked; 
            RefreshGrid();
            if (Form.cbMaterial.Checked)
            {
                Form.tbMaterial.Focus();
                Form.tbMaterial.SelectAll();
            }
            else
                Form.dgvChoix.Focus();
        }

        private void CbThickness_CheckedChanged(object sender, EventArgs e)
        {
            Form.tbThickness.Enabled = Form.cbThickness.Checked;
            RefreshGrid();
            if (Form.cbThickness.Checked)
            {
                Form.tbThickness.Focus();
                Form.tbThickness.SelectAll();
            }
            else
                Form.dgvChoix.Focus();
        }
        
        /// <summary>
        /// Each text change rebuilds the whole grid from stockPlates, so filtering follows the text
        /// keystroke by keystroke.
        /// </summary>
        private void TbShotblast_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }
        
        private void TbProject_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void TbStorage_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void TbMaterial_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }
        
        private void TbThickness_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// Strips trailing zeros only from names that contain a dot after the first character, so
        /// "PL10.500" becomes "PL10.5" and the result matches profile names stored without the
        /// extra zeros.
        /// </summary>
        private string GetProfileName(string profileName)
        {
            string prfNam = profileName;
            if (prfNam.IndexOf('.') > 0)
            {
                // The loop always stops at the dot at the latest, so "PL10.000" becomes "PL10."
                // with the dot kept, while "100", which has no dot, is left unchanged.
                while (prfNam[prfNam.Length - 1] == '0')
                    prfNam = prfNam.Remove(prfNam.Length - 1);
            }
            return prfNam;
        }
    }
}
