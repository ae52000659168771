/*
 * Imports machine translations into the PLM Trad_Ws_Alr table for the WsId given in the arguments.
 * An HmiHelper fetches the translations for each culture, and status entries are dropped.
 * Multi-line entries are merged into one text for each language, type, number and parameter.
 * Within one PLM transaction, the existing rows for those cultures are deleted and the merged rows
 * are bulk-saved. Start, progress, cancellation and completion are reported through the base
 * process callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.Trad_Ws_Alr;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Models;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Rensaren
{
    public class TradAlrRensarenImportProcess : ApplicationProcess<TradAlrRensarenImportArgs, TradAlrRensarenImportResult>
    {
        public override string Name
        {
            get
            {
                return "Trad Ws Alr Rensaren";
            }
        }

        protected override void OnRun(RunParam<TradAlrRensarenImportArgs, TradAlrRensarenImportResult> param)
        {
            // The result exists before validation, so it still reads Success false and
            // RecordsImported -1 when validation throws or the run cancels.
            param.Result = new TradAlrRensarenImportResult();

            if (param.Args == null) throw new ArgumentNullException("param.Args");
            if (string.IsNullOrWhiteSpace(param.Args.RensarenIpAddress)) throw new ArgumentNullException("param.Args.RensarenIpAddress");
            // A null or empty culture list makes this false, because null?.Count yields null, and
            // the run ends in the ArgumentOutOfRangeException below.
            if (param.Args.CulturesToImport?.Count > 0)
            {
                OnStarted(Traduction.TradWord("Récupération des traductions"));
                var machineTranslations = new List<MachineTranslation>();
                // The helper is disposed once every culture has been read, before any database
                // work starts.
                using (var hh = new HmiHelper(param.Args.RensarenIpAddress))
                {
                    foreach (var culture in param.Args.CulturesToImport)
                    {
                        var mt = hh.GetTranslations(culture);
                        machineTranslations.AddRange(mt.Where(tr => tr.Type != MachineTranslationType.Status));
                    }
                }
                // Cancelling here returns before the transaction opens, so no existing rows are
                // deleted.
                if (machineTranslations.Count <= 0) { OnCancelled(Traduction.TradWord("Pas de traduction à importer")); return; }
                // Entries with the same language, type, number and parameter become one text:
                // their values are ordered by LineType and joined with newlines. For example, A at
                // line type 0 and B at line type 1 give A, a newline, then B. The query is
                // deferred, so Count() and the foreach loop below each rerun the grouping.
                var mergedMt = machineTranslations.GroupBy(mt => new { mt.Langue, mt.Type, mt.Number, mt.Parameter }, (k, mts) =>
                    new
                    {
                        k.Langue,
                        k.Type,
                        k.Number,
                        k.Parameter,
                        Text = string.Join(Environment.NewLine, mts.OrderBy(mt => (int)mt.LineType).Select(mt => mt.Value).ToArray())
                    });

                var progress = 20d;
                OnProgressChanged((int)progress, Traduction.TradWord("Contruction des objets à sauvegarder"), null);
                ConnexionManager.PlmMain.DebuteTransaction();
                // Progress is reset to 10 and each merged entry adds 80/count, so the loop ends at
                // 90. With 4 entries it reports 30, 50, 70 and 90.
                var factor = 80d / mergedMt.Count();
                progress = 10d;
                // This flag records whether a commit or rollback has already happened, so the
                // catch never rolls back twice. That matters if OnProgressChanged or OnCompleted
                // throws after the commit.
                var transactionOpen = true;
                try
                {
                    foreach (var culture in param.Args.CulturesToImport)
                    {
                        // Existing rows for this WsId and each imported language are deleted
                        // inside the transaction, so a later rollback restores them.
                        Trad_Ws_Alr_Factory.DeleteWsLangById(param.Args.WsId, MachineCulture.MachineCulture2PlmLang(culture));
                    }
                    var parent = Trad_Ws_Alr_Factory.GetEmptyTable();
                    foreach (var mt in mergedMt)
                    {
                        // Negative entries are stored with TWA_I_TYP 0 and every other type with
                        // 1.
                        var child = new Trad_Ws_Alr_Row(parent.GetTable())
                        {
                            WS_ID = param.Args.WsId,
                            TWA_I_TYP = mt.Type != MachineTranslationType.Negative ? 1: 0,
                            TWA_AL1 = mt.Number,
                            TWA_AL2 = mt.Parameter,
                            TWA_LANG = (int)mt.Langue,
                            TWA_DES = mt.Text
                        };
                        // A row that breaks a table constraint is logged and skipped, and the
                        // import goes on with the next entry.
                        try
                        {
                            parent.NewRow(child);
                        }
                        catch (System.Data.ConstraintException exc)
                        {
                            OnLog(exc);
                        }
                        progress += factor;
                        OnProgressChanged((int)progress);
                    }
                    OnProgressChanged((int)progress, Traduction.TradWord("Sauvegarde de la sélection"), null);

                    // If no row was added, the rollback also undoes the deletes above and leaves
                    // the existing translations in place.
                    if (parent?.Count > 0)
                    {
                        ConnexionManager.PlmMain.SaveBulk(parent, parent.TableName, false);
                        param.Result.Success = true;
                        ConnexionManager.PlmMain.CommitTransaction();
                        transactionOpen = false;
                        // Only rows that entered the table are counted, so entries skipped for
                        // constraint errors are left out.
                        param.Result.RecordsImported = parent.Count;
                    }
                    else
                    {
                        ConnexionManager.PlmMain.RollBackTransaction();
                        transactionOpen = false;
                    }
                    OnProgressChanged(100);
                    OnCompleted();
                }
                catch
                {
                    // On any failure the deletes and saves are rolled back and the exception is
                    // rethrown.
                    if (transactionOpen) ConnexionManager.PlmMain.RollBackTransaction();
                    throw;
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("param.Args.CulturesToImport");
            }
        }
    }
}
