/*
 * Reads shop-floor feedback records from a Btrieve file, reached through a remoting control, and
 * saves them to the PLM database in batches. Each record dated on or after a start date becomes a
 * row of a Feedbacks dataset. OnRun walks the file record by record and calls SetFeedbackRow,
 * which adds rows to the shared dataSet field. After every 250000 accepted rows it calls
 * FeedbackBulkCopy, which saves that batch, disposes it and sets the field back to null. The next
 * record then starts a new dataset. Once the run has started, the count and success flag are
 * stored in runParam.Result whether it succeeds or fails.
 */
using System;
using Jalvavel;
using ValvoNia.Base;
using ValvoNia.Base.DllImport;
using static ValvoNia.Base.DllImport.Btrieve;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;


namespace Jalvavel.Interfaces.Telvabex.FeedbackImport
{
    class BtrieveRemonteProcess : ApplicationProcess<BtrieveRemonteProcessArgs, BtrieveRemonteProcessResult>
    {
        /// <summary>
        /// OnRun reads the import arguments from this parameter and writes the final result back to
        /// it.
        /// </summary>
        private RunParam<BtrieveRemonteProcessArgs, BtrieveRemonteProcessResult> runParam;

        /// <summary>
        /// Holds the batch being built. It is null between batches, created lazily by
        /// SetFeedbackRow, and disposed and cleared by FeedbackBulkCopy after each save attempt.
        /// </summary>
        private Feedbacks dataSet;

        public override string Name
        {
            get { return "BtrieveRemonteProcess"; }
        }

        public override string Text
        {
            get { return "Importation des remontées d'atelier depuis Btrieve"; }
        }

        public BtrieveRemonteProcess()
        {
            TradStatus = false;
        }


        /// <summary>
        /// Resets the accepted-record counter, which both the progress messages and the final
        /// result report.
        /// </summary>
        private void Initialize()
        {
            NbProcessed = 0;
        }

