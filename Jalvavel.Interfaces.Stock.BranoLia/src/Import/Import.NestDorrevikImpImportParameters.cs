/*
 * Gathers the stock bars a nesting can draw on from an external stock database and turns each
 * accepted row into a NestDorrevikImp entry on the import parameters. For every part it builds
 * candidate product keys from profile, material, treatment and execution-class segments, and each
 * key is registered through BuildNestDetailsDimensions, which also keeps per-profile minimum
 * lengths. The keys are then checked against the product correspondences, and duplicate product
 * codes are dropped. The project, approval and reservation scope is settled, partly through
 * callbacks run on the main window that share one state object and its result. Stock rows are
 * finally read, filtered by those profiles, typed and located, and optionally passed through
 * storage processing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.Equivalence;
using NormeLin.MySQL;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Interfaces.Plm.NestDorrevik_Import;
using Math = System.Math;



namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{

    public partial class Import : NestDorrevikImport, INestDorrevikImport
    {
        #region AddProductToStockImport

        /// <summary>
        /// Builds the list of stock items the plan can use from the external stock database. It
        /// builds every product key the parts of this nesting accept. It checks the keys against
        /// the product correspondences and resolves the project and reservation scope. Then it
        /// reads the matching stock rows into t.BradavanNestDorrevikImp. Any exception is shown on the main
        /// window and logged, and the main connection is then closed, so callers see no exception.
        /// </summary>
        private void ks(object e, NestDorrevikImpImportParameters t)
        {
            // The state object is shared with the callbacks that run on the main window: its
            // result, project list and onlyNestingAppro flag are read again after each callback
            // returns.
            s state = new s();
            state.lq = this;
            state.parametersImport = t;
            Log.WriteLog(LogEventType.Information, ae.qa(54886), "", "");
            // Because && binds tighter than ||, a Pipe nesting sets jy even when
            // MebDistinctMaterial is off. For example, Pipe with MebDistinctMaterial false gives
            // true, while Linear with it false gives false.
            this.jy = Param.MebDistinctMaterial && t.NesTyp == NestingType.Linear || t.NesTyp == NestingType.Pipe;
            // Treatment suffixes are only considered for linear nestings with distinct treatment
            // enabled.
            this.jz = Param.MebDistinctTreatment && t.NesTyp == NestingType.Linear;

            // The stock read step later splits product keys on the '¤' character, so the segments
            // built with this separator are parsed back by position: profile, material, treatment.
            string separator = ae.qa(54459);
            // When set, stock without treatment is also searched for treated parts, because
            // treatment is applied before cutting.
            ka = Param.MebTreatmentBeforeCut;
            // The T-profile state is computed lazily, at the first T part, and reused for the
            // remaining parts of this call.
            PartBarState? partBarState = null;
            Equivalence_Table profileEquivalences = GetEquivProfile();
            Equivalence_Table materialEquivalences = GetEquivMaterial();
            ProfileEquality_Table profileEqualities = ProfileEquality_Factory.GetAll(null);
            // The T/I correspondence table is loaded only when a T part actually needs it.
            SP_DataTable correspondenceTI = null;
            bool newCorrespondence = false;
            state.onlyNestingAppro = false;
            t.SelectStockUpdate = options.SelectStockUpdate == 1;
            bool buttWelding = options.ButtWelding.ToInt32(0) == 1;
            List<int> nestingApproInWait = new List<int>();
            List<string> productKeys = new List<string>();
            state.bradavanProject = new List<string>();
            List<int> projectIds = new List<int>();
            List<ProfilProcess> profiles = new List<ProfilProcess>();
            // A non-empty storage table switches warehouse and location to the IsWithField filter
            // and triggers GestStorage after reading.
            bool useStorage = t.StorageTable.Count > 0;
            t.SubstituteEquiv = options.SubstituteEquiv == 1;

            // The execution-class table is loaded at most once per parameter object. It is keyed
            // by nesting when NES_ID is positive, otherwise by MEF_ID.
            if (t.ExeClassPartTable == null && options.ExecutionClass == 1 && options.BradavanExecutionClass != string.Empty)
            {
                if (nestingRow.NES_ID.ToInt32(0) > 0)
                    t.ExeClassPartTable = Nestdet_Factory.GetExeClassForNesting(nestingRow.NES_ID.ToInt32(0));
                else
                    t.ExeClassPartTable = Nestdet_Factory.GetExeClassForMef(nestingRow.MEF_ID.ToInt32(0));
            }

            // During a stock refresh the earlier waiting approvals and reserved projects are
            // collected first, so they can be reused instead of asking the user again.
            if (t.RefreshStock)
            {
                // Waiting approvals are only looked up once the nesting status is above 30.
                if (Param.DrawingStatus && !Param.UpdateNestingStatusByDrawingStatus && nestingRow.NES_STA.ToInt32(0) > 30)
                {
                    DataTable approInWait = LiaisonStock_Factory.GetNestingApproInWait(nestingRow.NES_BON.ToInt32(0));
                    foreach (DataRow row in approInWait.Rows)
                    {
                        // Non-positive or non-numeric ids read as 0 and are skipped. Duplicates
                        // are not filtered here.
                        if (row[ae.qa(54852)].ToInt32(0) > 0)
                            nestingApproInWait.Add(row[ae.qa(54852)].ToInt32(0));
                    }
                }
                if (options.ReservotherProject == 1)
                {
                    DataTable reservedProjects = LiaisonStock_Factory.GetReservedProjectInWait(nestingRow.NES_BON.ToInt32(0));
                    foreach (DataRow row in reservedProjects.Rows)
                    {
                        // Empty project names are skipped. Names are added as read, without
                        // trimming.
                        if (row[ae.qa(54953)].ToString() != string.Empty)
                            state.bradavanProject.Add(row[ae.qa(54953)].ToString());
                    }
                }
            }

            // The MySQL configuration is rebuilt from the options on every call, before any of the
            // stock factory calls below.
            MySQLConnexionManager.MySQLConfig = new MySQLConfig(options.Server, options.Database, options.User, options.PasswordNonCrypte, options.Port);

            Log.WriteLog(LogEventType.Information, ae.qa(54665), "", "");
            // ExportObligatory becomes true when at least one unprocessed order row was deleted
            // for this order number and warehouse.
            t.ExportObligatory = Imb_Stock_Bar_Factory.DeleteBonNotProcess(nestingRow.NES_BON.ToInt32(0), options.Warehouse) > 0;
            Log.WriteLog(LogEventType.Information, ae.qa(54298), "", "");
            Log.WriteLog(LogEventType.Information, ae.qa(54696), "", "");
            // These part ids are passed to every BuildNestDetailsDimensions call, and each id
            // appears at most once.
            List<int> controlledIds = new List<int>();

            foreach (NestBar_Row bar in nestBarTable)
            {
                // A controlled bar contributes its part only when it holds exactly one item with a
                // non-null part id.
                if (bar.BAR_CTL.ToInt32(0) == 1)
                {
                    DataRow[] items = nestItemTable.SelectDataRows(ae.qa(54382) + bar.BAR_ID);
                    if (items.Length == 1 && items[0][ae.qa(54346)] != DBNull.Value && controlledIds.IndexOf(items[0][ae.qa(54346)].ToInt32(0)) == -1)
                        controlledIds.Add(items[0][ae.qa(54346)].ToInt32(0));
                }
            }

            foreach (Nestdet_Row part in nestDetTable)
            {
                // Parts flagged PCE_DORREVIK whose control is not disabled are added as well,
                // again without duplicates.
                if (part.PCE_DORREVIK.ToInt32(0) == 1 && part.NED_CTL_DISABLE.ToInt32(0) == 0 && controlledIds.IndexOf(part.NED_ID.ToInt32(0)) == -1)
                    controlledIds.Add(part.NED_ID.ToInt32(0));
            }

            // Each part yields a set of profile keys, then material variants, then treatment and
            // execution-class suffixes. Every combination is registered through BuildNestDetailsDimensions, which fills
            // profiles and productKeys.
            foreach (Nestdet_Row part in nestDetTable)
            {
                bool stockByExeClass = false;
                List<string> keys = new List<string>();
                // The base key carries only the profile id and a separator, so the material
                // segment stays empty until jy adds one.
                keys.Add(part.PRF_ID.ToString().Trim() + separator);

                if (profileEquivalences != null)
                {
                    // Profile equivalences for this profile and material add alternative profile
                    // keys. Unlike the equalities below, they are not deduplicated.
                    DataRow[] rows = profileEquivalences.SelectDataRows(ae.qa(54433) + part.PRF_ID + ae.qa(54468) + part.MAT_ID + ae.qa(54049) + part.MAT_ID);
                    foreach (DataRow row in rows)
                    {
                        if (row[ae.qa(54040)] != DBNull.Value)
                            keys.Add(row[ae.qa(54040)].ToString().Trim() + separator);
                    }
                }

                if (profileEqualities != null && profileEqualities.Count > 0)
                {
                    DataRow[] rows = profileEqualities.SelectDataRows(ae.qa(54113) + part.PRF_ID + ae.qa(54201) + part.PRF_ID);
                    foreach (DataRow row in rows)
                    {
                        string equalProfile = string.Empty;
                        // An equality row links two profiles, and the side that differs from the
                        // part's profile is taken. For example, for part profile 12 and a row
                        // whose first column is 12 and second is 40, 40 is used.
                        if (row[ae.qa(40505)].ToInt32(0) != part.PRF_ID.ToInt32(0))
                            equalProfile = row[ae.qa(40505)].ToString().Trim();
                        else
                            equalProfile = row[ae.qa(40471)].ToString().Trim();
                        if (keys.IndexOf(equalProfile + separator) < 0)
                            keys.Add(equalProfile + separator);
                    }
                }

                // Each key gets the part's material appended, so profile 12 and material 7 give
                // "12", the separator and "7". Equivalent materials are combined only with the
                // part's own profile, not with equivalent profiles.
                if (jy)
                {
                    List<string> keysWithMaterial = new List<string>();
                    foreach (string key in keys)
                        keysWithMaterial.Add(key.Trim() + part.MAT_ID.ToString().Trim());

                    if (materialEquivalences != null)
                    {
                        DataRow[] rows = materialEquivalences.SelectDataRows(ae.qa(40453) + part.MAT_ID);
                        foreach (DataRow row in rows)
                        {
                            if (row[ae.qa(40560)] != DBNull.Value)
                                keysWithMaterial.Add(part.PRF_ID.ToString().Trim() + separator + row[ae.qa(40560)].ToString().Trim());
                        }
                    }

                    if (t.MaterialEqualityTable != null && t.MaterialEqualityTable.Count > 0)
                    {
                        // The material-equality list is built once and cached on the parameters
                        // for later calls.
                        if (t.BradavanMaterialEquality == null)
                            t.BradavanMaterialEquality = new MaterialEqualityList(t.MaterialEqualityTable);
                        var materialEquality = t.BradavanMaterialEquality.Find(part.MAT_ID.ToInt32(0));
                        if (materialEquality != null)
                        {
                            foreach (int materialId in materialEquality.BradavanMaterialId)
                            {
                                if (materialId != part.MAT_ID.ToInt32(0))
                                    keysWithMaterial.Add(part.PRF_ID.ToString().Trim() + separator + materialId.ToString().Trim());
                            }
                        }
                    }

                    // The material-qualified keys replace the plain profile keys, so no key
                    // without a material remains when jy is set.
                    keys.Clear();
                    keys.AddRange(keysWithMaterial);
                }

                // The treatments list always holds at least one suffix, possibly empty, so every
                // key is registered at least once below.
                List<string> treatments = new List<string>();
                if (jz)
                {
                    if (part.TRT_ID != DBNull.Value)
                        treatments.Add(separator + part.TRT_ID.ToString().Trim());
                    else
                        treatments.Add(string.Empty);
                    // With treatment before cut, a treated part also gets an empty suffix, so both
                    // treated and untreated stock are searched.
                    if (ka && part.TRT_ID != DBNull.Value)
                        treatments.Add(string.Empty);
                }
                else
                {
                    treatments.Add(string.Empty);
                }

                if (options.ExecutionClass == 1 && t.ExeClassPartTable != null)
                {
                    DataRow exeClassRow = t.ExeClassPartTable.Rows.Find(part.PCE_ID);
                    // Only execution classes listed in the options are appended. A part whose
                    // class is missing or unlisted can instead search every listed class, when
                    // StockDispoExeClass is on.
                    if (exeClassRow != null && options.GetClassExecutionList().IndexOf(exeClassRow[ae.qa(40518)].ToInt32(0)) >= 0)
                    {
                        for (int i = 0; i < treatments.Count; i++)
                        {
                            string treatment = treatments[i];
                            // An empty treatment becomes a lone separator, so the class still
                            // lands in the fourth segment. Key "12", separator, "7" with class 3
                            // becomes 12, 7, an empty treatment and 3.
                            if (treatment == string.Empty)
                                treatment += separator;
                            treatment = treatment + separator + exeClassRow[ae.qa(40518)].ToString().Trim();
                            treatments[i] = treatment;
                        }
                    }
                    else if (options.StockDispoExeClass == 1)
                    {
                        stockByExeClass = true;
                    }
                }

                // Every key is combined with every treatment suffix. Two keys and two suffixes
                // give four registrations.
                foreach (string key in keys)
                {
                    foreach (string treatment in treatments)
                        BuildNestDetailsDimensions(key + treatment, part, profiles, productKeys, controlledIds, t);
                }

                if (part.IsT())
                {
                    if (!partBarState.HasValue)
                    {
                        GestionT gestionT = new GestionT(null);
                        gestionT.NestdetTable = nestDetTable;
                        partBarState = gestionT.GetGestionT();
                    }
                    if (partBarState == PartBarState.T)
                    {
                        if (correspondenceTI == null)
                            correspondenceTI = Profile_Factory.GetCorrespondanceTAndI(null);
                        DataRow[] iProfiles = correspondenceTI.Select(ae.qa(40594) + part.PRF_ID);
                        foreach (DataRow iProfile in iProfiles)
                        {
                            // The I-profile key always carries the part's material, even when jy
                            // is false.
                            string iKey = iProfile[ae.qa(88278)].ToString().Trim() + separator + part.MAT_ID.ToString().Trim();
                            keys.Add(iKey);
                            foreach (string treatment in treatments)
                                BuildNestDetailsDimensions(iKey + treatment, part, profiles, productKeys, controlledIds, t);

                            if (materialEquivalences != null)
                            {
                                DataRow[] equivalentMaterials = materialEquivalences.SelectDataRows(ae.qa(40453) + part.MAT_ID);
                                foreach (DataRow equivalentMaterial in equivalentMaterials)
                                {
                                    if (equivalentMaterial[ae.qa(40560)] != DBNull.Value)
                                    {
                                        string equivalentKey = iProfile[ae.qa(88278)].ToString().Trim() + separator + equivalentMaterial[ae.qa(40560)].ToString().Trim();
                                        keys.Add(equivalentKey);
                                        foreach (string treatment in treatments)
                                            BuildNestDetailsDimensions(equivalentKey + treatment, part, profiles, productKeys, controlledIds, t);
                                    }
                                }
                            }
                        }
                    }
                }

                // Without a matching class, the part searches stock of every listed class. The
                // suffix is the separator, the treatment id (when jz is set), another separator
                // and the class, so a null treatment yields an empty treatment segment.
                if (stockByExeClass)
                {
                    string suffix = separator;
                    if (jz)
                        suffix += part.TRT_ID.ToString().Trim();
                    foreach (int exeClass in options.GetClassExecutionList())
                    {
                        foreach (string key in keys)
                            BuildNestDetailsDimensions(key + suffix + separator + exeClass.ToString().Trim(), part, profiles, productKeys, controlledIds, t);
                    }
                }

                // The project scope depends on TypProjectCode. Case 0 uses the contract name and
                // id. Case 1 uses the project found for the contract. Cases 2 and 3 append the
                // drawing name after SepProjectCode and collect drawing ids instead of project
                // ids.
                switch (options.TypProjectCode)
                {
                    case 0:
                        if (state.bradavanProject.IndexOf(part.COM_NAM.ToString()) < 0)
                            state.bradavanProject.Add(part.COM_NAM.ToString().Trim());
                        if (projectIds.IndexOf(part.COM_ID.ToInt32(0)) < 0)
                            projectIds.Add(part.COM_ID.ToInt32(0));
                        break;
                    case 1:
                        {
                            // Case 1 needs the part's contract in the fabrication job's project
                            // table, and parts without a match add nothing to the scope.
                            DataRow project = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32(0)).Rows.Find(part.COM_ID);
                            if (project != null)
                            {
                                if (state.bradavanProject.IndexOf(project[ae.qa(87810)].ToString().Trim()) < 0)
                                    state.bradavanProject.Add(project[ae.qa(87810)].ToString().Trim());
                                if (projectIds.IndexOf(project[ae.qa(86754)].ToInt32(0)) < 0)
                                    projectIds.Add(project[ae.qa(86754)].ToInt32(0));
                            }
                        }
                        break;
                    case 2:
                        {
                            string projectCode = part.COM_NAM.ToString().Trim();
                            if (part.DWG_ID.ToInt32(0) > 0)
                            {
                                projectCode = projectCode + options.SepProjectCode + part.DWG_NAM.ToString().Trim();
                                if (projectIds.IndexOf(part.DWG_ID.ToInt32(0)) < 0)
                                    projectIds.Add(part.DWG_ID.ToInt32(0));
                                if (state.bradavanProject.IndexOf(projectCode) < 0)
                                    state.bradavanProject.Add(projectCode);
                            }
                            else
                            {
                                // In codes 2 and 3 every part must belong to a drawing. This
                                // exception is raised before the try block that follows.
                                throw new InvalidOperationException(ae.qa(86761));
                            }
                        }
                        break;
                    case 3:
                        {
                            DataRow project = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32(0)).Rows.Find(part.COM_ID);
                            if (project != null)
                            {
                                string projectCode = project[ae.qa(87810)].ToString().Trim();
                                if (part.DWG_ID.ToInt32(0) > 0)
                                {
                                    projectCode = projectCode + options.SepProjectCode + part.DWG_NAM.ToString().Trim();
                                    if (projectIds.IndexOf(part.DWG_ID.ToInt32(0)) < 0)
                                        projectIds.Add(part.DWG_ID.ToInt32(0));
                                    if (state.bradavanProject.IndexOf(projectCode) < 0)
                                        state.bradavanProject.Add(projectCode);
                                }
                                else
                                {
                                    throw new InvalidOperationException(ae.qa(86761));
                                }
                            }
                        }
                        break;
                }
            }

            try
            {
                // The correspondence table is kept in a field and given the profile and material
                // tables, which later code may read.
                _correspoTable = Correspo_Factory.GetAll();
                _correspoTable.ProfileTable = profileTable;
                _correspoTable.MaterialTable = materialTable;
                // Bars already produced for this order are loaded before reading. A missing order
                // number reads as -1.
                t.DtBarreProduct = LiaisonStock_Factory.GetBarAlreadyProduced(nestingRow.NES_BON.ToInt32(-1));
                List<string> productCodes = new List<string>();
                List<string> duplicateKeys = new List<string>();
                // Partially produced bars are loaded only when that parameter equals 1.
                if (NormeLin.Base.Param.Param_Factory.ValeurParam(ae.qa(86346), 0).ToInt32(0) == 1)
                    t.DtBarPartialProduct = LiaisonStock_Factory.GetBarPartialProduced(nestingRow.NES_BON.ToInt32(-1));

                // Each key is matched by CLEPRODSP. An unknown key gets a new correspondence row
                // and sets newCorrespondence. A key whose CLEPRODUITS was already seen is marked
                // as a duplicate, so if keys A and B both map to product X, only A is queried.
                foreach (string productKey in productKeys)
                {
                    Correspo_Row correspondence = _correspoTable.FirstOrDefault(row => row.CLEPRODSP.ToString() == productKey);
                    if (correspondence == null)
                    {
                        Log.WriteLog(LogEventType.Information, ae.qa(86422) + productKey, "", "");
                        Correspo_Row newRow = new Correspo_Row(_correspoTable.GetTable());
                        newRow.CLEPRODSP = productKey;
                        newCorrespondence = true;
                        _correspoTable.NewRow(newRow);
                        newRow.PRF_ID = newRow.PRF_ID;
                        newRow.MAT_ID = newRow.MAT_ID;
                    }
                    else if (productCodes.IndexOf(correspondence.CLEPRODUITS.ToString().Trim()) < 0)
                    {
                        productCodes.Add(correspondence.CLEPRODUITS.ToString().Trim());
                    }
                    else
                    {
                        duplicateKeys.Add(productKey);
                    }
                }
                // Duplicates are removed after the loop, because productKeys is being enumerated
                // inside it.
                foreach (string duplicateKey in duplicateKeys)
                    productKeys.Remove(duplicateKey);

                // The result defaults to OK, and the callback below may change it, which stops
                // everything that follows.
                state.result = DialogResult.OK;
                if (newCorrespondence)
                {
                    Log.WriteLog(LogEventType.Information, ae.qa(86522), "", "");
                    base.MainWindowsInvoker.InvokeMethod(new MethodInvoker(state.lr));
                    if (state.result == DialogResult.OK)
                    {
                        // Saving may have filled in the product codes of the new rows, so
                        // duplicates are computed again. Keys still without a correspondence stay
                        // in the list.
                        Correspo_Factory.Save(_correspoTable);
                        productCodes.Clear();
                        duplicateKeys.Clear();
                        foreach (string productKey in productKeys)
                        {
                            Correspo_Row correspondence = _correspoTable.FirstOrDefault(row => row.CLEPRODSP.ToString() == productKey);
                            if (correspondence != null)
                            {
                                if (productCodes.IndexOf(correspondence.CLEPRODUITS.ToString().Trim()) < 0)
                                    productCodes.Add(correspondence.CLEPRODUITS.ToString().Trim());
                                else
                                    duplicateKeys.Add(productKey);
                            }
                        }
                        foreach (string duplicateKey in duplicateKeys)
                            productKeys.Remove(duplicateKey);
                    }
                }

                // If the user did not confirm, nothing is read, and BradavanNestDorrevikImp keeps
                // whatever it already held.
                if (state.result == DialogResult.OK)
                {
                    // Outside a refresh, approvals are asked for only once, while BradavanNestingAppro
                    // is still null. If another nesting is already waiting on one of the candidate
                    // approvals, only a warning is shown and no approval selection is offered.
                    if (!t.RefreshStock && Param.DrawingStatus && !Param.UpdateNestingStatusByDrawingStatus && nestingRow.NES_STA.ToInt32(0) != 30)
                    {
                        if (t.BradavanNestingAppro == null)
                        {
                            u approState = new u();
                            approState.ls = state;
                            // Candidate approvals come from the collected project or drawing ids,
                            // interpreted according to TypProjectCode.
                            approState.dtNestingAppro = Nesting_Factory.GetNestingAppro(projectIds, options.TypProjectCode, options.ApproContract);
                            if (approState.dtNestingAppro.Rows.Count > 0)
                            {
                                bool nestingInWait = false;
                                DataTable nestingsInWait = LiaisonStock_Factory.GetNestingInWait();
                                if (nestingsInWait != null && nestingsInWait.Rows.Count > 0)
                                {
                                    foreach (DataRow row in approState.dtNestingAppro.Rows)
                                    {
                                        // Find looks up the approval id in the primary key of the
                                        // waiting-nesting table.
                                        if (nestingsInWait.Rows.Find(row[ae.qa(86494)]) != null)
                                        {
                                            nestingInWait = true;
                                            break;
                                        }
                                    }
                                }
                                if (nestingInWait)
                                    ElnoRa.MessageBox.Show(Traduction.TradWord(ae.qa(86053)), Traduction.TradWord(ae.qa(86134)), SP_Message_Image.Warning);
                                else
                                    base.MainWindowsInvoker.InvokeMethod(new MethodInvoker(approState.lt));
                            }
                        }
                    }
                    else
                    {
                        // In a refresh, or outside that status condition, the approval list is the
                        // one collected earlier. It is empty unless the refresh branch filled it.
                        t.BradavanNestingAppro = nestingApproInWait;
                    }

                    if (options.ReservotherProject == 1 && !t.RefreshStock)
                    {
                        // Projects holding reservations on these products that are not in scope
                        // are offered to the user. An earlier answer stored in BradavanReservedProject
                        // is reused instead, and it widens the project scope.
                        if (t.BradavanReservedProject == null)
                        {
                            v otherProjectState = new v();
                            otherProjectState.lu = state;
                            otherProjectState.bradavanOtherProject = new List<string>();
                            // Projects holding reservations on these product keys are read, and
                            // the reader is always closed in the finally block.
                            DbDataReader projectReader = LiaisonStock_Factory.GetProjectReservNotNesting(productKeys);
                            try
                            {
                                while (projectReader.Read())
                                {
                                    string projectName = LiaisonStock_Factory.ConvertToUnicode(projectReader[ae.qa(86121)].ToString().Trim());
                                    // Projects already in scope are skipped, so only foreign
                                    // projects are offered.
                                    if (otherProjectState.lu.bradavanProject.IndexOf(projectName) == -1)
                                        otherProjectState.bradavanOtherProject.Add(projectName);
                                }
                            }
                            finally
                            {
                                projectReader.Close();
                            }
                            if (otherProjectState.bradavanOtherProject.Count > 0)
                                base.MainWindowsInvoker.InvokeMethod(new MethodInvoker(otherProjectState.lv));
                        }
                        else
                        {
                            foreach (string reservedProject in t.BradavanReservedProject)
                            {
                                if (state.bradavanProject.IndexOf(reservedProject) < 0)
                                    state.bradavanProject.Add(reservedProject);
                            }
                        }
                    }

                    // The result is checked again, because the reservation callback may have
                    // changed it.
                    if (state.result == DialogResult.OK)
                    {
                        Log.WriteLog(LogEventType.Information, ae.qa(86181), "", "");
                        bool offcutReferenceAvailable = LiaisonStock_Factory.RefChuteAvailable();
                        List<string> contracts = new List<string>();
                        // With OrderContract set, the fabrication job's contract names go into the
                        // stock query and are also used by the reservation filter further down.
                        if (options.OrderContract)
                        {
                            foreach (DataRow row in GetStructForFabjob(nestingRow.MEF_ID.ToInt32(0)).Rows)
                                contracts.Add(row[ae.qa(86257)].ToString().Trim());
                        }

                        // The query is bounded by the surviving product keys, the project scope,
                        // the approvals and the contracts. The reader is closed in the finally
                        // block even if processing a row throws.
                        DbDataReader reader = LiaisonStock_Factory.GetLiaisonStockReader(productKeys, state.bradavanProject, options, nestingRow.NES_BON.ToInt32(-1), t.BradavanNestingAppro, state.onlyNestingAppro, offcutReferenceAvailable, contracts);
                        ProfilProcess profile = null;
                        try
                        {
                            while (reader.Read())
                            {
                                // Rows with an empty key column or a non-positive quantity are
                                // ignored.
                                if (reader[ae.qa(86241)] == DBNull.Value || reader[ae.qa(86241)].ToString().Trim() == "" || reader[ae.qa(85798)].ToInt32(0) <= 0)
                                    continue;

                                // The corrected key is wrapped in a ProfilProcess, which IndexOf
                                // then compares against the registered profiles using
                                // ProfilProcess's own equality.
                                string productKey = Correspo_Factory.CorrectCleProdSp(reader[ae.qa(85794)].ToString()).ToString();
                                profile = new ProfilProcess(productKey);
                                // A width of 0.01 or less counts as factor 1, so a width of 0 does
                                // not zero out the length test.
                                double widthFactor = 1d;
                                if (reader[ae.qa(85787)].ToDouble(0d) > 0.01)
                                    widthFactor = reader[ae.qa(85787)].ToDouble(0d);

                                // Only stock whose corrected key matches a profile registered by
                                // BuildNestDetailsDimensions is kept. The registered entry supplies the minimum lengths.
                                int profileIndex = profiles.IndexOf(profile);
                                if (profileIndex < 0)
                                    continue;
                                ProfilProcess stockProfile = profiles[profileIndex];

                                // A row is kept when butt welding applies with a factor of 1, or
                                // when length times width factor reaches the truncated minimum
                                // length. For example, length 1500, width 2 and minimum 2999.6
                                // give 3000 ≥ 2999, so the row is kept.
                                if (!(buttWelding && widthFactor == 1d || reader[ae.qa(85775)].ToDouble(0d) * widthFactor >= Math.Truncate(stockProfile.MinLength)))
                                    continue;

                                int profileId = -1;
                                int materialId = -1;
                                int treatmentId = -1;
                                // Missing or empty segments leave -1. For example, "12¤¤5" gives
                                // profile 12, material -1 and treatment 5.
                                string[] keyParts = productKey.Split('¤');
                                if (keyParts.Length != 0)
                                    profileId = keyParts[0].ToInt32(-1);
                                if (keyParts.Length > 1 && keyParts[1] != string.Empty)
                                    materialId = keyParts[1].ToInt32(-1);
                                if (keyParts.Length > 2 && keyParts[2] != string.Empty)
                                    treatmentId = keyParts[2].ToInt32(-1);

                                NestDorrevikImp stock = new NestDorrevikImp();
                                stock.NUM_BON = reader[ae.qa(85878)];
                                stock.PRF_ID = profileId;
                                // A non-positive material or treatment is stored as an empty
                                // string rather than -1.
                                if (materialId > 0)
                                    stock.MAT_ID = materialId;
                                else
                                    stock.MAT_ID = string.Empty;
                                if (treatmentId > 0)
                                    stock.TRT_ID = treatmentId;
                                else
                                    stock.TRT_ID = string.Empty;
                                stock.NST_LEN = reader[ae.qa(85775)];
                                stock.NST_WDT = reader[ae.qa(85787)];
                                stock.NST_QTY = reader[ae.qa(85798)];

                                // Without storage management, warehouse and location are taken
                                // from the row as they are, converted to Unicode but not trimmed.
                                if (!useStorage)
                                {
                                    stock.NST_LOC = LiaisonStock_Factory.ConvertToUnicode(reader[ae.qa(85943)].ToString());
                                    stock.NST_STR = LiaisonStock_Factory.ConvertToUnicode(reader[ae.qa(85935)].ToString());
                                }
                                else
                                {
                                    string warehouse = string.Empty;
                                    // Under storage management, warehouse and location are taken
                                    // only when IsWithField accepts the value. Otherwise they stay empty.
                                    if (IsWithField(reader[ae.qa(85935)]))
                                        warehouse = LiaisonStock_Factory.ConvertToUnicode(reader[ae.qa(85935)].ToString().Trim());
                                    string location = string.Empty;
                                    if (IsWithField(reader[ae.qa(85943)]))
                                        location = LiaisonStock_Factory.ConvertToUnicode(reader[ae.qa(85943)].ToString().Trim());
                                    stock.NST_STR = warehouse;
                                    stock.NST_LOC = location;
                                }

                                // The lock value is 0 by default. With Information on, it becomes
                                // 2 when the row's warehouse, or else its location, differs from
                                // the configured one. An empty value on either side never locks.
                                stock.NST_LCK = 0;
                                if (options.Information)
                                {
                                    if (options.Warehouse != string.Empty && stock.NST_STR.ToString().Trim() != string.Empty && options.Warehouse.Trim() != stock.NST_STR.ToString().Trim())
                                        stock.NST_LCK = 2;
                                    else if (options.Location != string.Empty && stock.NST_LOC.ToString().Trim() != string.Empty && options.Location.Trim() != stock.NST_LOC.ToString().Trim())
                                        stock.NST_LCK = 2;
                                }

                                stock.NST_CST = reader[ae.qa(85979)];
                                stock.NST_CLEIMP = reader[ae.qa(86241)];

                                switch (options.TypProjectCode)
                                {
                                    case 0:
                                        stock.COM_ID = reader[ae.qa(85332)];
                                        stock.COM_NAM = LiaisonStock_Factory.ConvertToUnicode(reader[ae.qa(86121)].ToString().Trim());
                                        break;
                                    case 1:
                                        {
                                            // The contract name must match a project of the
                                            // fabrication job to set COM_ID and COM_NAM.
                                            string contractName = LiaisonStock_Factory.ConvertToUnicode(reader[ae.qa(86121)].ToString().Trim());
                                            foreach (DataRow project in GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32(0)).Rows)
                                            {
                                                if (project[ae.qa(87810)].ToString().Trim() == contractName)
                                                {
                                                    stock.COM_ID = project[ae.qa(85332)];
                                                    stock.COM_NAM = contractName;
                                                    break;
                                                }
                                            }
                                            // If no project matched but the company has projects
                                            // under that contract name, only COM_NAM is set and
                                            // COM_ID stays empty.
                                            if (reader[ae.qa(86121)] != DBNull.Value && CompareFunctions.NullOrDbNull(stock.COM_ID))
                                            {
                                                DataTable contractProjects = Contract_Factory.GetProjectByContractName(CurrentCompany.ID, contractName);
                                                if (contractProjects != null && contractProjects.Rows.Count > 0)
                                                    stock.COM_NAM = contractName;
                                            }
                                        }
                                        break;
                                    case 2:
                                    case 3:
                                        {
                                            // The name is split on the first character of
                                            // SepProjectCode, and the second segment is looked up
                                            // as a drawing among the parts. For example, "P100-D5"
                                            // with "-" looks up "D5".
                                            string[] codeParts = LiaisonStock_Factory.ConvertToUnicode(reader[ae.qa(86121)].ToString().Trim()).Split(options.SepProjectCode.ToCharArray()[0]);
                                            if (codeParts.Length > 1 && codeParts[1] != "")
                                            {
                                                DataRow[] drawings = nestDetTable.SelectDataRows(ae.qa(85455) + codeParts[1] + ae.qa(85043));
                                                if (drawings.Length != 0)
                                                {
                                                    stock.COM_ID = drawings[0][ae.qa(85332)];
                                                    stock.COM_NAM = drawings[0][ae.qa(86257)];
                                                    stock.DWG_ID = drawings[0][ae.qa(84998)];
                                                }
                                            }
                                        }
                                        break;
                                }

                                stock.NST_CLEMISE_EN_BARRE = reader[ae.qa(85878)];
                                stock.NST_CER = reader[ae.qa(84157)];
                                stock.NST_REF = reader[ae.qa(83681)];

                                // Two of the row types are split by size: with width 0 and length
                                // below MinBizLength they become 6 or 3, otherwise 5 or 2. For
                                // example, length 800 against MinBizLength 1000 gives 6. Another
                                // type gives 4 when a project was assigned and 1 otherwise. An
                                // unmatched type leaves NST_TYP unset here.
                                string stockType = reader[ae.qa(83669)].ToString();
                                if (stockType == ae.qa(83664))
                                {
                                    if (stock.NST_WDT.ToDouble(0d) == 0d && stock.NST_LEN.ToDouble(0d) < stockProfile.MinBizLength)
                                        stock.NST_TYP = 6;
                                    else
                                        stock.NST_TYP = 5;
                                }
                                else if (stockType == ae.qa(83678))
                                {
                                    if (stock.NST_WDT.ToDouble(0d) == 0d && stock.NST_LEN.ToDouble(0d) < stockProfile.MinBizLength)
                                        stock.NST_TYP = 3;
                                    else
                                        stock.NST_TYP = 2;
                                }
                                else if (stockType == ae.qa(83676))
                                {
                                    if (stock.COM_ID != DBNull.Value && stock.COM_ID != null)
                                        stock.NST_TYP = 4;
                                    else
                                        stock.NST_TYP = 1;
                                }
                                else if (stockType == ae.qa(83674))
                                {
                                    stock.NST_TYP = 0;
                                }
                                else if (stockType == ae.qa(83421))
                                {
                                    stock.NST_TYP = 9;
                                }

                                // Each comment is built by InitRowValues from the configured
                                // comment kind, trimmed and limited with SP_Substring(…, 0, 31).
                                stock.NST_CMT1 = LiaisonStock_Factory.ConvertToUnicode(StringFunctions.SP_Substring(InitRowValues((Comment)options.Commentaire1, reader).ToString().Trim(), 0, 31));
                                stock.NST_CMT2 = LiaisonStock_Factory.ConvertToUnicode(StringFunctions.SP_Substring(InitRowValues((Comment)options.Commentaire2, reader).ToString().Trim(), 0, 31));
                                stock.NST_CMT3 = LiaisonStock_Factory.ConvertToUnicode(StringFunctions.SP_Substring(InitRowValues((Comment)options.Commentaire3, reader).ToString().Trim(), 0, 31));
                                stock.NST_UNI = (int)Param.Unite;
                                stock.NST_ORD = LiaisonStock_Factory.ConvertToUnicode(StringFunctions.SP_Substring(reader[ae.qa(98033)].ToString().Trim(), 0, 31));
                                stock.NST_SUP = LiaisonStock_Factory.ConvertToUnicode(StringFunctions.SP_Substring(reader[ae.qa(98010)].ToString().Trim(), 0, 31));

                                // A row with an offcut reference overrides the earlier type. The
                                // file name gives NST_FILENAME and, without its extension,
                                // NST_GUID, so "x/1234.dxf" gives "1234.dxf" and "1234".
                                if (offcutReferenceAvailable && reader[ae.qa(97650)] != DBNull.Value)
                                {
                                    stock.NST_GUID = Path.GetFileNameWithoutExtension(reader[ae.qa(97650)].ToString());
                                    stock.NST_FILENAME = Path.GetFileName(reader[ae.qa(97650)].ToString());
                                    stockType = reader[ae.qa(83669)].ToString();
                                    if (stockType == ae.qa(83664))
                                        stock.NST_TYP = 6;
                                    else if (stockType == ae.qa(83421))
                                        stock.NST_TYP = 9;
                                    else
                                        stock.NST_TYP = 3;
                                }

                                // Reserved stock of a project the user listed in
                                // BradavanReservedProject is dropped unless that project is one of
                                // the order contracts.
                                if (reader[ae.qa(83669)].ToString() == ae.qa(83676)
                                    && t.BradavanReservedProject != null
                                    && t.BradavanReservedProject.Count != 0
                                    && t.BradavanReservedProject.IndexOf(stock.COM_NAM.ToString()) >= 0
                                    && contracts.IndexOf(stock.COM_NAM.ToString()) < 0)
                                    continue;

                                // Offcut rows are kept only when their GUID appears in
                                // PlateOffcutTable.
                                if (stock.NST_FILENAME != null)
                                {
                                    if (t.PlateOffcutTable.SelectDataRows(ae.qa(97334) + stock.NST_GUID.ToString().Trim() + ae.qa(85043)).Length == 0)
                                        continue;
                                }

                                t.BradavanNestDorrevikImp.Add(stock);
                            }
                        }
                        finally
                        {
                            reader.Close();
                        }

                        // Under storage management, the collected stock goes through GestStorage,
                        // with the worker form when e is a BackGroundWorkerForm and null
                        // otherwise. If Process returns false, the whole list is cleared.
                        if (useStorage)
                        {
                            GestStorage gestStorage = new GestStorage
                            {
                                StorageTable = t.StorageTable,
                                LocationTable = t.LocationTable,
                                BradavanNstDorrevikImp = t.BradavanNestDorrevikImp,
                                BackgroundworkerForm = e as BackGroundWorkerForm
                            };
                            if (!gestStorage.Process())
                                t.BradavanNestDorrevikImp.Clear();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors raised inside the try block are shown through the main window, logged,
                // and followed by closing the main PLM connection, and the method then returns
                // normally.
                w errorState = new w();
                errorState.ex = exception;
                base.MainWindowsInvoker.InvokeMethod(new MethodInvoker(errorState.lw));
                Log.WriteLog(errorState.ex, ae.qa(97016), "", false);
                ConnexionManager.PlmMain.CloseConnexion();
            }
        }

        #endregion
    }
}
