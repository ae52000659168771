/*
 * Imports stock bars from one or more CSV files into the nesting stock table of the current link.
 * BgwImportDoWork runs on the background worker: it checks the license, optionally deletes the
 * link's unused stock, and optionally loads equivalence tables for nestdet filtering. It then
 * turns each valid CSV row into a NestDorrevikImp and hands the whole list to
 * NestkImpToNestDorrevik in one call at the end. The ImportOptions object, set through SetOptions,
 * DeserializeOptions or the options dialog, drives the separator, header skipping, stock removal
 * and filtering.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using NormeLin.Base.Equivalence;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.VelleTor.Base;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Licensing = VelviLor;

namespace Jalvavel.Interfaces.VelleTor.StockImport
{
    /// <summary>
    /// Import job for CSV stock lists, gated by a license feature and configured by an
    /// ImportOptions instance.
    /// </summary>
    public class Import : NestDorrevikImport, INestDorrevikImport
    {
        public override bool HasOptions { get { return true; } }
        public override string Name { get { return "Import MAG lorvolor"; }}

        /// <summary>
        /// Several files may be chosen, so the work loop iterates over the filePath array.
        /// </summary>
        public override bool SingleFile { get { return false; } }
        public override bool LookInSubFolders { get { return false; } }

        private bool readOnly = false;

        public Import()
        {
            // softProtect stays null when licensing is not initialized, so CheckLicense then
            // returns false and both the import and the options dialog throw ProtectException.
            if (Licensing.Manager.Initialized)
                softProtect = Licensing.Manager.CompleteFeatureInfoList[Features.CustomInterface];
            options = new ImportOptions();

        }
        public override string GetFileFilter()
        {
            return options.Filters;

        }


        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            bgwImport.LogEnabled = true;
            // The license is checked again here because the work can be started without going
            // through ShowDialogOptions.
            if (!CheckLicense())
                throw new Licensing.ProtectException();

            NestDorrevikImportParameters param = parameters as NestDorrevikImportParameters;
            List<NestDorrevikImp> bradavanNestDorrevikImp = null;

            // Removal needs both the stock table and a link row; without either, existing stock is
            // kept and the import only adds rows.
            if (nestDorrevikTable != null && base.LinkRow != null)
            {
                if (options.RemoveUnusedStock)
                {
                    try
                    {
                        Log.WriteLog(LogEventType.Info, "Supression Stock non utilisé", "debug");

                        // Rows to delete are selected by a subquery on nestdet for the current
                        // link, so the filter has to be set before Delete() and cleared in
                        // finally, or later reads of nestDorrevikTable would still see only this
                        // subset.
                        nestDorrevikTable.Filter = String.Format("NST_ID in (select NST_ID from nestdet where LNK_ID = {0})", base.LinkRow.LNK_ID.ToInt32());
                        nestDorrevikTable.Delete();
                    }
                    catch (Exception ex)
                    {

                        // A failed deletion is logged, but the import still continues and adds the
                        // new rows on top of the stock that remains.
                        Log.WriteLog(ex);
                        bgwImport.AddLogMessage(ex);
                    }
                    finally
                    {
                        nestDorrevikTable.RemoveFilter();
                    }
                }
            }

            // These tables stay null unless NestdetFilter is on, and they are only read under that
            // same option further down.
            Equivalence_Table ET_profile = null, ET_matiere = null;
            ProfileEquality_Table PEQ_profile = null;

            if (options.NestdetFilter)
            {
                // && binds tighter than ||, so the tables load when EquivProfile is set, or when
                // both MebDistinctMaterial and EquivNuance are set.
                if (Param.MebDistinctMaterial && Param.EquivNuance || Param.EquivProfile)
                {
                    ET_profile = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32());
                    ET_matiere = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32());
                }
                PEQ_profile = ProfileEquality_Factory.GetAll();
                // The material equality table is loaded once and cached on param, so later runs
                // with the same parameters reuse it.
                if (param.MaterialEqualityTable == null)
                {
                    param.MaterialEqualityTable = MaterialEquality_Factory.GetAll();
                    param.BradavanMaterialEquality = new MaterialEqualityList(param.MaterialEqualityTable);
                }
            }

            for (int i = 0; i < filePath.Length; i++)
            {
                // Cancellation is only checked between files, so a file being read finishes first;
                // returning here also drops every row collected so far, and no stock is written.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                string fileName = Path.GetFileName(filePath[i]);
                try
                {
                    using (SpWorkBook wb = new SpWorkBook())
                    {
                        // Only the first character of CSVSeparator is used; an empty separator
                        // makes [0] throw, which the catch below logs, and that file is skipped.
                        wb.CSVSeparator = options.CSVSeparator[0];

                        List<List<string>> importLine = wb.readCSVFile(filePath[i]);

                        for (int j = 0; j < importLine.Count; j++)
                        {
                            // With HeadersOnFirstLine, the first row of each file is skipped, not
                            // just the first row of the first file.
                            if (j == 0 && options.HeadersOnFirstLine)
                                continue;

                            // The list is created on the first data row, so it stays null when no
                            // file has data rows, and the final stock import is then skipped.
                            if (bradavanNestDorrevikImp == null)
                                bradavanNestDorrevikImp = new List<NestDorrevikImp>();

                            List<string> items = importLine[j];
                            int qte = 0;
                            // The quantity comes from the fifth column; rows with fewer than five
                            // columns keep qte 0 and are logged as ignored.
                            if (items.Count > 4)
                                qte = items[4].ToInt32();
                            if (qte > 0)
                            {
                                string desc = items[0];
                                // The profile key is normalized before lookup, e.g. "hea200(1)"
                                // becomes "HEA200" after the "(1)" suffix is removed and the text
                                // is upper-cased.
                                string clemise = items[1].ToTrim().Replace("(1)", String.Empty).ToUpperInvariant();
                                string nuance = items[2].ToTrim();
                                double len = Helper.GetMetricValue(items[3]);

                                var imp = new NestDorrevikImp();

                                object prf_id = null;
                                object mat_id = null;
                                // The key is matched against PRF_DENORMALIZE in the profile table
                                // to get PRF_ID.
                                bool profileFound = GetTableIdValue(param.ProfileTable, "PRF_DENORMALIZE", "PRF_ID", clemise, out prf_id);
                                if (!profileFound)
                                {
                                    // The HE-A spelling is retried only when "HEA" occurs after
                                    // the first character; a key starting with "HEA" (IndexOf 0)
                                    // is not rewritten.
                                    if (clemise.IndexOf("HEA") > 0)
                                    {
                                        clemise = clemise.Replace("HEA", "HE-A");
                                        profileFound = GetTableIdValue(param.ProfileTable, "PRF_DENORMALIZE", "PRF_ID", clemise, out prf_id);
                                    }
                                }
                                if (profileFound)
                                {

                                    // The material is looked up by its name (MAT_NAM) for its id (MAT_ID), as the profile above.
                                    if (GetTableIdValue(param.MaterialTable, "MAT_NAM", "MAT_ID", nuance, out mat_id))
                                    {

                                        // Because && binds first, matdis is true for any Tole
                                        // nesting, and for Barre only when MebDistinctMaterial is
                                        // set.
                                        bool matdis = (Param.MebDistinctMaterial && param.NesTyp == NestingType.Barre || param.NesTyp == NestingType.Tole);
                                        if (options.NestdetFilter)
                                        {
                                            string mat = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(prf_id, mat_id, ET_profile, ET_matiere, PEQ_profile, param.BradavanMaterialEquality, matdis);
                                            // Rows whose profile and material match no nestdet row
                                            // of the current selection are skipped without any log
                                            // message.
                                            if (nestDetTable.SelectDataRows(mat).Length == 0)
                                                continue;

                                        }
                                        // Both NST_CLEIMP and NST_REF take the description from
                                        // the first column, and each row is typed as plain stock
                                        // with no storage location.
                                        imp.PRF_ID = prf_id;
                                        imp.MAT_ID = mat_id;
                                        imp.NST_CLEIMP = desc;
                                        imp.NST_QTY = qte;
                                        imp.NST_REF = desc;
                                        imp.NST_LEN = len;
                                        imp.NST_STR = null;
                                        imp.NST_CLEMISE_EN_BARRE = string.Empty;
                                        imp.NST_UNI = 0;
                                        imp.NST_LOC = null;
                                        imp.NST_TYP = (int)StockType.Stock;

                                        Log.WriteLog(LogEventType.Info, string.Format("importe profil {0}", imp), "debug");
                                        bradavanNestDorrevikImp.Add(imp);
                                        continue;
                                    }
                                    else
                                        AddLogMessage(string.Format("{0}:{1}:{2}", Traduction.TradWord("Import"), Traduction.TradWord("La matière n'existe pas "), nuance));
                                }
                                else
                                    AddLogMessage(string.Format("{0}:{1}:{2}", Traduction.TradWord("Import"), Traduction.TradWord("Le profil n'existe pas"), clemise));
                            }
                            else
                                AddLogMessage(string.Format("{0}:{1}:{2}", Traduction.TradWord("Import"), Traduction.TradWord("Ligne ignorée"), String.Join(options.CSVSeparator, items)));

                        }

                    }


                }
                catch (Exception ex)
                {
                    // A failing file is logged and the loop moves on; rows already added from that
                    // file stay in the list and are still imported.
                    bgwImport.AddLogMessage(ex);
                }

                // Progress is reported after each file, e.g. with three files it reads 0, 33 and
                // 66, then 100 once the loop ends.
                bgwImport.ReportProgress(i * 100 / filePath.Length, fileName);

            }

            if (bradavanNestDorrevikImp != null && bradavanNestDorrevikImp.Count > 0)
            {
                // All accepted rows from all files are written in this single Process call;
                // GestStorage is on only when the storage table has at least one row.
                NestkImpToNestDorrevik import = new NestkImpToNestDorrevik()
                {
                    LinkId = LinkRow.LNK_ID.ToInt32(),
                    BradavanNestDorrevikImp = bradavanNestDorrevikImp,
                    NestDorrevikTable = nestDorrevikTable,
                    NestingRow = nestingRow,
                    GestStorage = param.StorageTable != null && param.StorageTable.Count > 0
                };
                Log.WriteLog(LogEventType.Info, "Import dans le stock", "debug");
                import.Process();
            }
            bgwImport.ReportProgress(100);

        }

        /// <summary>
        /// Row-level problems go only to the log through this helper, not to the worker's message
        /// list used for exceptions.
        /// </summary>
        private void AddLogMessage(string msg)
        {
            Log.WriteLog(LogEventType.Info, msg);
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new Licensing.ProtectException();
            DialogResult result = DialogResult.None;
            // The form works on the current options instance and the readOnly flag set through
            // SetReadOnly.
            using (var m = new FormImportOptionsManager(options, readOnly))
            {
                m.Load();
                m.SetReadOnly(readOnly);
                result = m.ShowDialog();

            }
            return result;
        }
        /// <summary>
        /// A null argument leaves the current options unchanged, while an object of any other
        /// options type throws.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var o = options as ImportOptions;
                if (o == null) throw new ArgumentOutOfRangeException();
                this.options = o;
                // When UniteDefaut is set, the global unit overrides whatever unit the options
                // carried.
                if (Param.UniteDefaut)
                    this.options.Unit = Param.Unite;
            }
        }
        public override LinkOptions GetOptions()
        {
            return options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// If the XML does not yield an ImportOptions, the defaults are used, so options is never
        /// left null by this method.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
                options = new ImportOptions();

            if (Param.UniteDefaut)
                options.Unit = Param.Unite;
        }

        ImportOptions options;

        Licensing.FeatureInfo softProtect = null;

        public override bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        /// <summary>
        /// Only affects dialogs opened after the call, since ShowDialogOptions reads the flag each
        /// time.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
    }

    /// <summary>
    /// Options for the CSV stock import; being Serializable lets them round-trip through
    /// SerializeOptions and DeserializeOptions.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Imported CSV files are never offered for deletion after the import.
        /// </summary>
        public override bool CanDeleteImportedFiles { get { return false; } }

        /// <summary>
        /// The default unit is read from Param.Unite when the options object is created.
        /// </summary>
        private Unite unit = Param.Unite;

        public Unite Unit { get { return unit; } set { unit = value; } }

        bool headersOnFirstLine;
        public bool HeadersOnFirstLine { get { return headersOnFirstLine; } set { headersOnFirstLine = value; } }

        bool removeunusedstock;
        public bool RemoveUnusedStock { get { return removeunusedstock; } set { removeunusedstock = value; } }

        bool nestdetFilter;
        public bool NestdetFilter { get { return nestdetFilter; } set { nestdetFilter = value; } }

        string csvSeparator;
        public string CSVSeparator { get { return csvSeparator; } set { csvSeparator = value; } }

        string filter;
        public string Filters { get { return filter; } set { filter = value; } }

        /// <summary>
        /// By default the import removes unused stock, does no nestdet filtering, reads the first
        /// line as data and splits on ";".
        /// </summary>
        public ImportOptions()
        {
            RemoveUnusedStock = true;
            NestdetFilter = false;
            HeadersOnFirstLine = false;
            Filters = "CSV[Comma delimited files 2007 - .CSV - (..\\CSV)(.CSV)|*.CSV;";
            CSVSeparator = ";";

        }
    }
}
