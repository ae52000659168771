/*
 * Imports bar and plate stock from a SOAP stock service into the stock table of a nesting.
 * ShowFormImport shows the import dialog and, on OK, hands the nesting parameters and the dialog
 * to BgwFormProcessDoWork on a background-worker form. That handler gathers the profile, material
 * and paint triples the nesting's detail rows need (FillRequestedEntityList) and queries the
 * service once per configured warehouse (GetBars). It then maps the returned names to table ids
 * (GetTableIdValue), stages NestDorrevikImp records and writes them through
 * NestkImpToNestDorrevik. The options object supplies the site, warehouses, plate widths, service
 * URL and an optional XML response that is used instead of calling the service; the request and
 * response debug strings build up across calls and are logged at the end of a run for the flagged
 * user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Link;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Storage;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms;
using VelviLor;
using Licensing = VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using ValvoNia.Base.Tools;
using NormeLin.Base;
using NormeLin.Base.Profile;
using Jalvavel.Interfaces.Plm.NestDorrevik_Import;
using Jalvavel.Interfaces.Dalsanix.FabjobExport.File;
using Jalvavel.Interfaces.Dalsanix.Service;
using Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request;
using Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response;

namespace Jalvavel.Interfaces.Dalsanix.StockImport
{
    public class Import : INestDorrevikImport, ILinkImport, ILinkDataImport, ILinkObject, ILinkObjectForm, IDisposable, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        #region Properties

        /// <summary>
        /// Set by ShowFormImport from the link data it receives; it is null when that data is not a
        /// Link_Row.
        /// </summary>
        private Link_Row linkRow = null;

        /// <summary>
        /// Passed to the options dialog in ShowDialogOptions and changed only through SetReadOnly.
        /// </summary>
        private bool readOnly = false;

        public System.Exception LastException
        {
            get { return _lastException; }
            private set { _lastException = value; }
        }
        private System.Exception _lastException = null;


        #region ILink Members

        /// <summary>
        /// Always true, so the host can open ShowDialogOptions for this link.
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                // Fixed display name of this link; it does not depend on the options.
                return "Dalsanix Stock";
            }
        }

        public ILinkData LinkData
        {
            get
            {
                return _linkData;
            }
            set
            {
                _linkData = value;
            }
        }
        /// <summary>
        /// Backing field for LinkData; the private LinkRow property reads it.
        /// </summary>
        private ILinkData _linkData = null;

        /// <summary>
        /// Lien sur l'objet associé LinkRow
        /// </summary>
        private Link_Row LinkRow
        {
            // Throws ArgumentNullException both when LinkData is null and when it holds an object
            // that is not a Link_Row, so callers never get a null row back.
            get
            {
                if (LinkData != null && LinkData is Link_Row)
                    return (Link_Row)LinkData;
                else
                    throw new ArgumentNullException("LinkRow");
            }
        }

        /// <summary>
        /// Identifie l'objet externe de liaison.
        /// </summary>
        public int? LinkIdt
        {
            // Always null: this import exposes no external link identifier.
            get 
            { 
                return null;
            }
        }

        /// <summary>
        /// Indique si l'interface est utilisable au sens de la licence.
        /// </summary>
        private FeatureInfo softProtect = null;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Reads the license feature only when the licensing manager is already initialized;
        /// otherwise softProtect stays null, CheckLicense returns false and ShowDialogOptions
        /// throws ProtectException.
        /// </summary>
        public Import()
        {
            if (Licensing.Manager.Initialized)
                this.softProtect = Licensing.Manager.CompleteFeatureInfoList[Features.CustomInterface];

            // Default options until SetOptions, DeserializeOptions or the options dialog replace
            // or edit them.
            options = new ImportOptions();
        }

        #endregion

        #region Membres

        #region INestDorrevikImport Members

        /// <summary>
        /// Each GetBars call appends the serialized request here (flagged user only). The text is
        /// never cleared, so it holds every warehouse queried on this instance.
        /// </summary>
        private string xmlDebugServiceParam = "";
        /// <summary>
        /// Each GetBars call appends the serialized response here, with the same flag and lifetime
        /// rules as the request text.
        /// </summary>
        private string xmlDebugServiceResponse = "";
        private ImportOptions options;

        /// <summary>
        /// Entry point for the interactive import. It reads the nesting id, shows the import dialog
        /// and, on OK, runs BgwFormProcessDoWork inside a BackGroundWorkerForm with the nesting
        /// parameters and the dialog selections.
        /// </summary>
        public void ShowFormImport(ILinkData linkData, ILinkImportParameters inParams)
        {
            linkRow = linkData as Link_Row;
            // A parameter object of another type gives null here, and the next line then throws
            // NullReferenceException before any dialog opens.
            NestDorrevikImportParameters csInParams = inParams as NestDorrevikImportParameters;
            // The nesting id goes to the dialog, with -1 passed to ToInt32 as the default.
            int nesId = ((Nesting_Base_Row)csInParams.NestingRow).NES_ID.ToInt32(-1);

            using (FormImportManager fimgr = new FormImportManager(this,nesId))
            {
                fimgr.Load();

                if (fimgr.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's XML text is copied only when it is not empty. An empty entry
                    // leaves any earlier options.XmlDebug in place, and GetBars then still takes
                    // the deserialize path.
                    if (fimgr.XmlDebug != "")
                    {
                        options.XmlDebug = fimgr.XmlDebug;
                    }

                    using (BackGroundWorkerForm bgwForm = new BackGroundWorkerForm(false, false, false))
                    {
                        // Both objects are packed into one tuple because DoWork takes a single
                        // argument: Item1 carries the nesting tables and type, Item2 the stock
                        // type and project chosen in the dialog.
                        Tuple<NestDorrevikImportParameters, FormImportManager> parameters = new Tuple<NestDorrevikImportParameters, FormImportManager>(csInParams, fimgr);

                        bgwForm.StartLogMode(false);

                        bgwForm.DoWork += new System.ComponentModel.DoWorkEventHandler(BgwFormProcessDoWork);
                       
                        bgwForm.RunWorkerAsync(parameters);

                        bgwForm.DoWork -= new System.ComponentModel.DoWorkEventHandler(BgwFormProcessDoWork);
                    }
                }
            }
        }

        /// <summary>
        /// Background handler that runs the whole import. It logs a header, builds the request set,
        /// loops over the warehouses, stages and writes stock records, and logs any exception
        /// instead of letting it escape. The debug XML is written in the finally block.
        /// </summary>
        private void BgwFormProcessDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            #region Init

            Tuple<NestDorrevikImportParameters, FormImportManager> parameters = e.Argument as Tuple<NestDorrevikImportParameters, FormImportManager>;
            BackGroundWorkerForm form = sender as BackGroundWorkerForm;

            form.ReportProgress(-1, "Début de l'import du stock");

            #region Entête

            form.AddLogMessage("----------------------------------------------------------------------------------------");

            // The project line is logged only when a project was selected in the dialog.
            if (parameters.Item2.SelectedProjectName != null)
                form.AddLogMessage(string.Format("{0} : {1}", Traduction.TradWord("Projet"), parameters.Item2.SelectedProjectName));

            form.AddLogMessage(string.Format("{0} : {1}", Traduction.TradWord("Site"), options.SiteName));
            form.AddLogMessage(string.Empty);

            form.AddLogMessage("----------------------------------------------------------------------------------------");
            form.AddLogMessage(Traduction.TradWord("Début de l'import du stock") + "...");
            form.AddLogMessage(string.Empty);

            #endregion

            ServiceResponse response = null;

            #endregion

            #region Process importation

            try
            {
                #region Parcours des lignes de débit et récupération des profils et des peintures demandés

                // All profiles are loaded once here so that FillRequestedEntityList can look up
                // tube dimensions without a query for each row.
                Profile_Table allProfiles = Profile_Factory.GetAll();

                // Dictionnaire faisant l'association entre tous les noms de profilés rencontrés et tous leurs synonymes
                // <Nom du profil, HashSet d'équivalence de nom>
                Dictionary<string, HashSet<string>> equivalenceProfileName = new Dictionary<string, HashSet<string>>();

                // A HashSet so that many detail rows with the same profile, material and paint
                // produce one request entry.
                HashSet<RequestedEntity> requestedEntitiesList = new HashSet<RequestedEntity>();

                // For plates, each detail row is requested once per configured width, with "_" and
                // the width added to the profile name. Example: widths "1000;1500" and profile
                // PL10 give PL10_1000 and PL10_1500. If no widths are configured, nothing is
                // requested for plates.
                if (parameters.Item1.NesTyp == NestingType.Tole)
                {
                    List<string> plateWidthList = new List<string>();
                    if (options.PlateWidthList != null && options.PlateWidthList.Length > 0)
                        plateWidthList = options.PlateWidthList.Split(';').ToList();

                    foreach (string width in plateWidthList)
                    {
                        FillRequestedEntityList(allProfiles, parameters, requestedEntitiesList, equivalenceProfileName, "_" + width);
                    }
                }
                else
                    FillRequestedEntityList(allProfiles, parameters, requestedEntitiesList, equivalenceProfileName, string.Empty);

                #endregion

                #region Parcours des emplacements de stocks et récupération des débits

                List<string> locations = new List<string>();

                // Semicolon-separated warehouse codes; when none are configured, the single
                // warehouse "0" is queried.
                if (options.StoragelocationList != null && options.StoragelocationList.Length > 0)
                    locations = options.StoragelocationList.Split(';').ToList();
                else
                    locations.Add("0");

                foreach (string loc in locations)
                {
                    // Entries that do not parse as integers are skipped silently. The request
                    // sends the original string, not the parsed number.
                    if (int.TryParse(loc, out int warehouse))
                    {
                        response = GetBars(parameters.Item2.SelectedStockType, parameters.Item2.SelectedProjectName, requestedEntitiesList, loc, form);
                        // La valeur récupérée par la requete correspond au warehouse
                        if (response == null || response.Obj == null || (response.Obj.Context != null && response.Obj.Context.Warehouse != loc))
                            continue;

                        #region Header

                        form.AddLogMessage("----------------------------------------------------------------------------------------");
                        form.AddLogMessage(Traduction.TradWord("Emplacement") + "...");
                        form.AddLogMessage(Traduction.TradWord("Identifiant") + " : " + loc.ToString());
                        form.AddLogMessage(string.Empty);

                        #endregion

                        #region Gestion des erreurs

                        // A single error text takes precedence over the error list; in both cases
                        // no bars are imported for this warehouse and the loop moves on to the
                        // next one.
                        if (!string.IsNullOrWhiteSpace(response.Obj.Error))
                        {
                            form.AddLogMessage(string.Format("|_{0}  {1}", Traduction.TradWord("Erreur"), response.Obj.Error));
                            form.AddLogMessage(string.Empty);
                        }
                        else if (response.Obj.Errors != null && response.Obj.Errors.Count > 0)
                        {
                            form.AddLogMessage(string.Format("|_{0}", Traduction.TradWord("Erreur")));
                            foreach (string error in response.Obj.Errors.List)
                            {
                                form.AddLogMessage(string.Format("   - {0}", error));
                            }
                            form.AddLogMessage(string.Empty);
                        }

                        #endregion

                        #region Gestion des barres

                        else
                        {
                            // These stay null unless material-equivalence or profile-equivalence
                            // parameters are on, and they are passed as null to the filter builder
                            // in that case.
                            Equivalence_Table bradavanEquivalenceProfile = null;
                            Equivalence_Table bradavanEquivalenceMaterial = null;

                            if ((Param.MebDistinctMaterial && Param.EquivNuance) || Param.EquivProfile)
                            {
                                bradavanEquivalenceProfile = Equivalence_Factory.GetEquivProfileForFabjob(parameters.Item1.NestingRow.MEF_ID.ToInt32(0));
                                bradavanEquivalenceMaterial = Equivalence_Factory.GetEquivMaterialForFabjob(parameters.Item1.NestingRow.MEF_ID.ToInt32(0));
                            }

                            // Profile name equalities are loaded for each warehouse that returns
                            // bars.
                            ProfileEquality_Table bradavanEqualityNameProfile = ProfileEquality_Factory.GetAll();

                            #region Création d'une ligne dans nest_dorrevik_imp par item

                            // The material equality table is loaded once and cached on the
                            // parameters object, so later warehouses and later runs with the same
                            // parameters reuse it.
                            if (parameters.Item1.MaterialEqualityTable == null)
                            {
                                parameters.Item1.MaterialEqualityTable = MaterialEquality_Factory.GetAll();
                                parameters.Item1.BradavanMaterialEquality = new MaterialEqualityList(parameters.Item1.MaterialEqualityTable);
                            }

                            // Staging list for the current warehouse only; it is written to the
                            // nesting stock and counted at the end of this warehouse's block.
                            List<NestDorrevikImp> bradavanNestDorrevikImp = new List<NestDorrevikImp>();

                            // Each element groups the bars of one profile, material and paint
                            // combination returned by the service.
                            foreach (Service.XmlClass.Response.StockBarType stockBarElevationGroup in response.Obj.StockBarTypeList)
                            {
                                form.AddLogMessage("----------------------------------------------------------------------------------------");

                                string profileName = "";
                                int width = 0;

                                if (parameters.Item1.NesTyp == NestingType.Tole)
                                {
                                    // For plates the returned name is split at the first "_":
                                    // "PL10_1500" gives profile "PL10" and width 1500. A width
                                    // part that does not convert gives 0.
                                    profileName =  stockBarElevationGroup.ProfileName.Left(stockBarElevationGroup.ProfileName.IndexOf("_"));
                                    // When exactly one nesting profile name was recorded for this
                                    // service name, the returned name is replaced by that nesting
                                    // name; otherwise the returned name is kept. A name the
                                    // request never produced raises KeyNotFoundException, which
                                    // the outer catch logs and which ends the remaining warehouses
                                    // too.
                                    profileName = (equivalenceProfileName[profileName].Count == 1) ? equivalenceProfileName[profileName].FirstOrDefault() : profileName;
                                    width = stockBarElevationGroup.ProfileName.Remove(0, stockBarElevationGroup.ProfileName.IndexOf("_") + 1).ToInt32(0);
                                }
                                else
                                    profileName = (equivalenceProfileName[stockBarElevationGroup.ProfileName].Count == 1) ? equivalenceProfileName[stockBarElevationGroup.ProfileName].FirstOrDefault() : stockBarElevationGroup.ProfileName;

                                string materialName = stockBarElevationGroup.MaterialName;
                                string paintName = null;

                                // The request sends "NULL" for rows without treatment, so a
                                // returned "NULL" (or a null value) is turned back into no paint.
                                if (stockBarElevationGroup.PaintingName.ToStringValue("NULL") != "NULL")
                                    paintName = stockBarElevationGroup.PaintingName;

                                form.AddLogMessage(string.Format("      {0} => {1}", Traduction.TradWord("Profilé"), profileName));
                                form.AddLogMessage(string.Format("      {0} => {1}", Traduction.TradWord("Matiere"), materialName));
                                form.AddLogMessage(string.Format("      {0} => {1}", Traduction.TradWord("Peinture"), paintName));

                                if (parameters.Item1.NesTyp == NestingType.Tole)
                                    form.AddLogMessage(string.Format("      {0} => {1}", Traduction.TradWord("Largeur"), width));

                                form.AddLogMessage("      ------------------------------------------------------");

                                // Gestion des erreurs
                                if (!string.IsNullOrWhiteSpace(stockBarElevationGroup.Error))
                                    form.AddLogMessage(string.Format("|_{0}  {1}", Traduction.TradWord("Erreur"), stockBarElevationGroup.Error));
                                else
                                    form.AddLogMessage("|_" + Traduction.TradWord("Nombre de barres prélèvées") + " => " + stockBarElevationGroup.ItemList.Count.ToString());

                                form.AddLogMessage(string.Empty);

                                #region Process importation des barres

                                // Each item becomes one staged record. A profile, material or
                                // paint name that cannot be resolved skips only that item, after
                                // logging it.
                                foreach (Service.XmlClass.Response.StockBarItem item in stockBarElevationGroup.ItemList)
                                {
                                    NestDorrevikImp nestStockImp = new NestDorrevikImp();
                                    object prfID;
                                    // A name that resolves gives its positive PRF_ID. An empty
                                    // name gives DBNull and still continues; an unknown name is
                                    // logged and skipped.
                                    if (!GetTableIdValue(parameters.Item1.ProfileTable,
                                        "PRF_ID", "PRF_NAM", profileName, out prfID))
                                    {
                                        form.AddLogMessage(string.Format("|_{0}  {1} {2} n'existe pas", Traduction.TradWord("Erreur"), Traduction.TradWord("Le profil"), profileName));
                                        continue;
                                    }
                                    nestStockImp.PRF_ID = prfID;

                                    object matID;
                                    // Material lookup follows the same rules: an empty material
                                    // name gives DBNull without error.
                                    if (!GetTableIdValue(parameters.Item1.MaterialTable,
                                        "MAT_ID", "MAT_NAM", materialName, out matID))
                                    {
                                        form.AddLogMessage(string.Format("|_{0}  {1} {2} n'existe pas", Traduction.TradWord("Erreur"), Traduction.TradWord("La matière"), materialName));
                                        continue;
                                    }
                                    nestStockImp.MAT_ID = matID;

                                    object trtID;
                                    // Paint lookup by treatment code; a null paintName gives
                                    // DBNull, which later selects the "NST_TRT is NULL" filter.
                                    if (!GetTableIdValue(parameters.Item1.TreatmentTable,
                                        "TRT_ID", "TRT_CODE", paintName, out trtID))
                                    {
                                        form.AddLogMessage(string.Format("|_{0}  {1} {2} n'existe pas", Traduction.TradWord("Erreur"), Traduction.TradWord("La peinture"), paintName));
                                        continue;
                                    }
                                    nestStockImp.TRT_ID = trtID;

                                    // Plates always filter on material. Bars filter on material
                                    // only when distinct-material nesting is enabled.
                                    bool filterMaterial = (Param.MebDistinctMaterial && parameters.Item1.NesTyp == NestingType.Bar) || parameters.Item1.NesTyp == NestingType.Tole;
                                    // Treatment filtering applies to bars only, and only when
                                    // distinct-treatment nesting is enabled.
                                    bool filterPaint = Param.MebDistinctTreatment && parameters.Item1.NesTyp == NestingType.Bar;

                                    if (CompareFunctions.NullOrDbNull(nestStockImp.PRF_ID))
                                    {
                                        form.AddLogMessage(string.Format("|_{0}  {1}", Traduction.TradWord("Erreur"), Traduction.TradWord("L'identifiant du profil est NULL")));
                                    }
                                    else if (filterMaterial && CompareFunctions.NullOrDbNull(nestStockImp.MAT_ID))
                                    {
                                        form.AddLogMessage(string.Format("|_{0}  {1}", Traduction.TradWord("Erreur"), Traduction.TradWord("L'identifiant de matière est NULL")));
                                        continue;
                                    }

                                    // Builds a row filter that matches detail rows whose profile
                                    // (and material when filterMaterial is true) equals or is
                                    // equivalent to this stock item's ids.
                                    string filter = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(nestStockImp.PRF_ID, nestStockImp.MAT_ID, bradavanEquivalenceProfile, bradavanEquivalenceMaterial, bradavanEqualityNameProfile, parameters.Item1.BradavanMaterialEquality, filterMaterial);

                                    // Filtre sur le traitement
                                    if (filterPaint)
                                    {
                                        // With treatment filtering, only detail rows with a
                                        // positive quantity and the same treatment (or no
                                        // treatment when the item has none) count as matches.
                                        filter += " AND nst_qty > 0";
                                        if (!CompareFunctions.NullOrDbNull(nestStockImp.TRT_ID) && nestStockImp.TRT_ID.ToString() != "")
                                            filter += " AND NST_TRT=" + nestStockImp.TRT_ID.ToString();
                                        else
                                            filter += " AND NST_TRT is NULL";
                                    }
                                    // The detail table must contain at least one row that matches
                                    // the filter, otherwise the item is not staged.
                                    if (parameters.Item1.NestDetTable.SelectDataRows(filter).Length == 0)
                                        continue; // Importe uniquement les barres associés au's pièces

                                    var stockType = ValvoNia.Base.Enums.StockType.Stock;
                                    // This maps the request enum onto this version's stock types
                                    // (free stock is Stock). A value not listed keeps Stock.
                                    switch (parameters.Item2.SelectedStockType)
                                    {
                                        case Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request.StockType.FreeStock:
                                            stockType = ValvoNia.Base.Enums.StockType.Stock;
                                            break;
                                        case Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request.StockType.ProjectStock:
                                            stockType = ValvoNia.Base.Enums.StockType.Stock_reserve_affaire;
                                            break;
                                        case Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request.StockType.PurchaseStock:
                                            stockType = ValvoNia.Base.Enums.StockType.Commande;
                                            break;
                                        case Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request.StockType.ProjectPurchaseStock:
                                            stockType = ValvoNia.Base.Enums.StockType.Commande_affaire;
                                            break;
                                    }

                                    // NST_UNI is always 0. The quantity and length come unchanged
                                    // from the service item.
                                    nestStockImp.NST_UNI = 0;
                                    // The warehouse string as queried, not the parsed integer.
                                    nestStockImp.NST_LOC = loc;
                                    nestStockImp.NST_QTY = item.Quantity;
                                    nestStockImp.NST_TYP = (int)stockType;
                                    nestStockImp.NST_LEN = item.Length;
                                    // Keeps the returned profile name, including any "_width"
                                    // suffix for plates, rather than the resolved nesting name.
                                    nestStockImp.NST_CMT1 = stockBarElevationGroup.ProfileName;

                                    // Si on est sur un débit de type plat et qu'on demande l'import en tôles alors on garde la largeur
                                    // afin de pouvoir se servir de cette info lors du stockOut
                                    if (parameters.Item1.NesTyp == NestingType.Tole)
                                        nestStockImp.NST_WDT = width;

                                    bradavanNestDorrevikImp.Add(nestStockImp);

                                    // Used only for the log line: the stored NST_LEN keeps the
                                    // service value, while the log shows it converted to the
                                    // user's length unit.
                                    UnitConverter unitConverter = new UnitConverter();
                                    unitConverter.SP_Unite = Param.Unite;
                                    unitConverter.SP_Type = MeasurementType.Length;
                                    form.AddLogMessage(string.Format("      => {0} : {1} {2}", Traduction.TradWord("Longueur"), unitConverter.SetVal(item.Length), Traduction.TradWord(unitConverter.sLibUnit())));
                                    form.AddLogMessage(string.Format("      {0} => {1}", Traduction.TradWord("Quantité"), item.Quantity));
                                    form.AddLogMessage(string.Empty);
                                }

                                #endregion

                                form.AddLogMessage(string.Empty);
                            }

                            #endregion

                            #region Groupement des barres (si demandé)

                            // Storage grouping runs only when the nesting has storage rows; it
                            // works on the staged list before the records are written.
                            if (parameters.Item1.StorageTable.Count > 0)
                            {
                                GestStorage gestStorage = new GestStorage()
                                {
                                    StorageTable = parameters.Item1.StorageTable,
                                    LocationTable = parameters.Item1.LocationTable,
                                    BradavanNstDorrevikImp = bradavanNestDorrevikImp,
                                    BackgroundworkerForm = form
                                };

                                // A failed grouping returns from the whole handler, so later
                                // warehouses are not queried and nothing from this warehouse is
                                // written; the finally block still logs the debug XML.
                                if (!gestStorage.Process())
                                    return;
                            }

                            #endregion

                            #region Importation des barres - NestDorrevikImp -> NestDorrevik

                            // Writes the staged records into the nesting's stock table. The flag
                            // tells it whether storage grouping was applied.
                            NestkImpToNestDorrevik nestDorrevikImp = new NestkImpToNestDorrevik()
                            {
                                BradavanNestDorrevikImp = bradavanNestDorrevikImp,
                                NestDorrevikTable = parameters.Item1.NestDorrevikTable,
                                NestingRow = parameters.Item1.NestingRow,
                                GestStorage = parameters.Item1.StorageTable.Count > 0,
                            };

                            nestDorrevikImp.Process();

                            form.AddLogMessage(string.Empty);
                            form.AddLogMessage("----------------------------------------------------------------------------------------");
                            form.AddLogMessage(string.Empty);
                            // Counts the records staged for this warehouse, not a total over all
                            // warehouses.
                            form.AddLogMessage(string.Format("      {0} => {1}", Traduction.TradWord("Nombre d'enregistrements importées"), bradavanNestDorrevikImp.Count));
                            form.AddLogMessage(string.Empty);

                            #endregion
                        }

                        #endregion
                    }
                }

                #endregion
            }
            catch (System.Exception ex)
            {
                // Any exception, including one rethrown by GetBars or a missing dictionary key,
                // stops the remaining warehouses and is logged with its message only.
                form.AddLogMessage(string.Empty);
                form.AddLogMessage(string.Format("|_{0}", Traduction.TradWord("Erreur")));

                form.AddLogMessage(string.Empty);
                form.AddLogMessage(ex.Message);
            }
            finally
            {
                // Runs after both success and failure, so the request and response XML of every
                // warehouse queried so far is shown to the flagged user.
                if (CurrentUser.IsUserSelbeRel)
                {
                    form.AddLogMessage("----------------------------------------------------------------------------------------");
                    form.AddLogMessage("Requete passée au WS:");
                    form.AddLogMessage(xmlDebugServiceParam);
                    form.AddLogMessage("----------------------------------------------------------------------------------------");
                    form.AddLogMessage("Résultat du WS:");
                    form.AddLogMessage(xmlDebugServiceResponse);
                    form.AddLogMessage("----------------------------------------------------------------------------------------");
                }
                form.AddLogMessage("----------------------------------------------------------------------------------------");
            }

            #endregion
        }

        /// <summary>
        /// Adds one request entry per nesting detail row, deduplicated by profile, material and
        /// paint, and records which nesting profile names stand behind each requested profile name.
        /// The width argument is either empty or "_" followed by a width, and is appended to the
        /// requested profile name only.
        /// </summary>
        private void FillRequestedEntityList(Profile_Table allProfiles, Tuple<NestDorrevikImportParameters, FormImportManager> parameters, 
            HashSet<RequestedEntity> requestedEntitiesList, Dictionary<string, HashSet<string>> equivalenceProfileName, string width)
        {

            string prf_nam;
            string prf_dorrevik_equivalence;
            string prf_dorrevik;
            string prefix;
            foreach (Nestdet_Row row in parameters.Item1.NestDetTable)
            {
                // Reset on every row so that a value from the previous row never carries over.
                prf_dorrevik = null;
                prefix = null;
                prf_dorrevik_equivalence = null;

                prf_nam = row.PRF_NAM.ToStringValue();

                // Construction du prf_dorrevik à partir du nom de profilé
                bool prefixFound = Profile_Factory.GetPrefixe(prf_nam, out prefix, out prf_dorrevik);

                // Si on est face à un profilé tube RD on recalcul son nom afin que l'interface récupére bien le bon prefix dans son dictionnaire
                if (prefixFound && prefix == Param.RectangularTubesPrefix)
                {
                    // Apostrophes are doubled so that the name can sit inside the quoted filter; a
                    // LIKE with no wildcard matches the whole name.
                    Profile_Row profileRow = allProfiles.Select($"PRF_NAM like '{prf_nam.Trim().Replace("'", "''")}'").FirstOrDefault();

                    // Rectangular tubes whose height is less than their width are renamed with
                    // width first. Example: H=50, B=100, A=5 gives "<prefix> 100 x 50 x 5 " with a
                    // trailing space, which becomes the key used in the request and in the
                    // dictionary.
                    if (profileRow != null && profileRow.PRF_H.ToDouble(0) < profileRow.PRF_B.ToDouble(0))
                        prf_dorrevik_equivalence = string.Format("{0} {1} x {2} x {3} ", Param.RectangularTubesPrefix, profileRow.PRF_B, profileRow.PRF_H, profileRow.PRF_A);
                }
                
                // Every other profile, including tubes not found in the profile table, is
                // requested under its own nesting name.
                if (prf_dorrevik_equivalence == null)
                    prf_dorrevik_equivalence = prf_nam;

                // Several nesting names can map to one requested name; the set size later decides
                // whether a returned name can be mapped back to a single nesting name.
                HashSet<string> equivalenceSet = null;
                // Pour un même profilé on récupére tous les synonymes d'écritures du nom du profilé
                if (equivalenceProfileName.ContainsKey(prf_dorrevik_equivalence))
                    equivalenceSet = equivalenceProfileName[prf_dorrevik_equivalence];
                else
                {
                    equivalenceSet = new HashSet<string>();
                    equivalenceProfileName.Add(prf_dorrevik_equivalence, equivalenceSet);
                }
                equivalenceSet.Add(prf_nam);

                // A row without treatment is requested with paint "NULL", the value
                // BgwFormProcessDoWork turns back into no paint.
                RequestedEntity requestedEntity = new RequestedEntity(prf_dorrevik_equivalence + width, row.MAT_NAM.ToStringValue(), row.TRT_NOM.ToStringValue("NULL"));

                // Ajout uniquement les nouvelles entités dans la liste
                if (!requestedEntitiesList.Contains(requestedEntity))
                    requestedEntitiesList.Add(requestedEntity);
            }
        }

        /// <summary>
        /// Looks up the id column of the first row whose search column equals valResearch. It
        /// returns true with DBNull for an empty value and true with the id when that id is
        /// positive. It returns false with DBNull when no row is found, when the id is zero or
        /// negative, or when the lookup throws.
        /// </summary>
        private bool GetTableIdValue(SOLVEVAN_Table table, string IndexedField, string ResearchField, string valResearch, out object idVal)
        {
            idVal = System.DBNull.Value;
            if (valResearch == null || valResearch.Trim() == string.Empty)
            {
                idVal = System.DBNull.Value;
                return true; // la valeur est optionnelle, donc il est normal qu'elle soit vide
            }
            try
            {
                // Apostrophes are doubled so that the value can sit inside a quoted DataTable
                // filter expression.
                DataRow[] rows = table.SelectDataRows(ResearchField + "=" + "'" + valResearch.Replace("'", "''") + "'");
                if (rows.Length > 0)
                {
                    // A DBNull or non-numeric id throws here and is turned into false by the catch
                    // below.
                    int val = Convert.ToInt32(rows[0][IndexedField]);
                    if (val > 0)
                    {
                        idVal = val;
                        return true;
                    }
                }
            }
            catch
            {
                idVal = System.DBNull.Value;
                return false;
            }
            idVal = System.DBNull.Value;
            return false;
        }

        /// <summary>
        /// Builds the service request for one warehouse from the site, stock type, optional project
        /// and every requested entity. It then either deserializes options.XmlDebug or calls the
        /// SOAP operation, and returns the response, which may be null. Service failures are
        /// rethrown after the client is aborted.
        /// </summary>
        private ServiceResponse GetBars(Service.XmlClass.Request.StockType StockType, string projectName, HashSet<RequestedEntity> requestedEntities, string warehouse, BackGroundWorkerForm form)
        {
            // Throws before any request is built; an empty set is allowed and sends a request with
            // no bar types.
            if (requestedEntities == null) throw new ArgumentNullException("requestedEntities");

            #region Param des MyberItem

            ServiceResponse response = null;

            ServiceParam WebServiceParam = new ServiceParam();
            WebServiceParam.Context.Warehouse = warehouse;
            WebServiceParam.Context.Site = options.SiteName;
            WebServiceParam.StockType = StockType;
            // The project is set only when one was chosen; otherwise the context keeps whatever
            // ServiceParam gives it.
            if (projectName != null)
                WebServiceParam.Context.ProjectName = projectName;

            // Every requested entity is sent for every warehouse; the set does not depend on the
            // warehouse.
            foreach (RequestedEntity item in requestedEntities)
            {
                Service.XmlClass.Request.StockBarType barType = new Service.XmlClass.Request.StockBarType()
                {
                    PaintingName = item.PaintingName,
                    ProfileName = item.ProfileName,
                    MaterialName = item.MaterialName,
                };

                WebServiceParam.StockBarTypeList.Add(barType);
            }

            // Serialization is done only for the flagged user, and any failure is ignored so that
            // debug output can never stop the import.
            if (CurrentUser.IsUserSelbeRel)
            {
                try
                {
                    xmlDebugServiceParam += Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response.ServiceResponse.SerializeServiceParamForDebug(WebServiceParam);
                }
                catch
                {

                }
            }

            #endregion

            // A non-empty XmlDebug replaces the network call with that XML, so every warehouse
            // receives the same response; the warehouse check in the caller then filters on the
            // response context.
            if (options.XmlDebug != "")
            {
                response = Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response.ServiceResponse.Deserialize(options.XmlDebug);
            }
            else
            {
                #region Protocole HTTPS

                System.ServiceModel.Channels.Binding myBindingHttp;
                if (options.DivaltoUrl.ToUpper().StartsWith("HTTPS"))
                {
                    
                    if (CurrentUser.IsUserSelbeRel)
                    {
                        form.AddLogMessage("Configuration de la connexion au WS en HTTPS");
                    }

                    myBindingHttp = new BasicHttpsBinding();
                }
                else
                {
                    if (CurrentUser.IsUserSelbeRel)
                    {
                        form.AddLogMessage("Configuration de la connexion au WS en HTTP");
                    }

                    myBindingHttp = new BasicHttpBinding();

                }

                // Five-minute send timeout for the single call below.
                myBindingHttp.SendTimeout = new TimeSpan(0, 5, 0);
                EndpointAddress myEndpoingHttp = new EndpointAddress(options.DivaltoUrl);

                #endregion

                DivaltoServiceSoapClient wsSoapClient = null;
                try
                {
                    // A new client is created for each warehouse and closed right after its call.
                    wsSoapClient = new DivaltoServiceSoapClient(myBindingHttp, myEndpoingHttp);

                    // The operation name is fixed; the stock type and context travel inside
                    // WebServiceParam.
                    response = wsSoapClient.WebServiceDiva("getStockBarTypeByFreeContext", WebServiceParam);
                    wsSoapClient.Close();
                }
                catch (Exception e)
                {
                    // Abort rather than Close, because the channel may be faulted after an
                    // exception; the exception is then rethrown to the caller's catch.
                    if (wsSoapClient != null)
                        wsSoapClient.Abort();

                    if (CurrentUser.IsUserSelbeRel)
                    {
                        form.AddLogMessage("Erreur lors de l'appel au WS : " + e.Message);
                    }
                    
                    throw e;
                }
                if (CurrentUser.IsUserSelbeRel)
                {
                    form.AddLogMessage("Récupération de la réponse du WS");
                }
                

            }

            // The response is appended for the flagged user whether it came from the service or
            // from the debug XML.
            if (CurrentUser.IsUserSelbeRel)
            {
                try
                {
                    xmlDebugServiceResponse += ServiceResponse.Serialize(response);
                }
                catch
                {

                }
            }
            return response;
        }

        #endregion

        #region protected classes

        /// <summary>
        /// Key for one requested profile, material and paint combination, used in a HashSet to drop
        /// duplicates across detail rows.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("ProfileName = {this.ProfileName}, MaterialName = {this.MaterialName}, PaintingName = {this.PaintingName}")]
        private class RequestedEntity
        {
            private string profileName;
            public string ProfileName { get { return profileName; } }

            private string materialName;
            public string MaterialName { get { return materialName; } }

            private string paintingName;
            public string PaintingName { get { return paintingName; } }

            public RequestedEntity(string profileName, string materialName, string paintingName)
            {
                this.profileName = profileName;
                this.paintingName = paintingName;
                this.materialName = materialName;
            }

            /// <summary>
            /// Two entities are equal when all three names are equal by ordinal string comparison,
            /// nulls included.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                else if (obj is RequestedEntity)
                {
                    RequestedEntity entity = (RequestedEntity)obj;

                    if (entity.profileName == this.profileName &&
                        entity.materialName == this.materialName &&
                        entity.paintingName == this.paintingName)
                        return true;
                    else
                        return false;
                }
                return false;
            }

            /// <summary>
            /// Every instance returns the same hash, so HashSet membership is decided by Equals on
            /// the three names.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            /// <summary>
            /// Two null references compare equal; a null and a non-null never do; otherwise Equals
            /// decides.
            /// </summary>
            public static bool operator ==(RequestedEntity obj1, RequestedEntity obj2)
            {
                if (obj1 is null && obj2 is null)
                    return true;

                if (obj1 is null || obj2 is null)
                    return false;

                return (obj1.Equals(obj2));
            }

            public static bool operator !=(RequestedEntity obj1, RequestedEntity obj2)
            {
                return !(obj1 == obj2);
            }
        }

        #endregion

        #region ILinkImport Members

        /// <summary>
        /// This link is used only through ShowFormImport; the file-based Run entry always throws.
        /// </summary>
        void ILinkImport.Run(string[] inFiles, ILinkImportParameters inParams)
        {
            // fonction obsolete pour cette classe.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// No file filter, since this import reads from the service and not from files.
        /// </summary>
        string ILinkImport.GetFileFilter()
        {
            return string.Empty;
        }

        /// <summary>
        /// Always throws InvalidOperationException, like Run.
        /// </summary>
        bool ILinkImport.SingleFile
        {
            get
            {
                // fonction obsolete pour cette classe.
                throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Always false: this import does not scan folders.
        /// </summary>
        bool ILinkImport.LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region ILinkObjectForm Members

        /// <summary>
        /// Export is not available on this import link; calling it always throws.
        /// </summary>
        void ILinkObjectForm.ShowFormExport(ILinkData linkData, ILinkExportParameters inParams)
        {
            // fonction obsolete pour cette classe.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Edits the current options object in place through the options dialog, read-only when
        /// SetReadOnly(true) was called, and returns the dialog result.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            // Vérification de la licence
            if (!CheckLicense())
                throw new ProtectException();

            // valeur de retour de la fonction
            DialogResult ret = DialogResult.None;

            using (FormImportOptionsManager fmgr = new FormImportOptionsManager(options, readOnly))
            {
                fmgr.Load();
                ret = fmgr.ShowDialog();
            }

            return ret;
        }

        /// <summary>
        /// Null is ignored and keeps the current options; an object of another options type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions remOpt = options as ImportOptions;

                if (remOpt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = remOpt;
            }
        }

        /// <summary>
        /// Returns the live options instance, so changes made by the caller affect later imports.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Falls back to default options when the XML does not deserialize to ImportOptions, so
        /// options is never left null by this method.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (options == null)
                options = new ImportOptions();
        }

        #endregion

        #region SOLVEVANLicensed Members

        /// <summary>
        /// Vérifie si l'interface est correctement licensiée.
        /// </summary>
        public bool CheckLicense()
        {
            // False when the licensing manager was not initialized at construction or when the
            // feature is not valid.
            return this.softProtect != null && this.softProtect.IsValid;
        }

        #endregion

        #region SOLVEVANReadOnly Members

        /// <summary>
        /// Only affects options dialogs opened after this call.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Nothing is held between calls; the SOAP client is closed or aborted inside GetBars.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #endregion
    }
}
