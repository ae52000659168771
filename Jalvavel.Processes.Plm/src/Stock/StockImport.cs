/*
 * Finds stock that one fabjob's nesting parts could use, locks each stock item found and passes
 * the results to NestkImpToNestDorrevik, or, in a second mode, only releases those locks. For
 * every part row it widens the search with equivalent profiles and materials and collects the
 * part's project IDs. It then works out which projects or contracts count as in scope, queries the
 * stock-level view once and matches each candidate article against it. Each match becomes a
 * NestDorrevikImp, tagged when it belongs to another contract, project, nesting or company. Lock
 * failures are reported through the static _lockMessage, which OnActionAsking sets during
 * CheckManualStock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Lock;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Project;
using NormeLin.Base.View_StockLevel;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Stock
{
    public class StockImport : ApplicationProcess
    {
        /// <summary>
        /// The same constant serves as the process name and the lock owner name, so TryReleaseLock,
        /// which is static, and CheckManualStock, which uses Name, lock and unlock under the same
        /// key.
        /// </summary>
        private static readonly string NAME = NormeLin.Plm.Nesting.Nesting.HESSTOCK;
        public override string Name => NAME;
        public override string Text => NormeLin.Plm.Nesting.Nesting.HESSTOCK;
        private Nesting_Row _nestingRow;
        public Nesting_Row NestingRow { get => _nestingRow; set => _nestingRow = value; }
        private Nestdet_Table _nestdetTable;
        public Nestdet_Table NestdetTable { get => _nestdetTable; set => _nestdetTable = value; }
        private Neststk_Table _neststkTable;
        public Neststk_Table NeststkTable { get => _neststkTable; set => _neststkTable = value; }
        private Profile_Table _profileTable;
        public Profile_Table ProfileTable { get => _profileTable; set => _profileTable = value; }
        private ProfileEquality_Table _profileEqualityTable;
        public ProfileEquality_Table ProfileEqualityTable { get => _profileEqualityTable; set => _profileEqualityTable = value; }
        private Equivalence_Table _equivalenceProfile;
        public Equivalence_Table EquivalenceProfile { get => _equivalenceProfile; set => _equivalenceProfile = value; }
        private Equivalence_Table _equivalenceMaterial;
        public Equivalence_Table EquivalenceMaterial { get => _equivalenceMaterial; set => _equivalenceMaterial = value; }
        /// <summary>
        /// Gates the whole article-building block in OnRun; when false, no StockArt is added, so
        /// the stock query returns rows but none are matched and the result list stays empty.
        /// </summary>
        private bool _processNestings = true;
        private MaterialEquality_Table _materialEqualityTable;
        public MaterialEquality_Table MaterialEqualityTable { get => _materialEqualityTable; set => _materialEqualityTable = value; }
        /// <summary>
        /// Built lazily from MaterialEqualityTable on first use in OnRun and then reused, so
        /// setting it beforehand skips that build.
        /// </summary>
        private MaterialEqualityList _bradavanMaterialEquality;
        public MaterialEqualityList BradavanMaterialEquality { get => _bradavanMaterialEquality; set => _bradavanMaterialEquality = value; }

        /// <summary>
        /// When true and stock levels are managed, the project scope grows from the parts' own
        /// projects to every project of their contracts.
        /// </summary>
        private bool _stockOtherProjectsOfContract;
        public bool StockOtherProjectsOfContract
        {
            get => _stockOtherProjectsOfContract;
            set => _stockOtherProjectsOfContract = value;
        }

        /// <summary>
        /// Passed straight to View_StockLevel_Factory.GetStockImport, which decides how it widens
        /// the query.
        /// </summary>
        private bool _stockOtherProjects;
        public bool StockOtherProjects
        {
            get => _stockOtherProjects;
            set => _stockOtherProjects = value;
        }
        /// <summary>
        /// Passed straight to GetStockImport; rows that come back tied to another nesting are
        /// tagged with that nesting's details either way.
        /// </summary>
        private bool _stockOtherNestings;
        public bool StockOtherNestings
        {
            get => _stockOtherNestings;
            set => _stockOtherNestings = value;
        }

        /// <summary>
        /// When true, the company filter sent to the query becomes -1 instead of the current
        /// company ID, and rows from other companies are tagged with their company.
        /// </summary>
        private bool _stockOtherCompanies;
        public bool StockOtherCompanies
        {
            get => _stockOtherCompanies;
            set => _stockOtherCompanies = value;
        }

        public StockImport()
        {
            TradStatus = false;
        }

        /// <summary>
        /// Runs in one of two modes. If the arguments are StockImportRunArgs, it only releases
        /// stock locks and returns. Otherwise it gathers candidate stock for every part, locks each
        /// row it finds and hands the rows to NestkImpToNestDorrevik.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            // A null param, or args of any other type, fall through to the full import below.
            if (param != null)
            {
                var args = param.Args as StockImportRunArgs;
                if (args != null)
                {
                    // ForceRelease unlocks every row still in the table, so NeststkTable must
                    // already hold the rows that were locked.
                    if (args.ForceRelease)
                    {
                        // Release all locks for this fabjob
                        if (_neststkTable != null && _neststkTable.Count > 0)
                        {
                            foreach (var s in _neststkTable)
                            {
                                TryReleaseLock((StockType)s.NST_TYP.ToInt32(), s.NST_CLEIMP.ToString());
                            }
                        }
                    }
                    else
                    {
                        // Release only removed items locks
                        var rows = _neststkTable.SelectDataRows(null, null, DataViewRowState.Deleted);
                        for (var i = 0; i < rows.Length; i++)
                        {
                            var row = rows[i];
                            TryReleaseLock((StockType)row[Neststk_Table.Description.Fields.NST_TYP, DataRowVersion.Original].ToInt32(), row[Neststk_Table.Description.Fields.NST_CLEIMP, DataRowVersion.Original].ToString());
                        }
                    }
                    // In release mode the method stops here and does no import.
                    return;
                }
            }
            var articles = new List<StockArt>();
            var iDs = new HashSet<int>();
            HashSet<int> checkIDs = null; // To be assigned later
            var result = new List<NestDorrevikImp>();

            // Each part row adds its candidate articles to the shared list and its project ID to
            // iDs; duplicates are skipped, so parts sharing a profile and material produce one
            // article.
            foreach (var row in _nestdetTable)
            {
                // The part's own profile always comes first; for example a part with PRF_ID 12
                // starts as {12}.
                var proIDs = new List<int>();
                proIDs.Add(row.PRF_ID.ToInt32());

                #region Equivalence

                if (_equivalenceProfile != null)
                {
                    // Matches equivalence rows whose first nomenclature is the part's profile and
                    // whose material is the part's material.
                    var rows = _equivalenceProfile.SelectDataRows(Equivalence_Column._NOMENCLATURE_ID1 + " = " + row.PRF_ID + " and " + Equivalence_Column._ID_MATERIAU + " = " + row.MAT_ID 
                        + " and " + Equivalence_Column._ID_MATERIAU + " = " + row.MAT_ID);
                    for (var i = 0; i < rows.Length; i++)
                    {
                        var dr = rows[i];

                        // Null second nomenclatures are ignored and IDs already present are not
                        // added again; an equivalence row with NOMENCLATURE_ID2 15 turns {12} into
                        // {12, 15}.
                        if (dr[Equivalence_Column._NOMENCLATURE_ID2] != DBNull.Value && proIDs.IndexOf(dr[Equivalence_Column._NOMENCLATURE_ID2].ToInt32()) < 0)
                        {
                            proIDs.Add(dr[Equivalence_Column._NOMENCLATURE_ID2].ToInt32());
                        }
                    }
                }

                #endregion
                #region Profil Equivalent

                if (_profileEqualityTable != null && _profileEqualityTable.Count > 0)
                {
                    // Profile equality rows link two profiles in either direction, so both columns
                    // are searched.
                    var rows = _profileEqualityTable.SelectDataRows(ProfileEquality_.Pre + " = " + row.PRF_ID + " or " + ProfileEquality_.Next + " = " + row.PRF_ID);
                    for (var i = 0; i < rows.Length; i++)
                    {
                        var dr = rows[i];
                        int id;
                        // The partner profile is whichever side is not the part's profile: a row
                        // Pre 12, Next 20 adds 20, while a row Pre 7, Next 12 adds 7.
                        if (dr[ProfileEquality_.Pre].ToInt32() == row.PRF_ID.ToInt32())
                        {
                            id = dr[ProfileEquality_.Next].ToInt32();
                        }
                        else
                        {
                            id = dr[ProfileEquality_.Pre].ToInt32();
                        }
                        if (proIDs.IndexOf(id) < 0)
                        {
                            proIDs.Add(id);
                        }
                    }
                }

                #endregion

                if (_processNestings)
                {
                    var matIDs = new List<string>();

                    for (int i = 0; i < proIDs.Count; i++)
                    {
                        // Profile candidates go through GetProfileForStock before the article is
                        // built, all paired with the part's own material.
                        var art = new StockArt(_profileTable.GetProfileForStock(proIDs[i]), row.MAT_ID.ToInt32(-1));
                        // IndexOf keeps each article once, as far as StockArt's equality goes.
                        if (articles.IndexOf(art) < 0)
                        {
                            articles.Add(art);
                        }
                    }

                    #region Equivalence

                    if (_equivalenceMaterial != null)
                    {
                        // Material equivalences keep the part's own profile and swap in the
                        // equivalent material from NOMENCLATURE_ID2.
                        var rows = _equivalenceMaterial.SelectDataRows(Equivalence_Column._ID_MATERIAU + " = " + row.MAT_ID);
                        for (var i = 0; i < rows.Length; i++)
                        {
                            var dr = rows[i];
                            
                            if (dr[Equivalence_Column._NOMENCLATURE_ID2] != DBNull.Value)
                            {
                                var art = new StockArt(row.PRF_ID.ToInt32(), dr[Equivalence_Column._NOMENCLATURE_ID2].ToInt32());
                                if (articles.IndexOf(art) < 0)
                                {
                                    articles.Add(art);
                                }
                            }
                            
                            matIDs.Add(row.PRF_ID.ToString().Trim() + "-" + dr[Equivalence_Column._NOMENCLATURE_ID2].ToString().Trim());
                        }
                    }
                    #endregion

                    #region Material Equivalent

                    if (_materialEqualityTable != null && _materialEqualityTable.Count > 0)
                    {
                        if (_bradavanMaterialEquality == null)
                        {
                            _bradavanMaterialEquality = new MaterialEqualityList(_materialEqualityTable);
                        }
                        // Find returns null when the material has no equality group, and then
                        // nothing is added.
                        var mateq = _bradavanMaterialEquality.Find(row.MAT_ID.ToInt32());
                        if (mateq != null)
                        {
                            foreach (var matID in mateq.BradavanMaterialId)
                            {
                                // The part's own material is skipped here because an article for
                                // it was already added from the profile list.
                                if (matID != row.MAT_ID.ToInt32())
                                {
                                    var art = new StockArt(row.PRF_ID.ToInt32(), matID);
                                    if (articles.IndexOf(art) < 0)
                                    {
                                        articles.Add(art);
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }


                // COM_ID values gathered here are used below as project keys: looked up by
                // Project_Factory.GetByIds and matched against Project_Factory.KeyName.
                iDs.Add(row.COM_ID.ToInt32());
            }

            #region stock Level

            // Without stock-level management the scope becomes contract IDs: for each project in
            // iDs, its contract is read from the fabjob's distinct project and contract list, and
            // projects not found there are skipped.
            if (Param.StockLevel == StockLevelManagement.None)
            {
                checkIDs = new HashSet<int>();
                var distinctResult = Nesting_Factory.GetDistinctProjectContractForFabjob(_nestingRow.MEF_ID.ToInt32());
                foreach (var rowID in iDs)
                {
                    var row = distinctResult.Select(Project_Factory.KeyName + " = " + rowID).FirstOrDefault();
                    if (row != null)
                    {
                        checkIDs.Add(row[Project_.CNT_ID].ToInt32());
                    }
                }
                
            }
            else
            {
                if (_stockOtherProjectsOfContract)
                {
                    var projs = Project_Factory.GetByIds(iDs, null);
                    // Projects with no contract are dropped by the id > 0 filter; for projects {5,
                    // 6} both in contract 40, checkIDs becomes {40}.
                    checkIDs = new HashSet<int>(projs.Select(p => p.CNT_ID.ToInt32()).Where(id => id > 0));

                    var contrats = Project_Factory.GetByContractIds(checkIDs, -1, null);
                    // The contract IDs are turned back into every project of those contracts; if
                    // contract 40 also holds project 7, checkIDs ends as {5, 6, 7}.
                    checkIDs = new HashSet<int>(contrats.Select(p => p.COM_ID.ToInt32()).Where(id => id > 0));
                }
                else
                {
                    // checkIDs refers to the same set as iDs here.
                    checkIDs = iDs;
                }
            }
            #endregion
            // nestingID stays -1 when the nesting has no ID yet, and ids then stays empty.
            var nestingID = -1;
            var ids = new List<int>();

            if (_nestingRow.NES_ID.ToInt32() > 0)
            {
                nestingID = _nestingRow.NES_ID.ToInt32();

                #region Drawing
                if (Param.DrawingStatus)
                {
                    #region Imputation Automatique

                    // Other nestings' supply is only added when nesting status is not driven by
                    // drawing status and this nesting's status is not 30.
                    if (!Param.UpdateNestingStatusByDrawingStatus && _nestingRow.NES_STA.ToInt32() != 30)
                    {
                        // modeLevel 1 and the true flag both mean checkIDs hold contract IDs;
                        // otherwise 0 and false mean project IDs.
                        var modeLevel = 0;
                        if (Param.StockLevel == StockLevelManagement.None)
                        {
                            modeLevel = 1;
                        }

                        var table = Nesting_Factory.GetNestingAppro(checkIDs.ToList(), modeLevel, Param.StockLevel == StockLevelManagement.None);

                        if (table.Rows.Count > 0)
                        {
                            foreach (DataRow row in table.Rows)
                            {
                                ids.Add(row[NormeLin.Plm.Nesting.Nesting.NES_ID].ToInt32());
                            }
                        }
                    }

                    #endregion
                }
                #endregion
            }

            // One query serves all articles; each article is then filtered from this table in
            // memory.
            var dt = View_StockLevel_Factory.GetStockImport(StockOtherCompanies ? -1 : CurrentCompany.ID, nestingID, checkIDs.ToList(), ids, _stockOtherProjects, _stockOtherNestings, _stockOtherCompanies);
            foreach (var art in articles)
            {
                // An article with PrfID 12, MatID 3 and TrtID 0 filters on profile 12 and material
                // 3 only; a material or treatment of 0 or less leaves that clause out, so any
                // value matches.
                string filter = View_StockLevel_.PRF_ID + " = " + art.PrfID;
                if (art.MatID > 0)
                {
                    filter += " and " + View_StockLevel_.MAT_ID + " = " + art.MatID;
                }
                if (art.TrtID > 0)
                {
                    filter += " and " + View_StockLevel_.TRT_ID + " = " + art.TrtID;
                }
                var finder = dt.Select(filter);
                // Each matching stock row becomes one result entry, so a stock row matching
                // several articles is added once per article.
                foreach (var rows in finder)
                {
                    var st = new NestDorrevikImp();

                    st.NST_GUID = rows[View_StockLevel_.NST_GUID];
                    st.NST_CER = rows[View_StockLevel_.NST_CER];
                    st.NST_STR = rows[View_StockLevel_.NST_STR];
                    st.STR_NAM = rows[View_StockLevel_Table.STR_NAM];
                    st.PLO_ID = rows[View_StockLevel_Table.PLO_ID];
                    st.PLO_PDS = rows[View_StockLevel_Table.PLO_PDS];
                    // The unit comes from the process parameters, not from the stock row.
                    st.NST_UNI = (int)Param.Unite;
                    st.NST_CLEIMP = rows[View_StockLevel_.NST_CLEIMP];
                    st.NST_LOC = rows[View_StockLevel_.NST_LOC];
                    st.LOC_NAM = rows[View_StockLevel_Table.LOC_NAM];
                    st.NST_QTY = rows[View_StockLevel_.NST_QTY];
                    st.NST_CST = rows[View_StockLevel_.NST_CST];
                    st.MAT_ID = rows[View_StockLevel_.MAT_ID];
                    st.TRT_ID = rows[View_StockLevel_.TRT_ID];
                    st.NST_LEN = rows[View_StockLevel_.NST_LEN];
                    st.NST_WDT = rows[View_StockLevel_.NST_WDT];
                    st.CNT_ID = rows[View_StockLevel_Table.CNT_ID];
                    st.CNT_NAM = rows[View_StockLevel_Table.CNT_NAM];
                    st.NST_REF = rows[View_StockLevel_.NST_REF];
                    st.CTY_ID = rows[View_StockLevel_.CTY_ID];
                    st.PRF_ID = rows[View_StockLevel_.PRF_ID];
                    st.COM_ID = rows[View_StockLevel_Table.COM_ID];
                    st.COM_NAM = rows[View_StockLevel_Table.COM_NAM];
                    st.NST_ORD = rows[View_StockLevel_.NST_ORD];
                    st.NST_SUP = rows[View_StockLevel_.NST_SUP];

                    // The other-owner tag follows the same scope as checkIDs: without stock-level
                    // management a row is tagged by contract, otherwise by project against the
                    // parts' own projects in iDs.
                    if (Param.StockLevel == StockLevelManagement.None)
                    {
                        if (!checkIDs.Contains(rows[View_StockLevel_Table.CNT_ID].ToInt32()))
                        {
                            st.OTHER_CNT_ID = rows[View_StockLevel_Table.CNT_ID];
                        }
                    }
                    else
                    {
                        if (!iDs.Contains(rows[View_StockLevel_Table.COM_ID].ToInt32()))
                        {
                            st.OTHER_COM_ID = rows[View_StockLevel_Table.COM_ID];
                        }
                    }
                    // A row reserved by a different, positive nesting carries that nesting's
                    // number, status and production date so it can be shown as taken elsewhere.
                    if (rows[View_StockLevel_.NES_ID].ToInt32() > 0 && rows[View_StockLevel_.NES_ID].ToInt32() != nestingID)
                    {
                        st.OTHER_NES_ID = rows[View_StockLevel_.NES_ID];
                        st.OTHER_NES_BON = rows[View_StockLevel_.NES_BON];
                        st.OTHER_NES_STA = rows[View_StockLevel_.NES_STA];
                        st.OTHER_NES_MEF_DAT_PROD = rows[View_StockLevel_.MEF_DAT_PROD];
                    }

                    if (StockOtherCompanies && rows[View_StockLevel_Table.COM_ID].ToInt32() != CurrentCompany.ID)
                    {
                        st.OTHER_CPY_ID = rows[View_StockLevel_Table.COM_ID];
                        st.OTHER_CPY_NAM = rows[View_StockLevel_.CPY_NAM];
                    }

                    // Only rows with a non-blank GUID get a file name, built from the GUID plus
                    // the .brd extension.
                    if (!string.IsNullOrWhiteSpace(st.NST_GUID.ToStringValue()))
                    {
                        st.NST_FILENAME = st.NST_GUID.ToString() + ".brd";
                    }
                    var val = rows[View_StockLevel_.STA_KEY].ToString();
                    // Maps the view's status key onto StockType; an unlisted key leaves NST_TYP as
                    // this switch found it.
                    switch (val)
                    {
                        case "A":
                            st.NST_TYP = (int)StockType.Unsold;
                            break;

                        case "R":
                            st.NST_TYP = (int)StockType.Available;
                            break;

                        case "S":
                            st.NST_TYP = (int)StockType.Restrain;
                            break;

                        case "PO":
                            st.NST_TYP = (int)StockType.Sale;
                            break;

                        case "O":
                            st.NST_TYP = (int)StockType.Commande;
                            break;

                        case "C":
                            st.NST_TYP = (int)StockType.Ascending;
                            break;

                        case "SC":
                            st.NST_TYP = (int)StockType.Approvisionnement;
                            break;

                        case "AC":
                            st.NST_TYP = (int)StockType.Remainder;
                            break;
                    }

                    var num = rows[View_StockLevel_.NES_DAT_LOC_MOD].ToInt32Nullable();

                    // Every row is locked as it is built; when the lock is refused the row is
                    // still added, but with IMP_ERR holding the message captured by
                    // OnActionAsking.
                    if (!CheckManualStock(st.NST_TYP.ToEnumType<StockType>(), rows[View_StockLevel_.NST_CLEIMP].ToString(), num))
                    {
                        st.IMP_ERR = _lockMessage;
                    }

                    result.Add(st);
                }
            }

            // The collected rows and the caller's NeststkTable and NestingRow are handed over; the
            // release modes above rely on NeststkTable holding the rows this import stored.
            var mkt = new NestkImpToNestDorrevik();
            mkt.BradavanNestDorrevikImp = result;
            mkt.NestDorrevikTable = _neststkTable;
            mkt.NestingRow = _nestingRow;
            mkt.GestStorage = true;
            mkt.Process();
        }

        /// <summary>
        /// Returns false without touching the lock store when the stock type has no item type, as
        /// with Commande and Sale.
        /// </summary>
        public static bool TryReleaseLock(StockType stockType, string itemId)
        {
            var itemType = GetItemType(stockType);
            return !string.IsNullOrEmpty(itemType) && LockFonction.DelVerrou(NAME, itemType, itemId);
        }

        /// <summary>
        /// Clears the shared message first so a message from an earlier row cannot leak onto this
        /// one. Types without an item type return false with the message still null, so their rows
        /// get a null IMP_ERR.
        /// </summary>
        private bool CheckManualStock(StockType stockType, string itemId, int? openNestingId)
        {
            _lockMessage = null;
            var itemType = GetItemType(stockType);
            if (!string.IsNullOrEmpty(itemType))
            {
                // The lock is keyed by process name, item type and item ID; only Verrou.LockOk
                // counts as success, so any other result marks the row as locked elsewhere.
                var msgResult = LockFonction.AddVerrou(Name, itemType, itemId, OnActionAsking);
                return msgResult == Verrou.LockOk;
            }
            return false;
        }

        /// <summary>
        /// Builds the lock item type from the stock type's key constant, the separator and "0";
        /// Restrain and Approvisionnement share one key, and Commande, Sale and any unlisted value
        /// return an empty string.
        /// </summary>
        private static string GetItemType(StockType stockType)
        {
            var resutl = string.Empty;
            switch (stockType)
            {
                case StockType.Available:
                    resutl = NormeLin.Plm.Neststk.Neststk.KEYCL_NESTAC + NormeLin.Plm.Neststk.Neststk.HES_SEP_ID + "0";
                    break;
                case StockType.Restrain:
                case StockType.Approvisionnement:
                    resutl = NormeLin.Plm.Neststk.Neststk.KEYCL_NESTCC + NormeLin.Plm.Neststk.Neststk.HES_SEP_ID + "0";
                    break;
                case StockType.Ascending:
                    resutl = NormeLin.Plm.Neststk.Neststk.KEYCL_NESTA + NormeLin.Plm.Neststk.Neststk.HES_SEP_ID + "0";
                    break;
                case StockType.Remainder:
                    resutl = NormeLin.Plm.Neststk.Neststk.KEYCL_NESTDES + NormeLin.Plm.Neststk.Neststk.HES_SEP_ID + "0";
                    break;
                case StockType.Unsold:
                    resutl = NormeLin.Plm.Neststk.Neststk.KEYCL_NESTINV + NormeLin.Plm.Neststk.Neststk.HES_SEP_ID + "0";
                    break;
                case StockType.Commande:
                case StockType.Sale:
                    break;
            }
            return resutl;
        }

        /// <summary>
        /// Static, so it is shared by every StockImport instance; it holds the last message set by
        /// OnActionAsking until CheckManualStock clears it.
        /// </summary>
        private static string _lockMessage;
        internal static void OnActionAsking(object sender, LockActionAskingEventArgs e)
        {
            e.Result = LockMessageResult.Cancel; // Ne pas permettre la réutilisation du contenu d'un profil bloqué.
            // Saves the lock layer's message so OnRun can copy it into the refused row's IMP_ERR.
            _lockMessage = e.Message;
        }
    }
}
