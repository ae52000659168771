/*
 * Imports selected nesting stock records into a nesting by filtering them against the nesting's
 * detail rows and passing the matches on for storage and transfer. The options live in one
 * ImportOptions instance. The options dialog edits it, and SetOptions or DeserializeOptions
 * replace it; in each replacement case the unit is forced to Param.Unite when Param.UniteDefaut is
 * set. BgwImportDoWork is the background worker's work handler. It asks the user to pick nestings
 * and loads their stock rows. It keeps each row whose profile, material and treatment match the
 * detail rows. It then runs storage handling when storage rows exist, and finally converts the
 * kept rows through NestkImpToNestDorrevik.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Storage;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Plm.NestDorrevik_Import;
using VelviLor;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Stock.NestingImport
{
    [LinkObjectInfo(0)]
    public class Import : NestDorrevikImport
    {
        #region properties

        public override bool HasOptions => false;
        public override string Name => "Import nesting";
        public override bool SingleFile => false;
        public override bool LookInSubFolders => false;

        /// <summary>
        /// Passed to the options dialog so it can be opened without allowing edits; changed only
        /// through SetReadOnly.
        /// </summary>
        bool _AsReadOnly = false;
        /// <summary>
        /// Current import options; replaced by SetOptions and DeserializeOptions, and left
        /// unchanged when SetOptions receives null.
        /// </summary>
        protected ImportOptions options;

        #endregion

        #region constructors

        public Import()
        {
            options = new ImportOptions();

            // The error list and its column descriptions start empty; BgwImportDoWork adds a
            // translated "Column" column before importing.
            impErrorsColumnInfos = new List<ErrorDetailsColumnInfo>();
            impErrors = new SortableBindingList<ImportStockError>();
        }
        #endregion

        #region public methode
        public override string GetFileFilter()
        {
            return null;
        }
        /// <summary>
        /// Opens the import options dialog box.
        /// </summary>
        /// <returns>Returns the DialogResult.</returns>
        public override DialogResult ShowDialogOptions()
        {
            // CheckLicense in this class always returns true, so this guard only has effect in a
            // subclass that overrides it.
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult result = DialogResult.None;

            // The dialog manager receives the current options and the read-only flag, and is
            // disposed as soon as the modal dialog closes.
            using (FormImportOptionsManager formManager = new FormImportOptionsManager(options, _AsReadOnly))
            {
                formManager.Load();
                result = formManager.ShowDialog();
            }
            return result;
        }
        public override void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and keeps the current options; an argument of any type
            // other than ImportOptions throws ArgumentOutOfRangeException.
            if (options != null)
            {

                ImportOptions importOptions = options as ImportOptions;
                if (importOptions == null)
                    throw new ArgumentOutOfRangeException();

                this.options = importOptions;

                // When the global default unit is enabled, it overrides whatever unit the supplied
                // options carried.
                if (Param.UniteDefaut == true)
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

        public override void DeserializeOptions(string xml)
        {
            // The as cast turns a result of any other type into null, so a null or foreign result
            // falls back to fresh default options instead of leaving options null.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
                options = new ImportOptions();


            // Applied after deserialization so that a stored unit never wins over the enforced
            // global default.
            if (Param.UniteDefaut == true)
                options.Unit = Param.Unite;
        }
        public override bool CheckLicense()
        {
            return true;
        }
        public void SetReadOnly(bool value)
        {
            _AsReadOnly = value;
        }

        #endregion

        #region protected method

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense())
                throw new ProtectException();

            int[] selectedNestings = null;
            // The nesting selection dialog is shown through bgwImport.InvokMethod and is seeded
            // with the current nesting's id and type; selectedNestings stays null unless the user
            // confirms with OK.
            bgwImport.InvokMethod(() =>
            {
                using (FormSelectNestingsManager formManager = new FormSelectNestingsManager(nestingRow.NES_ID.ToInt32(), nestingRow.NES_TYP.ToEnumType<NestingType>()))
                {
                    formManager.Load();
                    if (formManager.ShowDialog() == DialogResult.OK)
                        selectedNestings = formManager.SelectedNestings;
                }

            });
            // Closing the dialog without OK, or selecting no nesting, ends the work without
            // importing anything.
            if (selectedNestings != null && selectedNestings.Length > 0)
            {
                Neststk_Table nestingSelect = Neststk_Factory.GetByNesIds(selectedNestings);

                // The code below uses parame without a null check, so parameters must be a
                // NestDorrevikImportParameters here.
                NestDorrevikImportParameters parame = parameters as NestDorrevikImportParameters;
                bgwImport.LogEnabled = true;
                int currentRow = 0, progress = 0;
                showErrorLog = options.ShowErrorLog;

                impErrorsColumnInfos.Add(new ErrorDetailsColumnInfo() { Name = "Column", Text = ValvoNia.Base.Traduction.TradWord("Colonne"), Width = 200 });


                bgwImport.ReportProgress(0);

                List<NestDorrevikImp> nstskimp = new List<NestDorrevikImp>();

                foreach (Neststk_Row neststkRow in nestingSelect)
                {
                    try
                    {
                        // Checked once per stock row; cancelling returns immediately, so the rows
                        // collected so far are neither stored nor transferred.
                        if (bgwImport.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        NormeLin.Base.Equivalence.Equivalence_Table dtProfilEquivaleced = null, dtMaterialEquivaleced = null;
                        // Equivalence tables for the nesting's fabrication job are loaded only
                        // when profile equivalence is on, or when distinct materials apply to this
                        // nesting type and shade equivalence is on; otherwise both stay null.
                        if ((((Param.MebDistinctMaterial && parame.NesTyp == NestingType.Metal) || (Param.MetDistinctMaterial && parame.NesTyp == NestingType.Electromenager)) && Param.EquivNuance == true) || Param.EquivProfile == true)
                        {
                            dtProfilEquivaleced = NormeLin.Base.Equivalence.Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32());
                            dtMaterialEquivaleced = NormeLin.Base.Equivalence.Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32());
                        }


                        NormeLin.Base.ProfileEquality.ProfileEquality_Table dtEqualityProfile = NormeLin.Base.ProfileEquality.ProfileEquality_Factory.GetAll();
                        // Material equality data is loaded once and cached on the parameters, so
                        // later stock rows reuse it.
                        if (parame.MaterialEqualityTable == null)
                        {
                            parame.MaterialEqualityTable = NormeLin.Base.MaterialEquality.MaterialEquality_Factory.GetAll();
                            parame.BradavanMaterialEquality = new MaterialEqualityList(parame.MaterialEqualityTable);
                        }


                        NestDorrevikImp dorrevik = new NestDorrevikImp(neststkRow);

                        // uniteTraitement requires the material to match as well as the profile;
                        // allTreatment applies to metal nestings only and additionally requires
                        // the treatment to match.
                        bool uniteTraitement = (Param.MebDistinctMaterial && parame.NesTyp == NestingType.Metal) || (Param.MetDistinctMaterial && parame.NesTyp == NestingType.Electromenager) ? true : false;
                        bool allTreatment = (Param.MebDistinctTreatment && parame.NesTyp == NestingType.Metal) ? true : false;

                        // Builds a row filter that selects detail rows whose profile and material
                        // are equal or equivalent to this stock row's.
                        var filter = NormeLin.Base.Equivalence.Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(dorrevik.PRF_ID, dorrevik.MAT_ID, dtProfilEquivaleced, dtMaterialEquivaleced, dtEqualityProfile, parame.BradavanMaterialEquality, uniteTraitement);

                        bool isExist = false;
                        if (parame.NesTyp != NestingType.Electromenager)
                        {
                            // The set removes duplicate profile, material and treatment triples
                            // taken from U and Z category detail rows, so each triple is looked up
                            // only once.
                            HashSet<Tuple<int, int, int>> profilAVecTrait = new HashSet<Tuple<int, int, int>>();

                            foreach (var nes in nestDetTable)
                            {
                                if (nes.PRF_CAT.ToProfileCategory() == Profile_Category.U || nes.PRF_CAT.ToProfileCategory() == Profile_Category.Z)
                                {
                                    profilAVecTrait.Add(new Tuple<int, int, int>(nes.PRF_ID.ToInt32(), nes.MAT_ID.ToInt32(), nes.TRT_ID.ToInt32()));
                                }
                            }
                            foreach (Tuple<int, int, int> item in profilAVecTrait)
                            {
                                // For each triple, the profile lookup is queried with its profile
                                // id. A returned PRF_ID equal to the stock profile is a match once
                                // the material and treatment checks required by the flags also
                                // pass. For example, with both flags false, any returned PRF_ID
                                // equal to the stock row's profile sets isExist.
                                using (var profilAvecTrait = Profile_Factory.drProfileIForT(new List<int>() { item.Item1 }))
                                {
                                    while (profilAvecTrait.Read())
                                    {
                                        if (dorrevik.PRF_ID.ToInt32() == profilAvecTrait["PRF_ID"].ToInt32())
                                        {
                                            if (!uniteTraitement || dorrevik.MAT_ID.ToInt32() == item.Item2)
                                            {
                                                if (!allTreatment || dorrevik.TRT_ID.ToInt32() == item.Item3)
                                                {
                                                    isExist = true;
                                                    if (isExist)
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For this nesting type, an R category stock profile also matches Y
                            // category profiles with the same PRF_A. Their equivalence filters are
                            // appended to the existing filter.
                            Profile_Row profileRow = profileTable.FirstOrDefault(p => p.PRF_ID.ToInt32() == dorrevik.PRF_ID.ToInt32());
                            if (profileRow.GetCategory() == Profile_Category.R)
                            {
                                foreach (Profile_Row profile in profileTable.Where(p => p.GetCategory() == Profile_Category.Y && p.PRF_A.ToInt32() == profileRow.PRF_A.ToInt32()))
                                {
                                    filter = filter + "" + NormeLin.Base.Equivalence.Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(profile.PRF_ID, dorrevik.MAT_ID.ToInt32(), dtProfilEquivaleced, dtMaterialEquivaleced, dtEqualityProfile, parame.BradavanMaterialEquality, uniteTraitement);
                                }
                                filter = "" + filter + "";
                            }
                        }

                        // Treatment becomes an extra And condition, and a null, DBNull or empty
                        // treatment is matched as "TRT_ID is null". For example, a TRT_ID of 7
                        // appends "TRT_ID = 7".
                        if (allTreatment)
                        {
                            filter += " And ";

                            if (!CompareFunctions.NullOrDbNull(dorrevik.TRT_ID))
                                if (dorrevik.TRT_ID.ToString() != "")
                                    filter = filter + "TRT_ID = " + dorrevik.TRT_ID.ToString();
                                else
                                    filter += "TRT_ID is null";
                            else
                                filter += "TRT_ID is null";
                        }
                        // A stock row is kept when the filter selects any detail row or when the
                        // U/Z profile lookup found a match.
                        if (nestDetTable.SelectDataRows(filter).Length != 0 || isExist)
                        {
                            nstskimp.Add(dorrevik);
                        }
                    }
                    catch (Exception err)
                    {
                        // A failing row is logged and skipped; the loop continues and the row
                        // still counts toward progress.
                        bgwImport.AddLogMessage(err);
                    }
                    currentRow++;
                    // Progress is reported only when the integer percentage changes. With 3 rows
                    // it goes 33, 66, 100, followed by the final 100 reported after the loop.
                    int currentPercent = (int)(((double)currentRow / nestingSelect.Count) * 100);
                    if (progress != currentPercent)
                    {
                        progress = currentPercent;

                        bgwImport.ReportProgress(progress);
                    }
                }
                bgwImport.ReportProgress(100);

                // Storage handling runs only when the parameters carry storage rows; if it returns
                // false, the work is cancelled and nothing is transferred.
                if (parame.StorageTable.Count > 0)
                {
                    if (!new GestStorage
                    {
                        StorageTable = parame.StorageTable,
                        LocationTable = parame.LocationTable,
                        BradavanNstDorrevikImp = nstskimp,
                        BackgroundworkerForm = sender as BackGroundWorkerForm

                    }.Process())
                    {
                        e.Cancel = true;

                        return;
                    }
                }
                // Converts the kept rows into the nesting's table; GestStorage tells the converter
                // whether storage rows were present.
                new NestkImpToNestDorrevik
                {
                    BradavanNestDorrevikImp = nstskimp,
                    NestDorrevikTable = parame.NestDorrevikTable,
                    NestingRow = parame.NestingRow,
                    GestStorage = parame.StorageTable.Count > 0
                }.Process();
            }
        }

        #endregion
    }
}