        /// <summary>
        /// Adds one Btrieve record as a row of the current batch and returns true. On any exception
        /// it logs the error and returns false, so the caller skips the record and does not count
        /// it.
        /// </summary>
        private bool SetFeedbackRow(int cpyId, rec_remonte fileRow)
        {
            bool retVal = true;
            try
            {
                // The dataset is created on the first record of each batch. Its time defaults are
                // captured once here, so every row in a batch shares the same creation and
                // modification default.
                if (dataSet == null)
                {
                    dataSet = new Feedbacks();
                    dataSet.Feedback.CPY_IDColumn.DefaultValue = cpyId;
                    dataSet.Feedback.DATCColumn.DefaultValue = DateTime.Now;
                    dataSet.Feedback.DATMColumn.DefaultValue = DateTime.Now;
                }
                // The row is added only after every field is set, so a conversion that throws part
                // way leaves nothing in the table.
                Feedbacks.FeedbackRow FeedbackRow = dataSet.Feedback.NewFeedbackRow();
                // Links to other PLM entities are left null and the *_MM flags set to 1. Only the
                // record's raw fields are copied here.
                FeedbackRow.SetCOM_IDNull();
                FeedbackRow.SetDWG_IDNull();
                FeedbackRow.SetASS_IDNull();
                FeedbackRow.SetPCE_IDNull();
                FeedbackRow.rmt13 = fileRow.rmt13;
                FeedbackRow.rmt14 = fileRow.rmt14;
                FeedbackRow.rmt15 = fileRow.rmt15;
                FeedbackRow.rmt16 = fileRow.rmt16;
                FeedbackRow.bon = fileRow.bon;
                FeedbackRow.pds = fileRow.pds;
                FeedbackRow.srf = fileRow.srf;
                FeedbackRow.grp = fileRow.grp;
                FeedbackRow.ope = fileRow.ope;
                // The file stores typ and cat as numeric character codes. Casting to char and
                // calling ToString gives a one-character string, so a code of 65 becomes "A".
                FeedbackRow.typ = ((char)fileRow.typ).ToString();
                FeedbackRow.rmt2 = fileRow.rmt2;
                FeedbackRow.rmt1 = fileRow.rmt1;
                FeedbackRow.timd = fileRow.timd;
                FeedbackRow.np0 = fileRow.np0;
                FeedbackRow.hgt = fileRow.hgt;
                FeedbackRow.qi = fileRow.qi;
                FeedbackRow.rmt7 = fileRow.rmt7;
                FeedbackRow.rmt8 = fileRow.rmt8;
                FeedbackRow.rmt9 = fileRow.rmt9;
                FeedbackRow.rmt10 = fileRow.rmt10;
                FeedbackRow.SetPRF_IDNull();
                FeedbackRow.SetMAT_IDNull();
                FeedbackRow.SetTRT_IDNull();
                FeedbackRow.SetWS_IDNull();
                FeedbackRow.trt = fileRow.trt;
                FeedbackRow.cat = ((char)fileRow.cat).ToString();
                FeedbackRow.len = fileRow.len;
                FeedbackRow.wdt = fileRow.wdt;
                FeedbackRow.FFR_MAT_MM = 1;
                FeedbackRow.FFR_TRT_MM = 1;
                FeedbackRow.FFR_WS_MM = 1;
                FeedbackRow.FFR_MEF_MM = 1;
                FeedbackRow.pun = fileRow.pun;
                FeedbackRow.mar = fileRow.mar;
                FeedbackRow.cut = fileRow.cut;
                FeedbackRow.gru = fileRow.gru;
                FeedbackRow.FFR_DWG_MM = 1;
                FeedbackRow.FFR_ASS_MM = 1;
                FeedbackRow.FFR_PCE_MM = 1;
                FeedbackRow.FFR_PRF_MM = 1;
                FeedbackRow.thk = fileRow.thk;
                FeedbackRow.cnc = fileRow.cnc;
                FeedbackRow.mef = fileRow.mef;
                FeedbackRow.per = fileRow.per;
                FeedbackRow.rmt17 = fileRow.rmt17;
                FeedbackRow.rmt18 = fileRow.rmt18;
                FeedbackRow.rmt19 = fileRow.rmt19;
                FeedbackRow.rmt20 = fileRow.rmt20;
                FeedbackRow.cl = fileRow.cl;
                FeedbackRow.fo = fileRow.fo;
                FeedbackRow.type_g = fileRow.type_g;
                FeedbackRow.tot_man = fileRow.tot_man;
                FeedbackRow.pli = fileRow.pli;
                FeedbackRow.chf = fileRow.chf;
                FeedbackRow.chu = fileRow.chu;
                FeedbackRow.nbp = fileRow.nbp;
                FeedbackRow.rp = fileRow.rp;
                FeedbackRow.rs = fileRow.rs;
                FeedbackRow.prf = fileRow.prf;
                FeedbackRow.mat = fileRow.mat;
                FeedbackRow.rmt3 = fileRow.rmt3;
                FeedbackRow.rmt4 = fileRow.rmt4;
                FeedbackRow.rmt5 = fileRow.rmt5;
                FeedbackRow.rmt6 = fileRow.rmt6;
                FeedbackRow.SetMEF_IDNull();
                FeedbackRow.SetBAR_IDNull();
                FeedbackRow.FFR_PRC_CNT = 0;
                FeedbackRow.FFR_COM_MM = 1;
                FeedbackRow.FFR_BAR_MM = 1;
                FeedbackRow.CPY_ID = cpyId;
                FeedbackRow.dat = fileRow.dat;
                FeedbackRow.tim = fileRow.tim;
                FeedbackRow.np = fileRow.np;
                FeedbackRow.nt = fileRow.nt;
                FeedbackRow.cust = fileRow.cust;
                FeedbackRow.nest = fileRow.nest;
                FeedbackRow.des = fileRow.des;
                FeedbackRow.cbr = fileRow.cbr;
                FeedbackRow.sbr = fileRow.sbr.ToString();
                FeedbackRow.datd = fileRow.datd;
                FeedbackRow.rmt11 = fileRow.rmt11;
                FeedbackRow.rmt12 = fileRow.rmt12;
                FeedbackRow.com = fileRow.com;
                FeedbackRow.dwg = fileRow.dwg;
                dataSet.Feedback.AddFeedbackRow(FeedbackRow);
            }
            catch (Exception ex)
            {
                OnLog(ex, "");
                retVal = false;
            }

            return retVal;
        }


        /// <summary>
        /// Saves the current batch and returns true when there is nothing to save. On failure it
        /// logs and returns false. In both cases the dataset is disposed and the field cleared, so
        /// a failed batch's rows are dropped, not retried.
        /// </summary>
        private bool FeedbackBulkCopy()
        {
            bool ok = true;

            if (dataSet != null && dataSet.Feedback.Rows.Count > 0)
            {
                using (dataSet)
                {
                    try
                    {
                        OnLog(LogEventType.Information, string.Format("Ajout de \"{0}\" fiches", dataSet.Feedback.Rows.Count), "");

                        string error = "";
                        // A result other than None is turned into an exception carrying the error
                        // text. Database rejections and thrown errors then share one log-and-fail
                        // path.
                        if (dataSet.UpdateDB(ref error, ConnexionManager.PlmMain, 60) != UpdateError.None)
                            throw new Exception(error);
                    }
                    catch (Exception ex)
                    {
                        OnLog(ex, string.Format("Ajout de \"{0}\" fiches", dataSet.Feedback.Rows.Count));
                        ok = false;
                    }
                    finally
                    {
                        // Clearing the field makes the next SetFeedbackRow call start a new
                        // dataset with fresh defaults.
                        dataSet = null;
                    }
                }
            }
            return ok;
        }


