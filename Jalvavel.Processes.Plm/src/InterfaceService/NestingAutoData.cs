/*
 * Collects the data an automatic run needs for a bar nesting and holds it for the later calls. The
 * constructor reads the nesting, its job and the company's reference data. It builds the
 * active-profile list and the table of commercial lengths, then registers the editable tables in
 * an SP_Database with their relations. The same table objects are wired into an
 * OptimizeCuttingViewTable and a LinearAuto. Callers check IsValid, build a LinearParameter with
 * GetLinearParameter (which carries the commercial lengths), hand it to GetLinearAuto, run the
 * nesting, then call Save to write the registered tables back.
 */
namespace Jalvavel.Processes.Plm.InterfaceService
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.TradCombos;
    using NormeLin;
    using NormeLin.Base;
    using NormeLin.Base.BundleStock;
    using NormeLin.Base.Equivalence;
    using NormeLin.Base.Material;
    using NormeLin.Base.MaterialEquality;
    using NormeLin.Base.Profile;
    using NormeLin.Base.ProfileBizLength;
    using NormeLin.Base.ProfileEquality;
    using NormeLin.Base.Project;
    using NormeLin.Base.Storage;
    using NormeLin.Base.Treatment;
    using NormeLin.Plm.Bundle;
    using NormeLin.Plm.Fabdet;
    using NormeLin.Plm.Fabjob;
    using NormeLin.Plm.Feedback.Processing_Monitor;
    using NormeLin.Plm.LinearAuto;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.NestBar_Pb_Grugeage;
    using NormeLin.Plm.NestBar_Pb_Suivi;
    using NormeLin.Plm.NestBar_Tool;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.Nestdet_Ws_Tool;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.NestItem;
    using NormeLin.Plm.NestDorrevikRab;
    using NormeLin.Plm.Nestwspart;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.Production;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.WsCutParamset;
    using NormeLin.Plm.WsHoleParamset;
    using NormeLin.Plm.WsParam_Profile;
    using NormeLin.Plm.WSPARAM;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Contient toutes les données necessaire pour l'auto imbrication
    /// </summary>
    internal class NestingAutoData
    {
        #region Properties (2) 

        /// <summary>
        /// Set only when the nesting is of type Bar; it stays null otherwise, and IsValid reports
        /// exactly that.
        /// </summary>
        private LinearAuto linearAuto;
        /// <summary>
        /// Holds the tables that Save writes back, with their relations; null for a non-bar
        /// nesting.
        /// </summary>
        private SP_Database sdb;
        /// <summary>
        /// Commercial lengths of the active profiles, filled by the constructor and handed out
        /// through GetLinearParameter as ProfileBizLengthTable.
        /// </summary>
        private ProfileBizLength_Table tblActivePrf;

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Initialise une nouvelle instance de la classe NestingAutoData.
        /// </summary>
        /// <param name="nesId">NES_ID de l'imbrication à traiter</param>
        public NestingAutoData(int nesId)
        {
            // The nesting row decides everything below; when its type is not Bar, nothing is
            // loaded and every field stays null.
            var nestingTable = Nesting_Factory.GetById(nesId);
            var nestingRow = nestingTable.GetFirst();

            if (nestingRow.NES_TYP.ToEnumType<NestingType>() == NestingType.Bar)
            {
                // MEF_ID on the nesting is the job id; the job row supplies the company (CPY_ID)
                // used by most company-scoped reads below.
                var fabjobId = nestingRow.MEF_ID.ToInt32();
                var fabjobTable = Fabjob_Factory.GetById(fabjobId);
                var companyId = fabjobTable.GetFirst().CPY_ID.ToInt32();

                var profileTable = Profile_Factory.GetAll();
                var materialTable = Material_Factory.GetAll();
                var treatmentTable = Treatment_Factory.GetAll();
                var equivalenceMaterialTable = default(Equivalence_Table);
                // Job-specific material equivalences are read only when both parameters are on; in
                // every other case the table comes from the profile-equivalence read with -1.
                if (Param.MebDistinctMaterial && Param.EquivNuance)
                {
                    equivalenceMaterialTable = Equivalence_Factory.GetEquivMaterialForFabjob(fabjobId, companyId);
                }
                else
                {
                    equivalenceMaterialTable = Equivalence_Factory.GetEquivProfileForProfile(-1);
                }
                var equivalenceProfileTable = default(Equivalence_Table);

                // When Param.EquivProfile is off this stays null, and LinearAuto receives null as
                // EquivalenceProfilTable.
                if (Param.EquivProfile)
                {
                    equivalenceProfileTable = Equivalence_Factory.GetEquivProfileForFabjob(fabjobId, companyId);
                }

                var bradavanComidPartialEquiv = Project_Factory.BradavanComidPartialEquiv(nesId);

                var storageTable = Storage_Factory.GetForCompany(companyId);

                // Both stock and bar reads receive whether the company has at least one storage
                // row, so an empty storage table changes what they load.
                var neststkTable = Neststk_Factory.GetByNesId(nesId, storageTable.Count > 0);

                var nestBarTable = NestBar_Factory.GetByNesId(nesId, storageTable.Count > 0, true);

                var wsparamTable = WSPARAM_Factory.GetByCompanyAndNestingType(companyId, NestingType.Bar);

                var nestItemTable = NestItem_Factory.GetByNesId(nesId);
                // The index on NED_ID speeds up the per-part lookups that go through the
                // NestItem_Nestdet relation.
                nestItemTable.AddIndex(nameof(NestItem_Row.NED_ID));

                var nestdetTable = Nestdet_Factory.GetByNesId(nesId, false, true);

                var wsHoleParamSetTable = WsHoleParamset_Factory.GetAll();

                var wsCutParamSetTable = WsCutParamset_Factory.GetAll();

                var profileT_I = Profile_Factory.GetCorrespondanceTAndI();

                var wsTable = Ws_Factory.GetForFormNesting(companyId, NestingType.Bar);

                var processingMonitorTable = Processing_Monitor_Factory.GetByNesId(nesId);

                Production_Entity_Table atable = Production_Entity_Factory.GetByMefId(fabjobId);

                ////Uniquement pour la centreuse, id de la barre associée par production, una production par ws, faisable en multiple poste
                var comIdTable = atable.Count > 0 ?
                                 Processing_Factory.GetProcessingForBarNesting(nesId) :
                                 null;

                var companyWsParamTable = WsParam_Profile_Factory.GetForCompanyCourante(companyId);

                var nestBarSuiviTable = NestBar_Pb_Suivi_Factory.GetByNesId(nesId);

                var nestBarGrugeageTable = NestBar_Pb_Grugeage_Factory.GetByNesId(nesId);

                var bundleTable = Bundle_Factory.GetByNesId(nesId);

                //Si on est en MEF et que le client est PNI, on permet de tronconner les profilés
                var hasCutAllowed = fabjobTable.FirstOrDefault()?.IsPniOrigin() ?? false;

                var nestBarToolTable = NestBar_Tool_Factory.GetByNesId(nesId);

                var profileEqualityTable = ProfileEquality_Factory.GetAll();

                var nestDorrevikRabTable = NestDorrevikRab_Factory.GetByNesId(nesId);

                var nestWsPartTable = Nestwspart_Factory.GetByNesId(nesId);

                var nestDetWsToolTable = Nestdet_Ws_Tool_Factory.GetByNesId(nesId, false);

                //Impérativement fabdettable avant nestdettable
                var fabdetTable = Fabdet_Factory.GetByMefIdAddPhase(fabjobId);

                // The job's other details (this nesting excluded) are read with no source type, as 053's bar-nesting manager reads them.
                var dt = Nestdet_Factory.GetNestDetTableForNesting(fabjobId, NestingType.None, NestingType.Bar, nesId, false, true);

                // The "PlmStock" name gives this second table from NestItem_Factory its own name
                // in sdb. It is related to dt by DET_ID, while nestItemTable is related to
                // nestdetTable.
                var plmStockNestItemTable = NestItem_Factory.GetByNesId(-1);
                plmStockNestItemTable.GetTable().TableName = "PlmStock";

                var bradavanMaterialEquality = default(MaterialEqualityList);

                var materialEqualityTable = MaterialEquality_Factory.GetAll();

                // bradavanMaterialEquality stays null when no material equality rows exist, and
                // LinearAuto receives null in that case.
                if (materialEqualityTable.Count > 0)
                {
                    bradavanMaterialEquality = new MaterialEqualityList(materialEqualityTable);
                }

                // tblActivePrf starts empty and is filled only inside the loop below, from the
                // company's commercial-length rows.
                var tblProfileBizLength = ProfileBizLength_Factory.GetByCPY_ID(companyId);
                this.tblActivePrf = ProfileBizLength_Factory.GetTblEmptyWithPrfNam();

                // arrayPrfyIds holds profile ids already handled, both direct PRF_IDs and T/I
                // correspondents. arrayProfileWithBizLenthh holds display-profile ids whose
                // lengths were already copied, so each is copied once.
                var arrayPrfyIds = new List<int>();
                var arrayProfileWithBizLenthh = new List<int>();

                // Table of profiles marked active for LinearAuto, one row per retained profile id.
                var dtActiveProfile = Profile_Factory.GetTablePrfActifEmpty();

                foreach (var dtRow in nestdetTable)
                {
                    // Only unlocked parts with quantity still to place count. For example, NED_QTY
                    // 5 and QTY_USE 3 leaves 2 and the part is kept, while 5 and 5 skips it.
                    if (Convert.ToInt32(dtRow.NED_LOCK) == 0 && dtRow.NED_QTY.ToInt32() > dtRow.QTY_USE.ToInt32())
                    {
                        // Parts with NED_CTL set are skipped. A PRF_ID already in arrayPrfyIds,
                        // including one reached earlier as a T/I correspondent, is not processed
                        // again.
                        if (Convert.ToInt32(dtRow.NED_CTL) == 0 && arrayPrfyIds.IndexOf(Convert.ToInt32(dtRow.PRF_ID)) == -1)
                        {
                            arrayPrfyIds.Add(Convert.ToInt32(dtRow.PRF_ID));

                            // The name comes from the display profile (PRF_ID_DISPLAY), while the
                            // active row below is keyed by the part's PRF_ID; a missing display
                            // profile drops the part's profile entirely.
                            var profileRow = profileTable.FindPrimaryKey(Convert.ToInt32(dtRow.PRF_ID_DISPLAY));

                            if (profileRow != null)
                            {
                                var row = dtActiveProfile.NewRow();
                                row[nameof(Profile_Row.PRF_ID)] = dtRow.PRF_ID;
                                row[nameof(Profile_Row.PRF_NAM)] = profileRow.PRF_NAM;
                                row["ACT"] = 1; // the active flag 030's LinearAuto reads (ProfileAutoCollection.GetProfile)
                                dtActiveProfile.Rows.Add(row);

                                //Si le profile est déjà créer pas besoin d'en re créer
                                if (!arrayProfileWithBizLenthh.Contains(profileRow.PRF_ID.ToInt32()))
                                {
                                    arrayProfileWithBizLenthh.Add(profileRow.PRF_ID.ToInt32());

                                    // Each commercial-length row for the display profile is copied
                                    // into tblActivePrf, with the trimmed profile name as prefix
                                    // and PBL_ACT set to 1.
                                    foreach (ProfileBizLength_Row longueurCommercialeRow in tblProfileBizLength.GetLongueurCommerciale(profileRow))
                                    {
                                        var rowPrf = new ProfileBizLength_Row(this.tblActivePrf.GetTable(), longueurCommercialeRow, false);
                                        rowPrf.PBL_PRF_PRE = profileRow.PRF_NAM.ToString().Trim();
                                        rowPrf.PBL_ACT = 1;

                                        // When profile equalities exist and this profile's unit
                                        // differs from Param.Unite, each length is also added
                                        // under the equal profile's name. That copy is inserted
                                        // before the original row.
                                        if (profileEqualityTable != null && profileEqualityTable.Count > 0 && Param.Unite != profileRow.PRF_UNI.ToEnumType<Unite>())
                                        {
                                            var prfId = profileEqualityTable.FindEquality(profileRow.PRF_ID.ToInt32());
                                            if (prfId.HasValue)
                                            {
                                                var pr = profileTable.FindPrimaryKey(prfId.Value);
                                                if (pr != null)
                                                {
                                                    var r = new ProfileBizLength_Row(this.tblActivePrf.GetTable(), longueurCommercialeRow, false);
                                                    r.PBL_PRF_PRE = pr.PRF_NAM.ToString().Trim();
                                                    r.PBL_ACT = 1;
                                                    this.tblActivePrf.NewRow(r);
                                                }
                                            }
                                        }

                                        this.tblActivePrf.NewRow(rowPrf);
                                    }
                                }

                                ////Prfy similaire
                                if (profileT_I != null)
                                {
                                    // Only T profiles look up correspondents; the filter string
                                    // selects every correspondence row whose PRF_ID matches this
                                    // profile.
                                    if (profileRow.IsT())
                                    {
                                        var foundRows = profileT_I.Select("PRF_ID=" + profileRow.PRF_ID);

                                        foreach (var datarow in foundRows)
                                        {
                                            //verif qu'il n'ai déjà Pas pris en compte
                                            if (arrayPrfyIds.IndexOf(Convert.ToInt32(datarow["PRF_ID_DISPLAY2"])) == -1)
                                            {
                                                arrayPrfyIds.Add(Convert.ToInt32(datarow["PRF_ID_DISPLAY2"]));

                                                var pr = profileTable.FindPrimaryKey(Convert.ToInt32(datarow["PRF_ID_DISPLAY2"]));

                                                if (pr != null)
                                                {
                                                    //Verif qu'il y ai un profilé associé avec ce prfy
                                                    if (nestdetTable.SelectDataRows("PRF_ID_DISPLAY=" + pr.PRF_ID).Length > 0)
                                                    {
                                                        var newRow = dtActiveProfile.NewRow();
                                                        newRow[nameof(Profile_Row.PRF_ID)] = pr.PRF_ID;
                                                        newRow[nameof(Profile_Row.PRF_NAM)] = pr.PRF_NAM;
                                                        newRow["ACT"] = 1;
                                                        dtActiveProfile.Rows.Add(newRow);
                                                    }

                                                    arrayPrfyIds.Add(Convert.ToInt32(datarow["PRF_ID_DISPLAY2"]));

                                                    foreach (var longueurCommercialeRow in tblProfileBizLength.GetLongueurCommerciale(pr))
                                                    {
                                                        var rowPrf = new ProfileBizLength_Row(this.tblActivePrf.GetTable(), longueurCommercialeRow, false);
                                                        rowPrf.PBL_PRF_PRE = pr.PRF_NAM.ToString().Trim();
                                                        rowPrf.PBL_ACT = 1;
                                                        this.tblActivePrf.NewRow(rowPrf);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //Liste des fabdet FNC
                var dtPartFinished = Fabdet_Factory.GetDataTablePartFinishedForMef(fabjobId);

                //tous les BundleStock
                var bundleStockTable = default(BundleStock_Table);
                // bundleStockTable stays null unless Param.BundleStock is on, and LinearAuto
                // receives null in that case.
                if (Param.BundleStock)
                {
                    bundleStockTable = BundleStock_Factory.GetByCpyId(CurrentCompany.ID);
                }

                // Only the tables added here are written by Save; reference tables such as
                // profiles, materials and workstation parameters are read but never registered.
                this.sdb = new SP_Database(null);

                // The same objects are passed to OptimizeCuttingViewTable and LinearAuto below, so
                // any rows they change or add in these tables are what Save persists.
                this.sdb.Add(fabjobTable);
                this.sdb.Add(fabdetTable);
                this.sdb.Add(nestingTable);
                this.sdb.Add(nestdetTable);
                this.sdb.Add(dt);
                this.sdb.Add(atable);
                this.sdb.Add(neststkTable);
                this.sdb.Add(nestDorrevikRabTable);
                this.sdb.Add(nestBarTable);
                this.sdb.Add(nestItemTable);
                this.sdb.Add(nestWsPartTable);
                this.sdb.Add(plmStockNestItemTable);
                this.sdb.Add(nestBarSuiviTable);
                this.sdb.Add(nestBarGrugeageTable);
                this.sdb.Add(nestDetWsToolTable);
                this.sdb.Add(nestBarToolTable);

                // Each dependency ties a child table and its columns to a parent table and its
                // columns under a relation name. For example, fabdet rows hang under their job by
                // MEF_ID.
                this.sdb.AddDependency(fabdetTable, new string[] { "MEF_ID" }, fabjobTable, new string[] { "MEF_ID" }, "Fabdet_Fabjob");
                // The rab table relates to stock twice, once through NES_COD_RAB and once through
                // NES_COD, so both stock rows it references are reachable.
                this.sdb.AddDependency(nestDorrevikRabTable, new string[] { "NES_COD_RAB" }, neststkTable, new string[] { "NES_COD" }, "NestDorrevikRab_NeststkRab");
                this.sdb.AddDependency(nestDorrevikRabTable, new string[] { "NES_COD" }, neststkTable, new string[] { "NES_COD" }, "NestDorrevikRab_Neststk");
                // Nest items point to bars twice: NBR_ID and NBR_ID_COU are both matched against
                // the bar's NBR_ID.
                this.sdb.AddDependency(nestItemTable, new string[] { "NBR_ID" }, nestBarTable, new string[] { "NBR_ID" }, "NestItem_NestBar");
                this.sdb.AddDependency(nestItemTable, new string[] { "NBR_ID_COU" }, nestBarTable, new string[] { "NBR_ID" }, "NestItem_NestBarCou");
                this.sdb.AddDependency(nestItemTable, new string[] { "DET_ID" }, nestdetTable, new string[] { "DET_ID" }, "NestItem_Nestdet");
                this.sdb.AddDependency(plmStockNestItemTable, new string[] { "DET_ID" }, dt, new string[] { "DET_ID" }, "PlmStock_Nestdet");
                this.sdb.AddDependency(nestBarTable, new string[] { "NES_COD" }, neststkTable, new string[] { "NES_COD" }, "NestBar_Neststk");
                this.sdb.AddDependency(nestdetTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "Nestdet_Nesting");
                this.sdb.AddDependency(nestBarTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "NestBar_Nesting");
                this.sdb.AddDependency(neststkTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "Neststk_Nesting");
                this.sdb.AddDependency(nestWsPartTable, new string[] { "NES_ID" }, nestingTable, new string[] { "NES_ID" }, "Nestwspart_Nesting");
                this.sdb.AddDependency(nestBarSuiviTable, new string[] { "NBR_ID" }, nestBarTable, new string[] { "NBR_ID" }, "NestBarSuivi_NestBar");
                this.sdb.AddDependency(nestBarGrugeageTable, new string[] { "NBR_ID" }, nestBarTable, new string[] { "NBR_ID" }, "NestBarGrugeage_NestBar");
                this.sdb.AddDependency(nestDetWsToolTable, new string[] { "DET_ID" }, nestdetTable, new string[] { "DET_ID" }, "");
                this.sdb.AddDependency(nestBarToolTable, new string[] { "NBR_ID" }, nestBarTable, new string[] { "NBR_ID" }, "");

                // nestBarTable, neststkTable, nestItemTable and nestdetTable are the same
                // instances registered in sdb above.
                var optimizeCuttingViewTable = new OptimizeCuttingViewTable(nestingRow, nestBarTable, neststkTable, nestItemTable, nestdetTable, wsparamTable, profileTable, materialTable, treatmentTable, wsTable, wsCutParamSetTable, wsHoleParamSetTable, processingMonitorTable, comIdTable, companyWsParamTable, nestBarSuiviTable, nestBarGrugeageTable, bundleTable, null, nestBarToolTable, profileEqualityTable, hasCutAllowed)
                {
                    GeneratePacket = true,
                    NestDorrevikRabTable = nestDorrevikRabTable,
                };

                // The parts read for packet generation are given to both OptimizeCuttingViewTable
                // and LinearAuto, which therefore share one table.
                var dtPartOkForPacket = Nestdet_Factory.GetPartOKForPacket(fabjobId);
                optimizeCuttingViewTable.DtPartOKForPacket = dtPartOkForPacket;

                // The fabdet quantity/GUID table is loaded only when Param.GestionGuid is on;
                // otherwise DtFabdetGuid is left unset.
                if (Param.GestionGuid)
                {
                    optimizeCuttingViewTable.DtFabdetGuid = Fabdet_Factory.GetFabdetQtyGuid(fabjobId);
                }

                // LinearParameter is not set here; GetLinearAuto attaches it later.
                // NedIdComplexPart is null and HasPlmStock is false for this path.
                this.linearAuto = new LinearAuto
                {
                    NestdetTable = nestdetTable,
                    NeststkTable = neststkTable,
                    MaterialTable = materialTable,
                    ProfileTable = profileTable,
                    ProfileEqualityTable = profileEqualityTable,
                    BradavanMaterialEquality = bradavanMaterialEquality,
                    PartFinished = dtPartFinished,
                    WsHoleParamSetTable = wsHoleParamSetTable,
                    WsCutParamSetTable = wsCutParamSetTable,
                    EquivalenceMaterialTable = equivalenceMaterialTable,
                    EquivalenceProfilTable = equivalenceProfileTable,
                    WsparamTable = wsparamTable,
                    WsTable = wsTable,
                    OptimizecuttingViewTable = optimizeCuttingViewTable,
                    NbRevision = nestingRow.NES_NB_REV.ToInt32(),
                    ProfileT_I = profileT_I,
                    DtActiveProfile = dtActiveProfile,
                    DtPartOKForPacket = dtPartOkForPacket,
                    NedIdComplexPart = null,
                    HasPlmStock = false,
                    BundleStockTable = bundleStockTable,
                    BradavanComIdPartial = bradavanComidPartialEquiv,
                };
            }
        }

        #endregion Constructors 

        #region Methods (4) 

        /// <summary>
        /// False for any nesting whose type is not Bar. In that case GetLinearAuto and Save would
        /// dereference null fields, so callers check this first.
        /// </summary>
        public bool IsValid()
        {
            return this.linearAuto != null;
        }

        /// <summary>
        /// Retourne l'objet LinearAuto indispensable pour l'auto imbrication
        /// </summary>
        /// <param name="linearParameter">paramètre de l'auto imbrication</param>
        /// <returns>Retourne l'objet LinearAuto indispensable pour l'auto imbrication</returns>
        public LinearAuto GetLinearAuto(LinearParameter linearParameter)
        {
            if (linearParameter == null)
            {
                throw new ArgumentNullException(nameof(linearParameter));
            }

            // The parameter is stored on the single shared LinearAuto, so a second call replaces
            // the first call's parameter on the same object that is returned.
            this.linearAuto.LinearParameter = linearParameter;

            return this.linearAuto;
        }

        /// <summary>
        /// Retourne le paramètre de l'auto imbrication
        /// </summary>
        /// <param name="nestingAutoParams">Paramètres provenant de l'interface utilisateur</param>
        /// <returns>Retourne le paramètre de l'auto imbrication</returns>
        public LinearParameter GetLinearParameter(NestingAutoParams nestingAutoParams)
        {
            if (nestingAutoParams == null)
            {
                throw new ArgumentNullException(nameof(nestingAutoParams));
            }

            // Priorities are cast to their int values and kept in their given order; a null
            // Priorities makes Select throw ArgumentNullException.
            var lp = new LinearParameter
            {
                AuthorizedTime = nestingAutoParams.AuthorizedTime,
                ResultPriority = nestingAutoParams.Priorities.Select(p => (int)p).ToList(),
            };

            // The warehouse priority map is left empty.
            lp.WarehousePriority = new Dictionary<int, int>();

            // Passes the commercial lengths collected by the constructor; for a non-bar nesting
            // this is null.
            lp.ProfileBizLengthTable = this.tblActivePrf;

            lp.StockPriority = new Dictionary<int, int>();

            // Stock type 0 gets priority 2 and every other type priority 1. For example, indexes
            // 0, 1 and 2 give {0:2, 1:1, 2:1}, and a repeated index makes Add throw.
            foreach (var stockType in StockTypeCollection.GetForImbrication())
            {
                if (stockType.Index != 0)
                {
                    lp.StockPriority.Add(stockType.Index, 1);
                }
                else
                {
                    lp.StockPriority.Add(0, 2);
                }
            }

            return lp;
        }

        /// <summary>
        /// Enregistrer dans la base de données
        /// </summary>
        public void Save()
        {
            // Writes every table registered in the constructor in a single call; the SP_Database
            // was created with null.
            this.sdb.Save();
        }

        #endregion Methods 
    }
}
