/*
 * Reads stock from semicolon-separated text files into the nesting stock, and writes cutting lists
 * for saved bar nests. The parameter object the framework sets picks the path. When a nest is
 * being saved, every stock row is marked as checked. For bars, the code first gathers profile and
 * grade pairs from the nesting details and the equivalence tables. The user confirms them in two
 * dialogs, the profile descriptions are saved, and then each file line becomes a stock row handed
 * to NestkImpToNestDorrevik. For plates, a form takes over. For a saved bar nest, a cutting list
 * file and a leftover-pieces file are written. One ImportStockOptions instance is shared by
 * serialization, the options dialog and the export.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Storage;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data.Link.Exceptions;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    [System.Reflection.Obfuscation(Exclude = false, Feature = "encodeintegers", ApplyToMembers = true)]
    public class Import : Forms.Plm.Import.Objects.NestDorrevikImport, INestDorrevikIntegration, INestDorrevikImport, IDisposable
    {

        #region NestDorrevikIntegration términos

        /// <summary>
        /// Si hay opciones a configurar
        /// </summary>
        public override bool HasOptions { get { return true; } }

        /// <summary>
        /// Nombre de la interfaz, para mostrar en la lista de importaciones/exportaciones
        /// </summary>
        public override string Name { get { return "Zenrera/Cyrano (*.txt)"; } }

        ///<inheritdoc cref="NestDorrevikImport"/>
        public override bool SingleFile { get { return false; } }
        ///<inheritdoc cref="NestDorrevikImport"/>
        public override bool LookInSubFolders { get { return false; } }

        /// <summary>
        /// Comprobar si la licencia permite utilizar la interfaz
        /// </summary>
        /// <returns></returns>
        public override bool CheckLicense()
        {
            // False whenever Manager was not initialized when this object was built, because
            // softProtect then stays null.
            return softProtect != null && softProtect.IsValid;
        }

        public override void DeserializeOptions(string xml)
        {
            // The result is cast with as, so XML holding another options type, or a failed
            // deserialization, falls back to default options. After this call, options is never
            // null.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportStockOptions)) as ImportStockOptions;
            if (options == null)
                options = new ImportStockOptions();
        }

        public override string GetFileFilter()
        {
            // The filter holds two description|pattern pairs, so the dialog offers text files
            // first and then all files.
            return "Fichier txt (*.txt)|*.txt" + "|Tous les fichiers|*.*";
        }

        public override LinkOptions GetOptions()
        {
           // Returns the live instance. Changes made through it reach SerializeOptions and the
           // output paths built in PerformSaveNest.
           return options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options. An argument of another options type
            // throws instead of replacing them.
            if (options != null)
            {
                ImportStockOptions opt = options as ImportStockOptions;
                if (opt == null)
                    throw new ArgumentOutOfRangeException();
                this.options = opt;
            }
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException((string)null);

            var d = DialogResult.None;
            // The flag set by SetReadOnly is passed to the form. The form is disposed once its
            // dialog closes, and the dialog result is returned.
            using (var form = new FormImportStockOptionsManager(options, readOnly))
            {
                form.Load();
                d = form.ShowDialog();
            }
            return d;
        }

        #endregion

        #region Attributs

        /// <summary>
        /// Changed only by SetReadOnly and read only when the options form is opened.
        /// </summary>
        private bool readOnly = false;

        /// <summary>
        /// Licence soft protect (terminal interface)
        /// </summary>
        private FeatureInfo softProtect;

        #endregion

        #region Constructeur / Destructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public Import()
        {
            // The license is looked up only when Manager is initialized; otherwise CheckLicense
            // returns false for the life of this object.
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];

            // The error collections and default options are created here, so they exist before any
            // deserialization or run.
            impErrors = new SortableBindingList<ImportStockError>();
            impErrorsColumnInfos = new List<ErrorDetailsColumnInfo>();
            options = new ImportStockOptions();
        }

        /// <summary>
        /// As an explicit interface member, this is reached only through IDisposable, for example
        /// by a using block, and it forwards to the base Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// Définir la lecture seule
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Shared by GetOptions, SetOptions, the (de)serialization methods, the options dialog and
        /// PerformSaveNest, which builds both output file paths from Directory and Prefix.
        /// </summary>
        private ImportStockOptions options;

        /// <summary>
        /// Returns the grade equivalences for the job of nestingRow only when both parameter flags
        /// are set. A table with no rows is returned as null, so callers only test for null.
        /// </summary>
        private Equivalence_Table GetMaterialEquivTable()
        {
            Equivalence_Table e = null;
            if (Param.EquivNuance && Param.MebDistinctMaterial)
                e = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32());

            if (e?.Count > 0)
                return e;

            return null;
        }

        /// <summary>
        /// Same as GetMaterialEquivTable for profiles, with a single parameter flag deciding the
        /// lookup; an empty table also becomes null.
        /// </summary>
        private Equivalence_Table GetProfileEquivTable()
        {
            Equivalence_Table e = null;
            if (Param.EquivProfile)
                e = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32());

            if (e?.Count > 0)
                return e;

            return null;
        }

        #endregion

        #region Méthodes surchargées protection native

        /// <summary>
        /// Both the background worker entry and DoWork run the same PerformInterface path.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            PerformInterface(sender, e);
        }

        protected override void DoWork(object sender)
        {
            // The sender is wrapped in new event args, so the synchronous path needs no background
            // worker.
            PerformInterface(sender, new DoWorkEventArgs(sender));
        }



        #endregion

        #region Méthodes surchargées

        /// <summary>
        /// The kind of parameters object picks the work. NestDorrevikImpImportParameters leads to a
        /// save-nest check or a stock import. NestDorrevikExportImportParameters leads to the
        /// cutting list export, reached only when parameters is not a NestDorrevikImportParameters.
        /// Any other object does nothing.
        /// </summary>
        private void PerformInterface(object s, DoWorkEventArgs e)
        {
            if (!CheckLicense())
                throw new ProtectException((string)null);

            var importParameters = parameters as NestDorrevikImportParameters;
            var p = parameters as NestDorrevikImpImportParameters;
            if (p != null)
            {
                // When saving a nest, no file is read: each stock row's checked quantity is set to
                // its full quantity.
                if (p.SavingNest)
                {
                    foreach (var row in p.NestDorrevikTable)
                    {
                        row.NST_CHK = row.NST_QTY;
                    }
                }
                else
                {
                    // Only bar and plate nestings are handled; other types return without doing
                    // anything.
                    switch (p.NesTyp)
                    {
                        case NestingType.Bar:
                            PerformInventoryQryBars(p, s, e);
                            break;
                        case NestingType.Plate:
                            PerformInventoryQryPlates(p, s, e);
                            break;
                    }
                }
            }
            else if (importParameters == null)
            {
                var rp = parameters as NestDorrevikExportImportParameters;
                if (rp != null)
                {
                    PerformSaveNest(rp, s, e);
                }
            }
        }

        /// <summary>
        /// Collects the candidate profile and grade pairs, lets the user confirm them, saves the
        /// profile descriptions, and then parses the files into stock rows. Only e is used among
        /// the parameters. Cancelling either dialog stops the import before anything is written.
        /// </summary>
        private void PerformInventoryQryBars(NestDorrevikImpImportParameters e, object i, DoWorkEventArgs o)
        {
            // Each add below is guarded by IndexOf, so a pair already listed, as PrfMatLen
            // compares, is not added twice.
            List<PrfMatLen> correspondence = new List<PrfMatLen>();
            // The ids gathered here end up in the profile position of PrfMatLen in the grade and
            // material equality blocks.
            List<int> BradavanMatIds = new List<int>();

            ProfileEquality_Table profileEquality = null;
            SP_DataTable dtCorrespondanceTI = null;

            Equivalence_Table equivMatTable = GetMaterialEquivTable();
            Equivalence_Table equivPrfTable = GetProfileEquivTable();
            // The global profile equalities are loaded once and reused for every detail row.
            profileEquality = ProfileEquality_Factory.GetAll();
            // Stays null until the first T-bar detail row needs it; after that, the computed state
            // is reused for all later rows.
            PartBarState? gestionT = null;

            // filePath must hold at least one file, because the link directory is taken from the
            // folder of the first one.
            base.LinkRow.LNK_DIR = Path.GetDirectoryName(filePath[0]);
            foreach (var nestDetRow in nestDetTable)
            {
                // BradavanMatIds is reset for each nesting detail row, so the grade equivalences
                // further down only combine with profile ids found for this same row.
                BradavanMatIds.Clear();
                // The row's own profile and grade always form a candidate pair.
                PrfMatLen pml = new PrfMatLen(nestDetRow.PRF_ID.ToInt32(), nestDetRow.MAT_ID.ToInt32());
                if (correspondence.IndexOf(pml) < 0)
                    correspondence.Add(pml);

                #region Equivalence profilés (affaire)
                if (equivPrfTable != null)
                {
                    // Job equivalence rows match on MEF_ID equal to the profile and on the grade
                    // in MAR_ID or MAO_ID. Their MAT_ID column gives the equivalent profile, which
                    // is paired with the original grade.
                    DataRow[] profileEquiv = equivPrfTable.SelectDataRows("MEF_ID=" + nestDetRow.PRF_ID + " AND (MAR_ID=" + nestDetRow.MAT_ID + " OR MAO_ID=" + nestDetRow.MAT_ID + ")");
                    for (int index = 0; index < profileEquiv.Length; index++)
                    {
                        var profileEquivRow = profileEquiv[index];
                        if (profileEquivRow["MAT_ID"] != DBNull.Value && BradavanMatIds.IndexOf(profileEquivRow["MAT_ID"].ToInt32()) < 0)
                        {
                            BradavanMatIds.Add(profileEquivRow["MAT_ID"].ToInt32());
                            pml = new PrfMatLen(profileEquivRow["MAT_ID"].ToInt32(), nestDetRow.MAT_ID.ToInt32());
                            if (correspondence.IndexOf(pml) < 0)
                                correspondence.Add(pml);
                        }
                    }
                }
                #endregion

                #region Equivalence profilés
                if (profileEquality != null && profileEquality.Count > 0)
                {
                    // Equalities are stored as pairs that can be read in either direction, so rows
                    // with the profile on either side are taken, and the other side is used.
                    DataRow[] profileEquiv = profileEquality.SelectDataRows("PR1_ID=" + nestDetRow.PRF_ID + " or PR2_ID=" + nestDetRow.PRF_ID);
                    for (int index = 0; index < profileEquiv.Length; index++)
                    {
                        var profileEquivRow = profileEquiv[index];
                        int prfId = -1;
                        // For example, with PR1_ID 12 and PR2_ID 30, a detail profile of 30 gives
                        // prfId 12, and a detail profile of 12 gives 30.
                        if (profileEquivRow["PR1_ID"].ToInt32() != nestDetRow.PRF_ID.ToInt32())
                            prfId = profileEquivRow["PR1_ID"].ToInt32();
                        else
                            prfId = profileEquivRow["PR2_ID"].ToInt32();
                        // Ids of zero or less are skipped, and each equivalent profile is added to
                        // BradavanMatIds only once per detail row.
                        if (prfId > 0 && BradavanMatIds.IndexOf(prfId) < 0)
                        {
                            BradavanMatIds.Add(prfId);
                            pml = new PrfMatLen(prfId, nestDetRow.MAT_ID.ToInt32());
                            if (correspondence.IndexOf(pml) < 0)
                                correspondence.Add(pml);
                        }
                    }
                }
                #endregion

                #region Equivalence nuance
                // A grade equivalence only multiplies the profile ids already gathered in
                // BradavanMatIds. If no profile equivalence was found for this row, nothing is added
                // here.
                if (equivMatTable != null)
                {
                    DataRow[] profileEquiv = equivMatTable.SelectDataRows("MAT_ID=" + nestDetRow.MAT_ID);
                    for (int index = 0; index < profileEquiv.Length; index++)
                    {
                        var profileEquivRow = profileEquiv[index];
                        if (profileEquivRow["MEF_ID"] != DBNull.Value)
                        {
                            // With gathered ids {12, 15} and an equivalent grade 7, the pairs (12,
                            // 7) and (15, 7) are added.
                            foreach (int prfId in BradavanMatIds)
                            {
                                pml = new PrfMatLen(prfId, profileEquivRow["MEF_ID"].ToInt32());
                                if (correspondence.IndexOf(pml) < 0)
                                    correspondence.Add(pml);
                            }
                        }
                    }
                }
                #endregion

                #region Equivalence matière matmateq
                if (e.MaterialEqualityTable != null && e.MaterialEqualityTable.Count > 0)
                {
                    // The equality list is built once from the parameters' table and stored back
                    // on e, so later rows and the T-bar block reuse it.
                    if (e.BradavanMaterialEquality == null)
                        e.BradavanMaterialEquality = new MaterialEqualityList(e.MaterialEqualityTable);

                    var matEqu = e.BradavanMaterialEquality.Find(nestDetRow.MAT_ID.ToInt32());
                    if (matEqu != null)
                    {
                        foreach (var matId in matEqu.BradavanMaterialId)
                        {
                            foreach (var prfId in BradavanMatIds)
                            {
                                pml = new PrfMatLen(prfId, matId);
                                if (correspondence.IndexOf(pml) < 0)
                                    correspondence.Add(pml);
                            }
                        }
                    }
                }
                #endregion

                #region Correspondance barres en T / barres en I
                if (nestDetRow.IsT())
                {
                    if (gestionT is null)
                    {
                        GestionT gestionTChecked = new GestionT(null);
                        gestionTChecked.NestdetTable = nestDetTable;
                        // The state is computed from the whole nestDetTable, not from the current
                        // row, so every T row sees the same value.
                        gestionT = gestionTChecked.GetGestionT();
                    }
                    if (gestionT == PartBarState.T)
                    {
                        // The T-to-I table is loaded only on the first T row that needs it.
                        if (dtCorrespondanceTI is null)
                            dtCorrespondanceTI = Profile_Factory.GetCorrespondanceTAndI();
                        DataRow[] profileEquiv = dtCorrespondanceTI.Select("PRF_ID=" + nestDetRow.PRF_ID);
                        for (int index = 0; index < profileEquiv.Length; index++)
                        {
                            var profileEquivRow = profileEquiv[index];
                            pml = new PrfMatLen(profileEquivRow["PRF_ID_I"].ToInt32(), nestDetRow.MAT_ID.ToInt32());
                            if (correspondence.IndexOf(pml) < 0)
                                correspondence.Add(pml);

                            #region Equivalence nuance
                            if (equivMatTable != null)
                            {
                                DataRow[] equivMatRows = equivMatTable.SelectDataRows("MAT_ID=" + nestDetRow.MAT_ID);
                                for (int indexMat = 0; indexMat < equivMatRows.Length; indexMat++)
                                {
                                    var equivMatRow = equivMatRows[indexMat];
                                    if (equivMatRow["MEF_ID"] != DBNull.Value)
                                    {
                                        pml = new PrfMatLen(profileEquivRow["PRF_ID_I"].ToInt32(), equivMatRow["MEF_ID"].ToInt32());
                                        if (correspondence.IndexOf(pml) < 0)
                                            correspondence.Add(pml);
                                    }
                                }
                            }
                            #endregion

                            #region Equivalence matière matmateq
                            if (e.MaterialEqualityTable != null && e.MaterialEqualityTable.Count > 0)
                            {
                                if (e.BradavanMaterialEquality == null)
                                    e.BradavanMaterialEquality = new MaterialEqualityList(e.MaterialEqualityTable);

                                var matEquT = e.BradavanMaterialEquality.Find(nestDetRow.MAT_ID.ToInt32());
                                if (matEquT != null)
                                {
                                    foreach (var matId in matEquT.BradavanMaterialId)
                                    {
                                        pml = new PrfMatLen(profileEquivRow["PRF_ID_I"].ToInt32(), matId);
                                        if (correspondence.IndexOf(pml) < 0)
                                            correspondence.Add(pml);
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }

            foreach (PrfMatLen prfMatLen in correspondence)
            {
                // PrfNam comes from the profile name and CorPrf from its description. An empty
                // description makes the profile its own correspondence.
                prfMatLen.PrfNam = profileTable.Where(r => r.PRF_ID.ToInt32() == prfMatLen.PrfId).Select(r => r.PRF_NAM.ToString()).FirstOrDefault();
                prfMatLen.CorPrf = profileTable.Where(r => r.PRF_ID.ToInt32() == prfMatLen.PrfId).Select(r => r.PRF_DES.ToString()).FirstOrDefault();
                if (string.IsNullOrEmpty(prfMatLen.CorPrf))
                {
                    prfMatLen.CorPrfId = prfMatLen.PrfId;
                    prfMatLen.CorPrf = prfMatLen.PrfNam;
                }
                else
                {
                    // CorPrfId becomes the id of the profile whose name equals the description, or
                    // 0 when none matches. For example, profile 12 with description B, and profile
                    // 20 named B, give CorPrfId 20.
                    prfMatLen.CorPrfId = profileTable.Where(r => r.PRF_NAM.ToString() == prfMatLen.CorPrf).Select(r => r.PRF_ID.ToInt32()).FirstOrDefault();
                }

                // Grades follow the same rule, using the material name and description.
                prfMatLen.MatNam = materialTable.Where(r => r.MAT_ID.ToInt32() == prfMatLen.MatId).Select(r => r.MAT_NAM.ToString()).FirstOrDefault();
                prfMatLen.CorMat = materialTable.Where(r => r.MAT_ID.ToInt32() == prfMatLen.MatId).Select(r => r.MAT_DES.ToString()).FirstOrDefault();
                if (string.IsNullOrEmpty(prfMatLen.CorMat))
                {
                    prfMatLen.CorMatId = prfMatLen.MatId;
                    prfMatLen.CorMat = prfMatLen.MatNam;
                }
                else
                {
                    prfMatLen.CorMatId = materialTable.Where(r => r.MAT_NAM.ToString() == prfMatLen.CorMat).Select(r => r.MAT_ID.ToInt32()).FirstOrDefault();
                }
            }

            // The profile dialog runs first, then the grade dialog, and both work on the same
            // correspondence list. Any result other than OK ends the import.
            var result = DialogResult.None;
            using (var form = new FormCorrespondanceProfilManager(profileTable, correspondence))
            {
                form.Load();
                result = form.ShowDialog();

            }
            if (result != DialogResult.OK)
                return;

            result = DialogResult.None;
            using (var form = new FormCorrespondanceNuanceManager(materialTable, correspondence))
            {
                form.Load();
                result = form.ShowDialog();

            }
            if (result != DialogResult.OK)
                return;

            foreach (PrfMatLen prfMatLen in correspondence)
            {
                // Each pair's CorPrf is written back as its profile's description, so when several
                // pairs share a profile, the last one wins. FactorySave then stores the whole
                // table.
                profileTable.Where(pr => pr.PRF_ID.ToInt32(-1) == prfMatLen.PrfId).FirstOrDefault().PRF_DES = prfMatLen.CorPrf;
            }
            profileTable.FactorySave(true);

            List<NestDorrevikImp> dorrevikImpList = new List<NestDorrevikImp>();
            // Columns used are 0 for the profile text, 1 for the grade text, 2 for length, 5 for
            // quantity and 6 for project name. An optional column 8 is appended to the comment.
            for (int bar = 0; bar < filePath.Length; bar++)
            {
                string file = filePath[bar];
                // The reader is opened outside the try, so a file that cannot be opened ends the
                // whole import.
                StreamReader sr = new StreamReader(file);
                while (!sr.EndOfStream)
                {
                    // Each line has its own try, so a line with too few fields or a bad number is
                    // logged and skipped, and reading continues.
                    try
                    {
                        var textRow = sr.ReadLine();
                        var field = textRow.Split(new char[] { ';', '\n', '\r' });
                        // The profile and grade texts are matched separately against the confirmed
                        // correspondences, taking the first match. A line whose profile or grade
                        // is not listed is skipped without a log entry.
                        var profile = correspondence.Where(r => r.CorPrf == field[0]).FirstOrDefault();
                        var material = correspondence.Where(r => r.CorMat == field[1]).FirstOrDefault();
                        if (profile != null && material != null)
                        {
                            double length = field[2].ToDouble();
                            int stockQty = field[5].ToInt32();
                            string projectName = field[6];
                            string reference;
                            // For C:\stock\BL_4711.txt, the reference is 4711. If only the folder
                            // holds an underscore, the name lookup returns -1 and Substring(0)
                            // keeps the whole name.
                            if (file.IndexOf("_") >= 0)
                                reference = Path.GetFileNameWithoutExtension(file).Substring(Path.GetFileNameWithoutExtension(file).IndexOf("_") + 1);
                            else
                                reference = Path.GetFileNameWithoutExtension(file);

                            // COM_ID is set only when the project lookup returns a positive id;
                            // otherwise it is left as the row's default.
                            var projectId = NormeLin.Base.Project.Project_Factory.GetProjectId(1, projectName);
                            NestDorrevikImp nestDorrevikRow = new NestDorrevikImp();
                            nestDorrevikRow.PRF_ID = profile.PrfId;
                            nestDorrevikRow.MAT_ID = material.MatId;
                            if (projectId > 0)
                                nestDorrevikRow.COM_ID = projectId;
                            nestDorrevikRow.NST_LEN = length;
                            nestDorrevikRow.NST_UNI = 0;
                            // The type is 0 when the project column is empty and 8 when it is
                            // filled.
                            nestDorrevikRow.NST_TYP = projectName == "" ? 0 : 8;
                            nestDorrevikRow.NST_QTY = stockQty;
                            // PerformSaveNest later splits NST_CMT1 on the pipe, so the text after
                            // it goes out as the last column of that bar's header line.
                            nestDorrevikRow.NST_CMT1 = material.CorMat;
                            if (field.Length > 8)
                                nestDorrevikRow.NST_CMT1 = nestDorrevikRow.NST_CMT1 + "|Pds = " + field[8];
                            nestDorrevikRow.NST_CMT2 = projectName;
                            // NST_CMT3 keeps the file's profile text only when it differs from the
                            // profile's own name.
                            if (profile.CorPrf != profile.PrfNam)
                                nestDorrevikRow.NST_CMT3 = profile.CorPrf;
                            nestDorrevikRow.NST_REF = reference;

                            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, string.Format("{0}", nestDorrevikRow), "", "");
                            dorrevikImpList.Add(nestDorrevikRow);
                        }
                    }
                    catch(Exception ex) 
                    {
                        Log.WriteLog(ex, "", "", false);                    
                    }

                }
                sr.Close();
                sr.Dispose();
            }

            // Nothing is sent when no line matched. Storage handling is switched on only when the
            // parameters carry a non-empty storage table.
            if (dorrevikImpList != null && dorrevikImpList.Count > 0)
            {
                var dorrevikArchive = new NestkImpToNestDorrevik();
                dorrevikArchive.LinkId = base.LinkRow.LNK_ID.ToInt32();
                dorrevikArchive.GestStorage = e.StorageTable != null && e.StorageTable.Count > 0;
                dorrevikArchive.BradavanNestDorrevikImp = dorrevikImpList;
                dorrevikArchive.NestDorrevikTable = nestDorrevikTable;
                dorrevikArchive.NestingRow = nestingRow;
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "Update stock", "", "");
                dorrevikArchive.Process();
            }
        }

        private void PerformInventoryQryPlates(NestDorrevikImpImportParameters e, object i, DoWorkEventArgs o)
        {
            var result = DialogResult.None;
            // All plate work is done by the form, using the selected files and the parameters; its
            // dialog result is not used.
            using (var form = new FormImportPlateManager(filePath, e))
            {
                form.Load();
                result = form.ShowDialog();
            }
        }

        /// <summary>
        /// Runs only outside delete mode and for a nesting whose NES_TYP is 1. nesId holds NES_BON
        /// and names both files, while nestId holds NES_ID and selects the bars.
        /// </summary>
        private void PerformSaveNest(NestDorrevikExportImportParameters e, object i, DoWorkEventArgs o)
        {
            if (e != null && !e.ModeDelete)
            {
                if (e.OptimizeCuttingViewTable != null && e.OptimizeCuttingViewTable.NestingRow != null && e.OptimizeCuttingViewTable.NestingRow.NES_TYP.ToInt32() == 1)
                {
                    int nesId = e.OptimizeCuttingViewTable.NestingRow.NES_BON.ToInt32();
                    var nestId = e.OptimizeCuttingViewTable.NestingRow.NES_ID.ToInt32();
                    // Keeps the cutting rows of this nest that are not of type Lam and whose bar
                    // has a positive WS_ID.
                    var barList = e.OptimizeCuttingViewTable.OfType<OptimizeCuttingViewRow>().Select(ocvi => ocvi as OptimizeCutting).Where(oc =>
                    {
                        return (oc != null && nestId == oc.NestBarRow?.NES_ID.ToInt32() && oc.StockType != StockType.Lam && oc?.NestBarRow?.WS_ID.ToInt32() > 0);
                    }).ToList();
                    // The file is overwritten, not appended, and written in code page 1250.
                    using (var sw = new StreamWriter(Path.Combine(options.Directory, options.Prefix + nesId.ToString() + ".txt"), false, Encoding.GetEncoding(1250)))
                    {
                        foreach (var optimizeCutting in barList)
                        {
                            // The nest bar is found by BAR_IDT within this nest with a non-zero
                            // WS_ID. The workstation, stock row and profile are then looked up in
                            // a chain from it.
                            var row = e.OptimizeCuttingViewTable.NestBarTable.Where(nbr => nbr.BAR_IDT.ToInt32() == optimizeCutting.BAR_IDT.ToInt32() && nbr.NES_ID.ToInt32() == nestId && nbr.WS_ID.ToInt32() != 0).FirstOrDefault();
                            var ws = e.OptimizeCuttingViewTable.WsTable.Where(wsr => wsr.WS_ID.ToInt32(-1) == row.WS_ID.ToInt32()).FirstOrDefault();
                            var dorrevik = e.OptimizeCuttingViewTable.NestDorrevikTable.Where(nsr => nsr.NST_ID.ToInt32(-1) == row.NST_ID.ToInt32()).FirstOrDefault();
                            var profile = e.OptimizeCuttingViewTable.ProfileTable.Where(pr => pr.PRF_ID.ToInt32(-1) == dorrevik.PRF_ID.ToInt32()).FirstOrDefault();
                            // NST_CMT1 is split on pipes. The first part goes out as the
                            // grade column and the second part, if any, as the last column.
                            var field = dorrevik.NST_CMT1.ToString().Split('|');
                            // The header line's columns are: file name, BAR_IDT, workstation,
                            // today's date, profile description (or name when the description is
                            // empty), grade, length, bar quantity, weight, offcut, reference and
                            // comment tail. Weight is PRF_PDS × length / 1000, so 20.5 and 6000
                            // give 123. Numbers are rounded to whole values.
                            sw.WriteLine((options.Prefix + nesId.ToString()) + ";" + row.BAR_IDT + ";" + ws.WS_NAM + ";" + DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + ";" + (profile.PRF_DES.ToString() != "" ? profile.PRF_DES : profile.PRF_NAM) + ";" + field[0] + ";" + dorrevik.NST_LEN.ToDouble().ToString("0.", CultureInfo.InvariantCulture) + ";" + row.BAR_QTY + ";" + (profile.PRF_PDS.ToDouble() * dorrevik.NST_LEN.ToDouble() / 1000.0).ToString("0.", CultureInfo.InvariantCulture) + ";" + row.BAR_CHU.ToDouble().ToString("0.", CultureInfo.InvariantCulture) + ";" + dorrevik.NST_REF + ";" + (field.Length > 1 ? field[1] : ""));
                            List<NestItem_Row> items = new List<NestItem_Row>();
                            // Items are grouped by NED_ID and BAR_IDS, keeping the first of each
                            // group, and ordered by ITM_ORD. An item with BAR_IDS is replaced by
                            // the items of that other bar, one per NED_ID.
                            var barItems = e.OptimizeCuttingViewTable.NestItemTable.Select("BAR_ID=" + row.BAR_ID.ToString()).GroupBy(lh => new { NED_ID = lh.NED_ID, BAR_IDS = lh.BAR_IDS }).Select(li => li.FirstOrDefault()).ToList().OrderBy(it => it.ITM_ORD);
                            foreach (var nestItem in barItems)
                            {
                                if (nestItem.BAR_IDS != DBNull.Value)
                                {
                                    var subItems = e.OptimizeCuttingViewTable.NestItemTable.Select("BAR_ID=" + nestItem.BAR_IDS.ToString());
                                    var firstSubItems = subItems.GroupBy(lk => lk.NED_ID).Select(lr => lr.FirstOrDefault());
                                    items.AddRange(firstSubItems.ToList());
                                }
                                else
                                    items.Add(nestItem);
                            }
                            var pieceCount = 1;
                            // Pieces with the highest ITM_SUP come first, then by the absolute
                            // value of ITM_ORD.
                            var orderedItems = items.OrderByDescending(lt => lt.ITM_SUP).ThenBy(lt => Math.Abs(lt.ITM_ORD.ToInt32()));
                            foreach (var nestItem in orderedItems)
                            {
                                var nd = e.OptimizeCuttingViewTable.NestDetTable.Select("NED_ID=" + nestItem.NED_ID.ToString()).FirstOrDefault();
                                var nd2 = e.OptimizeCuttingViewTable.NestItemTable.Select("BAR_ID=" + nestItem.BAR_ID.ToString() + "AND NED_ID=" + nestItem.NED_ID.ToString());
                                // The piece quantity sums every item row of that detail on this
                                // bar. The written count multiplies it by the bar quantity, so 3
                                // and 2 give 6.
                                int qte = nd2.Sum(p => p.ITM_QTY.ToInt32());
                                sw.WriteLine(nd.COM_NAM + ";" + nd.FAS_NAM + ";" + nd.JOB_NAM + ";" + nd.PCE_NAM + ";" + (qte * row.BAR_QTY.ToInt32()) + ";" + nd.PCE_LEN.ToDouble().ToString("0.", CultureInfo.InvariantCulture) + ";" + nd.PCE_PDS.ToDouble().ToString("0.", CultureInfo.InvariantCulture) + ";" + nd.PCE_CMT1);
                                pieceCount += qte;
                            }
                            // BAR_TPS is divided by 60 to give hours, so 90 becomes 1.5.
                            sw.WriteLine("Total: {0} pièce(s); temps total estimé: {1}h", pieceCount, row["BAR_TPS"].ToDouble() / 60.0);
                            sw.WriteLine();
                        }
                    }

                    // Detail rows still needing pieces carry NED_QTY minus QTY_USE, so 10 and 7
                    // give 3. Rows at zero or below are dropped.
                    var remaining = e.OptimizeCuttingViewTable.NestDetTable.Select().Select(nd => (notUse: nd, qty: nd.NED_QTY.ToInt32() - nd.QTY_USE.ToInt32())).Where((nd) => (nd.qty > 0)).ToList();
                    var lamBars = e.OptimizeCuttingViewTable.OfType<OptimizeCuttingViewRow>().Select(ocvi => ocvi as OptimizeCutting).Where(r => r != null && nestId == r.NestBarRow?.NES_ID.ToInt32() && r.StockType == StockType.Lam);
                    // Items on Lam bars of this nest count ITM_QTY × BAR_QTY, so 2 and 4 give 8.
                    // They are then joined to their detail rows by NED_ID.
                    var lamItems = lamBars.Join(e.OptimizeCuttingViewTable.NestItemTable, bar => bar.NestBarRow.BAR_ID.ToInt32(), nir => nir.BAR_ID.ToInt32(), (bar, nir) =>
                    {
                        return (nestItemRow: nir, qty: ((OptimizeCuttingViewRow)bar).BAR_QTY.ToInt32());
                    });
                    var lamPieces = lamItems.Join(e.OptimizeCuttingViewTable.NestDetTable.Select(), nir => nir.nestItemRow.NED_ID.ToInt32(), ndr => ndr.NED_ID.ToInt32(), (nir, ndr) =>
                    {
                        return (notUse: ndr, qty: nir.nestItemRow.ITM_QTY.ToInt32() * nir.qty);
                    });

                    // A detail row can appear twice in this list: once for its unused quantity and
                    // once for its pieces on Lam bars.
                    remaining.AddRange(lamPieces.ToList());
                    // The second file is written only when some entry remains.
                    if (remaining.Count > 0)
                    {
                        bool first = true;
                        using (var sw2 = new StreamWriter(Path.Combine(options.Directory, "Outils_" + nesId.ToString() + ".txt"), false, Encoding.GetEncoding(1250)))
                        {
                            foreach (var item in remaining)
                            {
                                // The header comes from the first entry only: project, drawing
                                // name, drawing description and date, followed by five blank
                                // lines.
                                if (first)
                                {
                                    sw2.WriteLine(item.notUse.COM_NAM);
                                    sw2.WriteLine(item.notUse.DWG_NAM);
                                    sw2.WriteLine(item.notUse.DWG_DES);
                                    sw2.WriteLine(DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                                    sw2.WriteLine("");
                                    sw2.WriteLine("");
                                    sw2.WriteLine("");
                                    sw2.WriteLine("");
                                    sw2.WriteLine("");
                                    first = false;
                                }

                                // Each entry is written as piece name, profile description,
                                // quantity, length, grade name, piece description and a trailing
                                // semicolon. The profile is looked up in e.ProfileTable.
                                sw2.WriteLine(item.notUse.PCE_NAM + ";" + e.ProfileTable.Where(pr => pr.PRF_ID.ToInt32() == item.notUse.PRF_ID.ToInt32()).FirstOrDefault().PRF_DES + ";" + item.qty + ";" + item.notUse.PCE_LEN + ";" + item.notUse.MAT_NAM + ";" + item.notUse.PCE_DES + ";");

                            }

                        }
                    }
                }
            }
        }

        #endregion
    }
}