        /// <summary>
        /// Result.Ok ends true only if at least one pass of the batch loop ran, every save
        /// succeeded and the file ended in a normal state. An empty file therefore gives Ok false.
        /// </summary>
        protected override void OnRun(RunParam<BtrieveRemonteProcessArgs, BtrieveRemonteProcessResult> param)
        {
            // This is thrown before the try block, so in this case no Result is set.
            if (param.Args == null) throw new ArgumentNullException("param.Args");
            runParam = param;

            int n = 0;
            int nbFeedback = 0;
            int lastYearSel = 0;
            bool ok = false;
            bool saveFailed = false;

            OnLog(LogEventType.Process, Text + " démarrée.", "");
            OnStarted(Traduction.TradWord("Importation des remontées d'atelier depuis Btrieve"));

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            TimeSpan ts;

            int theme = 1, puissance = 3;
            IRemonte btrieveRemonte = null;
            bool sts = false;
            int datSort = 0;

            // StartFrom is packed into a yyyymmdd-shaped integer (year*10000 + month*100 + day) to
            // compare with each record's dat field. It stays 0 when StartFrom is MinValue, so any
            // record with a non-negative dat passes.
            if (runParam.Args.StartFrom > DateTime.MinValue)
                datSort = runParam.Args.StartFrom.Year * 10000 + runParam.Args.StartFrom.Month * 100 + runParam.Args.StartFrom.Day;

            OnLog(LogEventType.Information, string.Format("Début de la lecture du fichier remonte BTrieve depuis la date {0}", datSort), "");

            try
            {
                Initialize();

                sw.Start();

                btrieveRemonte = RemotingManager.RemotingControl.GetBtrieveRemonte();
                btrieveRemonte.OpenFile(runParam.Args.RemonteFilePath);
                sts = btrieveRemonte.MoveToFirstRec();

                // The outer loop runs once per batch. The inner loop stops at end of file or after
                // 250000 more accepted rows, and each outer pass then saves what was gathered. At
                // end of file the body runs once more to save the last batch, then exits.
                while (sts)
                {
                    while (sts)
                    {
                        n++;

                        if (btrieveRemonte.RecRemonte.dat >= datSort)
                        {
                            if (SetFeedbackRow(runParam.Args.CompanyId, btrieveRemonte.RecRemonte))
                            {
                                nbFeedback++;
                                OnProgressChanged(-1, string.Format("Lecture de la fiche remonte \"{0}\"...", ++NbProcessed), null);
                            }
                        }
                        sts = btrieveRemonte.MoveToNextRec();

                        // Progress is logged on a 1-2-5 scale. Theme 1 with puissance 3 gives a
                        // step of 1000, then 2000, 5000, 10000, 20000 and so on, with each log
                        // moving to the next step.
                        if (n % (theme * Math.Pow(10, puissance)) == 0)
                        {
                            OnLog(LogEventType.Information, $"Lu : {n} Ok : {nbFeedback} Durée : {sw.Elapsed.ToString()}", "");

                            switch (theme)
                            {
                                case 1: theme = 2; break;
                                case 2: theme = 5; break;
                                case 5: theme = 1; puissance++; break;
                            }
                        }

                        // This check runs after every record read, accepted or not. lastYearSel
                        // remembers the count that triggered the break. Without it, rejected
                        // records after a break would leave nbFeedback on the same multiple of
                        // 250000 and break again after each read.
                        if (nbFeedback % 250000 == 0 && nbFeedback > lastYearSel)
                        {
                            lastYearSel = nbFeedback;
                            break;
                        }
                    }

                    // Logs the batch's closing counts unless n falls exactly on the current
                    // logging step.
                    if (n % (theme * Math.Pow(10, puissance)) != 0)
                        OnLog(LogEventType.Information, $"Lu : {n} Ok : {nbFeedback} Durée : {sw.Elapsed.ToString()}", "");

                    ts = sw.Elapsed;

                    OnLog(LogEventType.Information, "Ajout des fiches dans la base de données...", "");
                    // ok stays false once any batch has failed to save.
                    saveFailed |= !FeedbackBulkCopy();
                    ok = !saveFailed;
                    OnLog(LogEventType.Information, string.Format("Traitement terminé en {0}", (sw.Elapsed - ts).ToString()), "");
                    // A forced collection with finalizers run, done between batches, lets the
                    // discarded dataset's memory be collected before the next batch is built.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                sw.Stop();

                // Only the OK and KEY_NOT_FOUND states count as a normal end of reading. Any other
                // state marks the run failed, though the file is closed in both branches.
                if (btrieveRemonte.State == BdlOfsRetVal.BDL_OFS_OK || btrieveRemonte.State == BdlOfsRetVal.BDL_OFS_KEY_NOT_FOUND)
                {
                    btrieveRemonte.CloseFile();
                }
                else
                {
                    btrieveRemonte.CloseFile();
                    ok = false;
                }
                OnLog(LogEventType.Process, Text + " terminée.", "");
                OnCompleted(Traduction.TradWord("Terminé"));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Erreur : " + Text + " abandonnée.");
                // The close has its own try, so a close error is logged without replacing the
                // original exception. The null check covers a failure before the handle was
                // obtained.
                try { btrieveRemonte?.CloseFile(); }
                catch (Exception closeEx) { OnLog(closeEx, ""); }
                ok = false;
                sw.Stop();
                OnAborted(ex);
            }
            finally
            {
                // This runs on success and on failure, so once past the argument check the caller
                // always gets the accepted-row count and the success flag.
                runParam.Result = new BtrieveRemonteProcessResult()
                {
                    NbProcessed = NbProcessed,
                    Ok = ok
                };

            }
        }
    }
}
