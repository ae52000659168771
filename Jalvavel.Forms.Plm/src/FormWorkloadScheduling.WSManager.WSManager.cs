/*
 * Event handlers for the workstation manager form. They start a plate time emulation, add and
 * remove parameter profile rows, compare field values, import translation alarm rows, rebuild the
 * translation grid and start a background task. They share the form's controls, the current
 * workstation and the parameter, profile and alarm tables. Both import paths write through an
 * importer or process first, then reload the alarm table from its factory by workstation id and
 * rebind it, so the grid shows the stored rows.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Trad_Ws_Alr;
using NormeLin.Plm.WsParam_Profile;
using NormeLin.Plm.WsParamView;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Analysis;
using Jalvavel.Forms.Properties;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Rensaren;
using Jalvavel.Processes.Plm.TimeCalculation.Plate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
#pragma warning disable 1591

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Plate Time Calculation Actions

        void btnImportTubularPrecutting_Click(object sender, EventArgs e)
        {
            // The save prompt runs only while Cancel is enabled; if Cancel is still enabled after
            // it, unsaved edits remain and the import is abandoned rather than run on stale
            // settings.
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();
            if (Form.tsBtnCancel.Enabled) return;

            // The emulation only runs when the simulation parameter exists and its value converts
            // to true; otherwise the click does nothing.
            var item = m_wsParamViewTable.FindByNam(Properties.Resources.WSPRM_SIMULATION);

            if (item == null)
                return;

            if (!item.Val.ToBoolean())
                return;

            // The IP address and resources path come from the first sub-parameter with each name.
            // The null-conditional yields null when a name is missing, and the whitespace checks
            // below then stop the click.
            var toCheck = item.SubParameter;
            var ipToCheck = toCheck.Where(wp => wp.Nam == Properties.Resources.WSPRM_IP_ADDRESS).FirstOrDefault()?.Val.ToString();
            var filepath = toCheck.Where(wp => wp.Nam == Properties.Resources.WSPRM_RESOURCESPATH).FirstOrDefault()?.Val.ToString();

            if (String.IsNullOrWhiteSpace(ipToCheck)) return;
            if (String.IsNullOrWhiteSpace(filepath)) return;

            // Both the emulation process and its progress form are disposed when this block exits.
            using (var process = new TimeEmulationProcess2(ipToCheck, filepath))
            using (var f = new FormProcess(process, true, false, false))
            {
                f.StartLogMode();
                f.LogEnabled = true;
                // The worker starts in the InitializeProgram emulator mode, with logging switched
                // on beforehand so its output is captured.
                f.RunWorkerAsync(EmulatorMode.InitializeProgram);
            }
        }

        void btnRemovePlateGap_Click(object sender, EventArgs e)
        {
            // Passes the action to the form's own plate gap button through RaiseClick.
            Form.btnRemovePlateGap.RaiseClick();
        }

        #endregion



        #region wsParam actions

        /// <summary>
        /// Adds one chisel position row for the current workstation without checking for an
        /// existing row of that category, so repeated clicks add duplicates.
        /// </summary>
        void bntProfileAddLine_Click(object sender, EventArgs e)
        {
            var newRow = new WsParam_Profile_Row(m_wsParamProfileTable.GetTable());
            newRow.WS_ID = m_currentWorkstation.WS_ID;
            newRow.WSPR_CAT = Properties.Resources.CHISEL_POSITION_TABLE;
            m_wsParamProfileTable.NewRow(newRow);
            return;
        }

        /// <summary>
        /// Adds one row per listed category, skipping any category already in the profile table.
        /// For example, if only the plate table row exists, five rows are added, and a second click
        /// adds none.
        /// </summary>
        void bntProfileAddLines_Click(object sender, EventArgs e)
        {
            var toImport = new[]{ Properties.Resources.CHISEL_POSITION_TABLE
                                , Properties.Resources.EMISSION_PROFILE_LOOKUP_TABLE
                                , Properties.Resources.INDIVIDUAL_CONSTRAIN_TABLE
                                , Properties.Resources.PLATE_TABLE
                                , Properties.Resources.AVERAGE_PROFILE
                                , Properties.Resources.CYCLE_GAP_PROFILE};

            for (int i = 0; i < toImport.Length; i++)
            {
                // Each category name is inserted into the row filter expression between single
                // quotes.
                if (m_wsParamProfileTable.SelectDataRows($"WSPR_CAT = '{toImport[i].ToString()}'").Length>0)
                    continue;

                var newRow = new WsParam_Profile_Row(m_wsParamProfileTable.GetTable());

                newRow.WS_ID = m_currentWorkstation.WS_ID;
                newRow.WSPR_CAT = toImport[i].ToString();
                m_wsParamProfileTable.NewRow(newRow);

            }
            // Refreshes the grid so rows added to the underlying table are shown.
            Form.dgvParamProfile.Refresh();
        }

        void btnProfileRemoveLines_Click(object sender, EventArgs e)
        {
            // Iterates from the last selected row down. Removing a row shrinks SelectedRows, and a
            // forward loop would skip every other selection.
            for (int i = Form.dgvParamProfile.SelectedRows.Count - 1; i >= 0; i--)
            {
                Form.dgvParamProfile.Rows.Remove(Form.dgvParamProfile.SelectedRows[i]);
            }
        }

        /// <summary>
        /// Two nulls or two DBNull values count as equal, and null or DBNull against anything else
        /// counts as unequal. Values of different runtime types are unequal, so an int 1 and a
        /// double 1.0 give false. Only string, char, int, double and float are compared by value;
        /// any other type, such as a decimal or a date, returns false even when both values match.
        /// </summary>
        private bool IsEqual(object original, object changed)
        {

                    if (original == null && changed == null)
                    {
                        return true;
                    }

                    if (original == Convert.DBNull && changed == Convert.DBNull)
                    {
                        return true;
                    }

                    if ((original == null && changed != null)
                        || (original == Convert.DBNull && changed != Convert.DBNull))
                    {
                        return false;
                    }

                    if (original == null || changed == null
                        || original == Convert.DBNull || changed == Convert.DBNull)
                    {
                        return false;
                    }

                    if (original.GetType() != changed.GetType())
                    {
                        return false;
                    }

                    if (original.GetType() == typeof(string))
                    {
                        return (string)original == (string)changed;
                    }

                    if (original.GetType() == typeof(char))
                    {
                        return (char)original == (char)changed;
                    }

                    if (original.GetType() == typeof(int))
                    {
                        return (int)original == (int)changed;
                    }

                    if (original.GetType() == typeof(double))
                    {
                        return (double)original == (double)changed;
                    }

                    if (original.GetType() == typeof(float))
                    {
                        return (float)original == (float)changed;
                    }

                    return false;
        }

        #endregion

        

        

        #region  TradAlr

        /// <summary>
        /// Loads the given files into storage for the current workstation id, then reloads and
        /// rebinds the alarm table so imported rows appear.
        /// </summary>
        void ImportParameters(string[] filePaths)
        {
            var imp = new TradWSAlrImporter(filePaths) { WsId = m_currentWorkstation.WsRow.WS_ID.ToInt32(0) };
            imp.Load();

            m_tradWsAlrTable = Trad_Ws_Alr_Factory.GetByWS_ID(m_currentWorkstation.WsRow.WS_ID.ToInt32(0));
            Form.bsWsAlrTable.DataSource = m_tradWsAlrTable;
        }

        /// <summary>
        /// The path is passed to the import process as its IP address, along with the cultures to
        /// import and the workstation id. The table is reloaded only after the progress form's
        /// using block has ended.
        /// </summary>
        void ImportRensarenAlr(string path, List<string> cultures)
        {
            using (var form = new FormProcess(new TradAlrRensarenImportProcess(), false, true))
            {
                var args = new TradAlrRensarenImportArgs();

                args.RensarenIpAddress = path;
                args.CulturesToImport = cultures;
                args.WsId = m_currentWorkstation.WsRow.WS_ID.ToInt32(0);

                form.RunWorkerAsync(args);
            }

            m_tradWsAlrTable = Trad_Ws_Alr_Factory.GetByWS_ID(m_currentWorkstation.WsRow.WS_ID.ToInt32(0));
            Form.bsWsAlrTable.DataSource = m_tradWsAlrTable;
        }

        /// <summary>
        /// Existing columns are cleared first, so the block below rebuilds the grid's columns on
        /// each call and earlier definitions never stack.
        /// </summary>
        void ControlTradWsAlrGrid()
        {
            var dgw = Form.dgvTraduction;

            if (dgw.Columns.Count > 0)
                Form.dgvTraduction.Columns.Clear();

            if (dgw.Columns.Count <= 0)
            {

                // The first two columns are image columns, one in Show mode and one in Edit mode.
                var dgtxt = SP_DataGridViewColumn.AddImageColumn(Properties.Resources.ALR_COLUMN_LOGIN, SP_ImageColumnType.Show, true);
                dgw.Columns.Add(dgtxt);

                var dgImage = SP_DataGridViewColumn.AddImageColumn(Properties.Resources.ALR_COLUMN_IMAGE, SP_ImageColumnType.Edit, true);
                dgw.Columns.Add(dgImage);

                var num = SP_DataGridViewColumn.AddTextBoxColumn(Properties.Resources.WS_NATUREL, Properties.Resources.ALR_FIELD_NATUREL);
                // Header texts go through TradWord before display.
                num.HeaderText = Properties.Resources.ALR_TITLE_NATUREL.TradWord();
                num.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgw.Columns.Add(num);

                var nom = SP_DataGridViewColumn.AddTextBoxColumn(Properties.Resources.ALR_COLUMN_FRANCAIS, Properties.Resources.ALR_FIELD_NATUREL);
                nom.HeaderText = Properties.Resources.ALR_TITLE_FRANCAIS.TradWord();
                nom.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgw.Columns.Add(nom);

                var adresse = SP_DataGridViewColumn.AddTextBoxColumn(Properties.Resources.ALR_COLUMN_TRADUIT, Properties.Resources.ALR_FIELD_NATUREL);
                adresse.HeaderText = Properties.Resources.ALR_TITLE_TRADUIT.TradWord();
                // The last text column takes the remaining width, while the other text columns
                // size to their cell contents.
                adresse.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgw.Columns.Add(adresse);
            }
        }

        #endregion


        #region Plate

        /// <summary>
        /// Event handler that only re-runs the refresh button check.
        /// </summary>
        private void CheckReady(object sender, EventArgs e)
        {
            CtrlRefreshButtonVisible();
        }

        private void CtrlRefreshButtonVisible()
        {
            // Both buttons are disabled before any check, so they stay disabled when the brand
            // value is not 0 or the IP string has 8 characters or fewer.
            Form.btnRefresh.Enabled = false;
            Form.btnDumpMemory.Enabled = false;
            if (m_currentWorkstation.WsRow.WS_BRAND.ToInt32(-1) != 0)
                return;

            if (m_currentWorkstation.WsRow.WS_IP_ADDRESS.ToString().Length <= 8)
                return;

            // Each passing call creates a new cancellation source and replaces the stored token
            // and task. The token is given to the task, so a task whose token is cancelled before
            // it starts does not run findTools.
            m_rightTransferCancelSource = new CancellationTokenSource();
            m_rightTransferCancelToken = m_rightTransferCancelSource.Token;
            m_rightTransferTask = new Task(findTools, m_rightTransferCancelToken);

            m_rightTransferTask.Start();

        }

        #endregion
    }
}
