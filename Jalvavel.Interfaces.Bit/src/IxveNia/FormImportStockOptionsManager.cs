/*
 * Manages the stock import options dialog. It binds the given ImportStockOptions to the form's
 * binding source, so the path, library and last-run fields edit that same object. The inventory
 * button is wired through the HandleEvents/UnhandleEvents pair. Its handler asks for a folder,
 * takes a DB lock, points the options at that folder with LastRun cleared, and runs the import in
 * a FormProcess.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Lock;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Interfaces.Bit.IxveNia
{
    public class FormImportStockOptionsManager : FormBaseOptionsManager<FormImportStockOptions>, SOLVEVANReadOnly
    {
        private readonly ImportStockOptions importOptions;

        public FormImportStockOptionsManager(ImportStockOptions options, bool isReadOnly) : base(isReadOnly)
        {
            importOptions = options;
            Form.bsOptions.DataSource = importOptions;
            // Once LastRun holds any date other than DateTime.MinValue, the date picker is
            // disabled so the user cannot edit it.
            if (importOptions.LastRun != DateTime.MinValue)
            {
                Form.dtLastRunDate.Enabled = false;
            }
        }

        private void BtnInventoryClick(object sender, EventArgs e)
        {
            string selectedPath;
            using (var dlg = new FolderBrowserDialog())
            {
                // Cancelling the folder dialog ends the handler before any lock is taken or any
                // option changes.
                if (dlg.ShowDialog(Form) != DialogResult.OK) return;
                selectedPath = dlg.SelectedPath;
            }
            Lock l = null;
            try
            {
                // A VERROUILLE result returns without importing; the finally block still releases
                // l if it was set.
                if (LockFonction.AddVerrou(LockType.DB, "IxveNia", "Import des Stocks", LockKey.Key(), false, out l) == Verrou.VERROUILLE) return;
                // These writes go to the object bound to the form, so the dialog reflects them.
                importOptions.LastRun = DateTime.MinValue;
                importOptions.Directory = selectedPath;
                using (var form = new FormProcess(new ImportObject(), false, true))
                {
                    form.RunWorkerAsync(new ImportArgs(importOptions));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (l != null) LockFonction.DelVerrou(l);
            }
        }

        protected override void Trad()
        {
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Attaching here must stay matched by the detach in UnhandleEvents, or one click could
            // start the import more than once.
            Form.btnInventory.Click += BtnInventoryClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnInventory.Click -= BtnInventoryClick;
        }

        protected override void Initialize()
        {
            base.Initialize();
        }
    }
}
