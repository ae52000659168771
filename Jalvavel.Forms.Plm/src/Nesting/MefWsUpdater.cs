using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Base.Link;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Mise à jour des ordonnancements liés aux programmes des mises en forme.
    /// </summary>
    public partial class MefWsUpdater
    {
        /// <summary>
        /// Liste des ID de chaque I.Abord devant etre mis à jour
        /// </summary>
        private List<int> _mefIds;

        /// <summary>
        /// Indique si la mise à jour est en cours
        /// </summary>
        public bool IsBusy => _worker?.IsBusy == true;

        /// <summary>
        /// Id référence
        /// </summary>
        private int _nesId = -1;

        /// <summary>
        /// Worker de threading pour la mise à jour des ordonnacements liés au programmes dont la 
        /// liste des ID est passé en paramétre
        /// </summary>
        private BackGroundWorkerForm _worker;

        /// <summary>
        /// Thread servant à l'exploitation des ordonnacement obtenus par la requête
        /// </summary>
        private ExportThreadingManager _exportManager;

        /// <summary>
        /// Table contenant les I.Abord 
        /// </summary>
        private Nesting_Table _nestings;

        /// <summary>
        /// Liste de nes_id
        /// </summary>
        private List<int> _nesIds;

        /// <summary>
        /// ctor
        /// </summary>
        public MefWsUpdater(List<int> bradavanMefIdsDeleted) => _mefIds = bradavanMefIdsDeleted;

        /// <summary>
        /// ctor
        /// </summary>
        public MefWsUpdater(List<int> bradavanMefIdsDeleted, List<int> bradavanNesId)
        {
            // A null bradavanNesId keeps every nesting; otherwise only nestings whose NES_ID is listed
            // are used.
            _mefIds = bradavanMefIdsDeleted;
            _nesIds = bradavanNesId;
        }

        /// <summary>
        /// Lance la mise à jour
        /// </summary>
        /// <param name="nesId"></param>
        public void Update(int nesId)
        {
            _nesId = nesId;
            Update();
        }

        /// <summary>
        /// Arrête la mise à jour
        /// </summary>
        public void Stop()
        {
            try
            {
                // CancelAsync only requests cancellation; UpdateSchedulings checks it between steps,
                // and any exception from the call is ignored.
                if (_worker?.IsBusy == true)
                    _worker.CancelAsync();
            }
            catch { }
        }

        /// <summary>
        /// Recherche les ordonnancements liés aux programmes concernés et relance leur export
        /// </summary>
        private bool UpdateSchedulings()
        {
            if (_mefIds?.Count > 0)
            {
                // -1 reports a status text with no percentage; the 0 after the query resets the
                // bar before the per-link progress.
                _worker.ReportProgress(-1, global::aps.aicm(490459));
                _nestings = Nesting_Factory.GetByMefIdsSansProvisoire(_mefIds.ToArray(), false);
                _worker.ReportProgress(0);
                if (_nestings.Count > 0)
                {
                    int c = 1;
                    var ltwFinalProcIds = new List<int>();
                    var keyValuePairs = new Dictionary<int, int>();
                    foreach (var item in _mefIds)
                    {
                        if (_worker.CancellationPending)
                            return false;
                        string filter = global::aps.aicm(490023) + item;
                        // _nesId keeps -1 unless Update(int) was called with a positive value, in
                        // which case the rows are also restricted to that nesting.
                        if (_nesId > 0)
                            filter += global::aps.aicm(489987) + _nesId;
                        // Setting Filter narrows the same table in place, so Count and the
                        // enumeration below only see rows matching the current mef ID and, when
                        // set, the reference nesting.
                        _nestings.Filter = filter;

                        if (_nestings.Count > 0)
                        {
                            foreach (Nesting_Row nes in _nestings)
                            {
                                // si liste des nes non null, filtre les nes
                                if (_nesIds != null && _nesIds.IndexOf(nes.NES_ID.ToInt32()) < 0)
                                    continue;
                                // Keyed on NES_BON, so two nestings with the same NES_BON value
                                // keep only the last one; the dictionary also carries over from one mef ID
                                // to the next, so later queries receive the nesting IDs of earlier
                                // ones too.
                                keyValuePairs[nes.NES_BON.ToInt32()] = nes.NES_ID.ToInt32();
                            }
                            // The reader is disposed before the next mef ID is processed.
                            using (var datas = Processing_Factory.GetWsWithExportOrFeedBack(item, keyValuePairs.Values.ToList(), true))
                            {
                                while (datas.Read())
                                {
                                    int id = datas[global::aps.aicm(490008)].ToInt32();
                                    // Zero or negative IDs are ignored and an ID returned for
                                    // several mef IDs is kept once, so each link is exported a
                                    // single time.
                                    if (id > 0 && !ltwFinalProcIds.Contains(id))
                                        ltwFinalProcIds.Add(id);
                                }
                            }
                        }
                    }

                    foreach (var item in ltwFinalProcIds)
                    {
                        if (_worker.CancellationPending)
                            return false;
                        UpdateLink(item, keyValuePairs);
                        // c starts at 1 and is incremented after use, so progress runs from 1/n to
                        // n/n; with 4 links the reports are 25, 50, 75 and 100.
                        int i = (int)System.Math.Round((double)c++ / ltwFinalProcIds.Count * 100);
                        _worker.ReportProgress(i);
                    }
                }
                // Reported even when no nesting was found, so the bar always ends full.
                _worker.ReportProgress(100);
            }

            // True once the run completes; a cancelled run returns false earlier, and failures
            // surface as exceptions through e.Error in the completion handler.
            return true;
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e) => e.Result = UpdateSchedulings();
        
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                ElnoRa.MessageBox.Show(C.TradWord(global::aps.aicm(490218)), _worker.Text, SP_Message_Image.Error, e.Error.Message);
            else if (e.Result.ToBoolean())
                _worker.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Handlers are detached after each run so a later run on the same worker does not call
            // them twice.
            _worker.DoWork -= new DoWorkEventHandler(Worker_DoWork);
            _worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }
        /// <summary>
        /// MAJ de la table des ordonnancements
        /// </summary>
        /// <param name="keys"></param>
        private void UpdateLink(int pro_id, Dictionary<int, int> keys)
        {
            var dr = Link_Factory.GetById(pro_id).GetFirst();
            // The bar data is rebuilt from the collected nesting map before the export is rerun
            // for the link.
            var cbbu = new CamBuilderBarUpdate(keys, CamBuilderBarUpdate.BarUpdateMode.Scheduling);
            cbbu.Build();
            Jalvavel.Processes.Base.Link.LinkHelper.RunLinkExport(_exportManager, dr, null, false);
        }
    }
}
