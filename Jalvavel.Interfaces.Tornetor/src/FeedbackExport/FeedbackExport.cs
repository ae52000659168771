/*
 * Reads feedback rows for the company that come after the last processed id, turns each row into a
 * flat feedback element, and groups the rows by commessa, program and lot into nesting elements.
 * It then inserts each list in its own ODBC transaction. Run drives the whole path, while SendData
 * and SendDataNesting each open their own connection from the options and report success as a bool
 * instead of throwing. The options object is shared state: it supplies the prefix, the connection
 * string and the starting id, and Run writes the new last id back into it only when no send
 * failed. The license is checked at the start of Run and of ShowDialogOptions.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using VelviLor;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin;
using System.Data.Common;
using NormeLin.Base.Profile;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using System.Data.Odbc;

namespace Jalvavel.Interfaces.Tornetor.FeedbackExport
{
    public class FeedbackExport : IFeedbackDataExport, SOLVEVANReadOnly
    {
        public bool HasOptions =>
            true;

        public string Name =>
            "Tornetor Feedback Data";

        /// <summary>
        /// Assigned only in the constructor and only when Manager is initialized; if it stays null,
        /// CheckLicense returns false for the whole life of this instance.
        /// </summary>
        private FeatureInfo softProtect;
        private FeedbackExportOptions options;
        private bool readOnly;


        public FeedbackExport()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            // These defaults let Run, GetOptions and SerializeOptions work before SetOptions or
            // DeserializeOptions is called.
            options = new FeedbackExportOptions();
        }


        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The license is checked before the argument, so an unlicensed call throws
            // ProtectException even when linkData is null.
            if (!CheckLicense())
                throw new ProtectException();

            if (linkData == null)
                throw new ArgumentNullException("linkData");

            Profile_Factory.GetAll(null);

            // The query returns only rows after options.LastProcessedFeedbackId, and Run advances
            // that id at its end, so each successful run picks up where the previous one stopped.
            SP_DataTable dt = FeedbackFbkCsl_Factory.GetTornetorFeedbackExport(linkData.CpyId, options.LastProcessedFeedbackId);

            FeedbackExportData data = new FeedbackExportData();
            FeedbackExportNestingData dataNesting = new FeedbackExportNestingData();
            // Ends as the FBK_CSL_THL_ID of the final row in query order, and stays 0 when the
            // query returns no rows.
            int lastId = 0;

            for (int row = 0; row < dt.Rows.Count; row++) 
            {
                FeedbackExportElement fdbElement = new FeedbackExportElement();

                // Rows whose PRG_NC is PAR take the program from PRG_CNC instead of
                // NST_TREND_PLM.PRG_CNC, with the same Prefixe; for example, prefix T and PRG_CNC
                // 0042 give T0042.
                fdbElement.Prog = options.Prefixe + dt.Rows[row]["NST_TREND_PLM.PRG_CNC"].ToString().Trim(); // Programma
                if (dt.Rows[row]["PRG_NC"].ToString().Trim() == "PAR")
                    fdbElement.Prog = options.Prefixe + dt.Rows[row]["PRG_CNC"].ToString().Trim();

                fdbElement.Qty = dt.Rows[row]["CSL_THL_QTA_BUO"].ToInt32(0); // Nesting
                lastId = dt.Rows[row]["FBK_CSL_THL_ID"].ToInt32(0);         // Id di riferimento per fissare a che punto sono arrivato

                fdbElement.Temp = dt.Rows[row]["CSL_THL_TMPL_LAV"].ToInt32(0);  // Tempo di lavoro
                fdbElement.Pezza = dt.Rows[row]["CSL_THL_N_PEZZO"].ToInt32(0); // Numero pezzo
                fdbElement.Date = dt.Rows[row]["CSL_DATA"].ToDateTime(true).ToString();    // Data
                fdbElement.Spesa = dt.Rows[row]["SPESA"].ToString().Trim();   // Spesa
                fdbElement.Mate = dt.Rows[row]["MATERIALE"].ToString().Trim();   // Materiale
                fdbElement.Comm = dt.Rows[row]["PRJ_ORD_CMM"].ToString().Trim();   // Commessa
                fdbElement.Riga = dt.Rows[row]["CSL_THL_RIGA"].ToString().Trim();    // Riga buongo
                fdbElement.Shee = dt.Rows[row]["TREND_MAT_FOGLIO"].ToDouble(0);    // Foglio
                fdbElement.Part = dt.Rows[row]["CALC_TREND_PRT_PESO_CAL"].ToDouble(0);    // Pesa particolare
                // PAR rows take the remnant stored in CSL_THL_REMNANT, while other rows get an
                // estimate only when the sheet is longer than the CNC length and has a positive
                // width; otherwise Rema keeps the value the new element starts with.
                if (dt.Rows[row]["PRG_NC"].ToString().Trim() == "PAR")
                {
                    fdbElement.Rema = dt.Rows[row]["CSL_THL_REMNANT"].ToDouble(0);   // Scarto particolare
                }
                else
                {
                    double MatFoglioLar = dt.Rows[row]["MAT_FOGLIO_LAR"].ToDouble(0);
                    double MatFoglioLun = dt.Rows[row]["MAT_FOGLIO_LUN"].ToDouble(0);
                    double CalcTrendPlm_Mat_LungCnc = dt.Rows[row]["CALC_TREND_PLM_MAT_LUNGCNC"].ToDouble(0);
                    // For example, sheet length 6000, CNC length 5800 and width 40 pass this test,
                    // and the estimate is computed from 6000, 40 and the Foglio value; a CNC
                    // length of 6000 or a width of 0 skips it.
                    if ((MatFoglioLun > CalcTrendPlm_Mat_LungCnc) && (MatFoglioLar > 0))
                    {
                        fdbElement.Rema =  LinearNestingHelper.GetEstimatedRemnantWeight(MatFoglioLun, MatFoglioLar, fdbElement.Shee);
                    }
                }

                // Per ogni elemento dobbiamo mandarlo nel file di scambio (data)
                data.Add(fdbElement);


                // The lookup key compares only Comm, Prog and the trimmed RIGA lot.
                FeedbackExportNestingElement nesting;

                // Devo vedere se ho già un elemento con la commessa, la spesa, il materiale e il programma (dataNesting)
                nesting = dataNesting.Find(m =>
                    m.Project == fdbElement.Comm &&                 //  Commessa
                    m.Program == fdbElement.Prog &&                 //  e programma
                    m.Lot == dt.Rows[row]["RIGA"].ToString().Trim() //  e lotto, mi identifica un taglio
                    );

                // «non c'è lo creo
                if (nesting == null)
                {
                    // The descriptive fields are set once, from the first row with a given key,
                    // and later rows with that key add only their weight; for example, three rows
                    // weighing 2.5, 1.0 and 0.5 give one element with PartWeight 4.0, carrying the
                    // supplier, plate, heat and certificate of the first row.
                    nesting = new FeedbackExportNestingElement();
                    nesting.Project = fdbElement.Comm;                  //  Commessa

                    // PAR rows fill Thickness and leave Profile unset, while other rows fill
                    // Profile with the Spesa text and leave Thickness unset.
                    if (dt.Rows[row]["PRG_NC"].ToString().Trim() == "PAR")
                        nesting.Thickness = dt.Rows[row]["CRFG_VAR_SPESSORE"].ToDouble(0); //  Spessore
                    else
                        nesting.Profile = fdbElement.Spesa;             //  Tondo o profilo

                    nesting.Material = fdbElement.Mate;                 //  Materiale

                    nesting.Supplier = dt.Rows[row]["FORNITORE"].ToString().Trim();                 //  Fornitore
                    nesting.PlateNumber = dt.Rows[row]["TREND_MAT_NUMERO_FOGLIO"].ToString().Trim();//  Numero foglio, serve per lo scarto fatto fuori spec. S
                    nesting.PartWeight = fdbElement.Part;                   //  Peso
                    nesting.Lot = dt.Rows[row]["RIGA"].ToString().Trim();   //  Lotto
                    nesting.Heat = dt.Rows[row]["TREND_MAT_COLATURA"].ToString().Trim();   //  Colata
                    nesting.Certificate = dt.Rows[row]["TREND_MAT_CERTIFICATO"].ToString().Trim();  //  Certificato
                    nesting.Program = fdbElement.Prog;                      //  Programma
                    dataNesting.Add(nesting);
                }
                else
                {
                    // è già presente, devo solo aggiornare la quantità
                    nesting.PartWeight += dt.Rows[row]["CALC_TREND_PRT_PESO_CAL"].ToDouble(0);   //  Peso
                }

            }

            // Becomes false when either send fails; a list that is skipped as empty does not count
            // as a failure.
            bool allSent = true;
            if (data.HasValidData())
            {
                // The two lists use separate transactions, so a failure in the nesting send does
                // not undo flat rows that SendData already committed.
                if (!SendData(data))
                {
                    allSent = false;
                    Log.WriteLog(LogEventType.Error, "Errore durante l'aggiornamento dei dati di ritrono, apri il log esterno.");
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Warning, "Non sono stati trovati dati di ritorno da scrivere, dati tutti aggiornati e completi.");
            }

            if (dataNesting.HasValidData())
            {
                if (!SendDataNesting(dataNesting))
                {
                    allSent = false;
                    Log.WriteLog(LogEventType.Error, "Errore durante l'aggiornamento dei dati di ritrono per i tagli laser, apri il log esterno.");
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Warning, "Non sono stati trovati dati di ritorno da scrivere, dati tutti aggiornati e completi per i tagli laser.");
            }

            // The id advances only when neither send failed and at least one list had data;
            // otherwise the next run queries from the same id again. The new value is stored in
            // options, which SerializeOptions returns.
            if (allSent && (data.HasValidData() || dataNesting.HasValidData()))
                options.LastProcessedFeedbackId = lastId;
        }


        /// <summary>
        /// Inserts every element in one transaction on a new connection, reusing one command with
        /// each element's CreateINSERTStatement text, so any failure rolls back the whole batch.
        /// Errors are logged and turned into false; SendDataNesting follows the same steps for
        /// nesting elements, with codes 8003 and 8004.
        /// </summary>
        private bool SendData(FeedbackExportData fdbData)
        {
            try
            {
                using (OdbcConnection DbConn = new OdbcConnection(options.OdbcConnection))
                {
                    DbConn.Open();
                    OdbcTransaction Trans = DbConn.BeginTransaction();
                    try
                    {
                        OdbcCommand Cmd = DbConn.CreateCommand();
                        Cmd.Transaction = Trans;
                        foreach (FeedbackExportElement el in fdbData)
                        {
                            Cmd.CommandText = el.CreateINSERTStatement();
                            Cmd.ExecuteNonQuery();
                        }

                        Trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Rollback errors are swallowed, so the insert or commit error is the one
                        // that gets logged.
                        try { Trans.Rollback(); } catch { }
                        Log.WriteLog(ex, "SP_err8001- " + ex.Message, "", false);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when the connection cannot be opened or the transaction cannot start,
                // which happens before any insert runs.
                Log.WriteLog(ex, "SP_err8002- " + ex.Message, "", false);
                return false;
            }
        }

        private bool SendDataNesting(FeedbackExportNestingData fdbData)
        {
            try
            {
                using (OdbcConnection DbConn = new OdbcConnection(options.OdbcConnection))
                {
                    DbConn.Open();
                    OdbcTransaction Trans = DbConn.BeginTransaction();
                    try
                    {
                        OdbcCommand Cmd = DbConn.CreateCommand();
                        Cmd.Transaction = Trans;
                        foreach (FeedbackExportNestingElement el in fdbData)
                        {
                            Cmd.CommandText = el.CreateINSERTStatement();
                            Cmd.ExecuteNonQuery();
                        }

                        Trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        try { Trans.Rollback(); } catch { }
                        Log.WriteLog(ex, "SP_err8003- " + ex.Message, "", false);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SP_err8004- " + ex.Message, "", false);
                return false;
            }
        }

        /// <summary>
        /// Throws when unlicensed; otherwise the form gets the current options object and the
        /// readOnly flag, and Load is called before ShowDialog.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult dlgResult = DialogResult.None;

            using (FormFeedbackExportOptionsManager fm = new FormFeedbackExportOptionsManager(options, readOnly))
            {
                fm.Load();
                dlgResult = fm.ShowDialog();
            }

            return dlgResult;
        }

        /// <summary>
        /// A null argument keeps the current options, and an object of another LinkOptions type
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                FeedbackExportOptions feopt = options as FeedbackExportOptions;

                if (feopt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = feopt;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            // A result that is null or not a FeedbackExportOptions is replaced with defaults, so
            // this method never leaves options null.
            options = LinkDllLoader.Deserialize(xml, typeof(FeedbackExportOptions)) as FeedbackExportOptions;

            if (options == null)
                options = new FeedbackExportOptions();
        }

        public bool CheckLicense()
        {
            return (softProtect != null && softProtect.IsValid);
        }

        public void SetReadOnly(bool value)
        {
            // Read only when ShowDialogOptions opens the form.
            readOnly = value;
        }
    }
}
