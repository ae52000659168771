using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Lorbevia.ImportProject;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Lorbevia.ImportStock
{
    /// <summary>
    /// Stock importer that reads the ERP inventory and keeps only items whose profile and material
    /// match a detail of the current nesting job.
    /// </summary>
    public class Import : NestDorrevikImport, INestDorrevikImport
    {

        #region Fields - Properties - Constructors

        private bool readOnly;

        private FeatureInfo softProtect;

        private ImportOptions options;

        private bool isDebug = false;

        /// <summary>
        /// Gets a value indicating whether this instance has options.
        /// </summary>
        /// <returns>
        ///   <see langword="true"/> if this instance has options; otherwise, <see langword="false"/>.
        ///   </returns>
        public override bool HasOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Noms de l'importeur.
        /// </summary>
        /// <returns>
        /// Le nom.
        /// </returns>
        public override string Name
        {
            get
            {
                return "Import Stock Lorbevia";
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance use a single file.
        /// </summary>
        /// <returns>
        ///   <see langword="true"/> if this instance is single file; otherwise, <see langword="false"/>.
        ///   </returns>
        public override bool SingleFile
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance look in sub folders.
        /// </summary>
        /// <returns>
        ///   <see langword="true"/> if this instance is look in sub folders; otherwise, <see langword="false"/>.
        ///   </returns>
        public override bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si la debug option est active.
        /// </summary>
        /// <value>
        /// <c>true</c> si [is debug mode]; sinon, <c>false</c>.
        /// </value>
        public bool IsDebugMode { get { return this.isDebug; } set { this.isDebug = value; } }

        /// <summary>
        /// Prime constructeur d'initialisation.
        /// </summary>
        public Import()
        {
            // softProtect stays null when the licence manager is not initialized, so CheckLicense
            // then returns false.
            if (Manager.Initialized) this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            this.options = new ImportOptions();
            Log.WriteLog(LogEventType.DEBUG, Name + ".Import()", "", "");
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true when licensed; when unlicensed it returns true in debug mode and otherwise
        /// throws, so it never returns false.
        /// </summary>
        private bool CheckProtection()
        {
            if (!this.CheckLicense())
            {
                if (this.IsDebugMode)
                {
                    return true;
                }
                else
                {
                    throw new ProtectException();
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the file filter.
        /// </summary>
        /// <returns>
        /// System.String.
        /// </returns>
        public override string GetFileFilter()
        {
            return null;
        }

        /// <summary>
        /// Manages the do work event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                try
                {
                    this.bgwImport.LogEnabled = true;

                    // The throw here cannot fire because CheckProtection throws itself on failure;
                    // an unlicensed run outside debug mode ends in the catch below.
                    if (!CheckProtection()) throw new ProtectException();

                    Log.WriteLog(LogEventType.DEBUG, "Beginning of ImportKLIN.BgwImportDoWork(), IsDebugMode=" + this.IsDebugMode, "", "");

                    // The connection is set globally for the factories below and is closed and
                    // cleared in the outer finally, even on error.
                    ConnectionSQLServer.CurrentConnection = new ConnectionSQLServer(options.Connection);

                    NestDorrevikImportParameters par = this.parameters as NestDorrevikImportParameters;

                    List<NestDorrevikImp> bradavanDorrevikImp = new List<NestDorrevikImp>();

                    List<string> LstprfNam = par.NestDetTable.Select(c => c.PRF_NAM.ToString().Trim()).Distinct().ToList();

                    Equivalence_Table eqpt = null;
                    Equivalence_Table eqmt = null;
                    // && binds tighter than ||, so the equivalence tables load whenever
                    // EquivProfile is on, or when both MebDistinctMaterial and EquivNuance are on;
                    // otherwise they stay null.
                    if (Param.MebDistinctMaterial && Param.EquivNuance == true || Param.EquivProfile == true)
                    {
                        eqpt = Equivalence_Factory.GetEquivProfileForFabjob(this.nestingRow.MEF_ID.ToInt32(0));
                        eqmt = Equivalence_Factory.GetEquivMaterialForFabjob(this.nestingRow.MEF_ID.ToInt32(0));
                    }

                    ProfileEquality_Table peopt = ProfileEquality_Factory.GetAll(null);

                    //Si pas chargé
                    if (par.MaterialEqualityTable == null)
                    {
                        par.MaterialEqualityTable = MaterialEquality_Factory.GetAll();
                        par.BradavanMaterialEquality = new MaterialEqualityList(par.MaterialEqualityTable);
                    };

                    // Parsed as (MebDistinctMaterial and Tole) or Barre, so bar nestings always
                    // verify material equality.
                    bool eqmatVerif = Param.MebDistinctMaterial == true && par.NesTyp == NestingType.Tole || par.NesTyp == NestingType.Barre;
                    // Get the stocks from the ERP
                    LorbeviaInventory_Table t = LorbeviaInventory_Factory.GetAll();

                    Log.WriteLog(LogEventType.DEBUG, "LorbeviaInventory_Row" + t.Count, "", "");
                    foreach (LorbeviaInventory_Row r in t)
                    {
                        NestDorrevikImp nestDorrevikImp = new NestDorrevikImp();

                        // ERP items whose itemNo matches no profile name after trimming are
                        // skipped.
                        Profile_Row rowpro = par.ProfileTable.FirstOrDefault(p => p.PRF_NAM.ToString().Trim() == r.itemNo);
                        if (rowpro == null) continue;
                        nestDorrevikImp.PRF_ID = rowpro.PRF_ID;

                        // Every imported piece gets type 2.
                        nestDorrevikImp.NST_TYP = 2;
                        nestDorrevikImp.NST_REF = r.itemld;
                        // The description is cut to its first 30 characters; a 45-character text
                        // keeps 30, a 12-character one is kept whole.
                        if (!r.description.IsNullOrDbNull()) nestDorrevikImp.NST_CMT2 = r.description.Substring(0, r.description.Length > 30 ? 30 : r.description.Length);
                        nestDorrevikImp.NST_CMT3 = r.tag;
                        nestDorrevikImp.NST_STR = r.tag;
                        nestDorrevikImp.NST_UNI = Unite.Mm;
                        // ERP width and length are in feet and are stored in millimetres, matching
                        // NST_UNI; 10 ft becomes about 3048 mm.
                        nestDorrevikImp.NST_WDT = ConversionFunctions.FeetToMm(r.width);
                        nestDorrevikImp.NST_LOC = r.location;
                        nestDorrevikImp.NST_CST = r.heatNum;
                        nestDorrevikImp.NST_LEN = ConversionFunctions.FeetToMm(r.length);
                        nestDorrevikImp.NST_QTY = r.qty;
                        // Select the corresponding material in the database, the NestDorrevikImp object will be used for the insertion in the TMP_NestDorrevik
                        nestDorrevikImp.MAT_ID = par.MaterialTable.FirstOrDefault(p => p.MAT_NAM.ToString().Trim() == "BASE").MAT_ID;

                        // Create filter for eventual restitionning of equivalence
                        string matFilter = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(nestDorrevikImp.PRF_ID, nestDorrevikImp.MAT_ID, eqpt, eqmt, peopt, par.BradavanMaterialEquality, eqmatVerif);

                        // We check if the material exists in the Nesting list
                        if (par.NestDetTable.SelectDataRows(matFilter).Length > 0)
                        {
                            bradavanDorrevikImp.Add(nestDorrevikImp);
                        }
                    }
                    Log.WriteLog(LogEventType.DEBUG, "End Loop LorbeviaInventory_Row" + t.Count, "", "");




                    // If there are some stock pieces then transfer them in the TMPNESTSTK
                    if (bradavanDorrevikImp.Count > 0)
                    {
                        NestkImpToNestDorrevik Nkimp = new NestkImpToNestDorrevik()
                        {
                            BradavanNestDorrevikImp = bradavanDorrevikImp,
                            NestDorrevikTable = par.NestDorrevikTable,
                            NestingRow = par.NestingRow
                        };
                        // Storage handling is turned off for this transfer.
                        Nkimp.GestStorage = false;
                        Nkimp.Process();

                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and reported through the worker instead of rethrown, so
                    // progress still reaches 100.
                    Log.WriteLog(LogEventType.DEBUG, "Exception" + ex.Message, "", "");
                    Log.WriteLog(LogEventType.DEBUG, "Exception" + ex.StackTrace, "", "");
                    this.bgwImport.AddLogMessage(ex);
                }

                this.bgwImport.ReportProgress(100);
            }
            finally
            {
                if (ConnectionSQLServer.CurrentConnection != null)
                    ConnectionSQLServer.CurrentConnection.CloseConnexion();

                ConnectionSQLServer.CurrentConnection = null;
            }

            Log.WriteLog(LogEventType.DEBUG, "Ending of ImportKLIN.BgwImportDoWork()", "", "");
        }

        /// <summary>
        /// Affiche le dialogue pour les options d'import
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialogOptions()
        {
            var result = DialogResult.None;

            // The options dialog is licence-checked in the same way as the import itself.
            if (!CheckProtection()) throw new ProtectException();

            using (var frm = new FormImportOptionsManager(this.options, this.readOnly))
            {
                if (this.IsDebugMode) frm.SetTitle(this.Name + " " + frm.Form.Text);
                frm.Load();
                result = frm.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Definit la classe d'option.
        /// </summary>
        /// <param name="options">The options.</param>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions localOptions = options as ImportOptions;
                // A non-null options object of another type is rejected; null leaves the current
                // options unchanged.
                if (localOptions == null) throw new ArgumentOutOfRangeException();
                this.options = localOptions;
            }
        }

        /// <summary>
        /// Obtient la classe d'option.
        /// </summary>
        /// <returns></returns>
        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Serializes the options.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Deserializes the options.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public override void DeserializeOptions(string xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            // Falls back to defaults when the XML cannot be read as these options, so options is
            // never left null.
            if (this.options == null) this.options = new ImportOptions();
        }

        /// <summary>
        /// Check la vérification de la licence fonction de la DLL.
        /// </summary>
        /// <returns></returns>
        public override bool CheckLicense()
        {

            if (this.softProtect != null) return this.softProtect.IsValid;

            return false;
        }

        /// <summary>
        /// Sets the read only.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        public ILinkImportResult GetResult()
        {
            return null;
        }
        #endregion
    }
}
