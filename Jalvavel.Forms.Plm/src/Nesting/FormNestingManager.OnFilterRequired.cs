/*
 * Answers a filter request for one kind of item (material, profile or treatment). It builds a row
 * filter from the other selections carried in the event arguments, runs it on nestdetTable and
 * writes the ids found into e.IdCollection. Each selected id is first widened with its equivalents
 * from the profile or material equivalence tables, the profile equality pairs and the material
 * equality data. When GetGestionT reports PartBarState.T, the related profiles read through
 * Profile_Factory are added as well. In transverse nesting the profile branch hands ids to
 * FilterStored, which caches a flat profile id on the matching nestdet row and records the id pair
 * in e.IdEquivCollection. DbNullOnZero maps a value to DBNull, zero or itself from a bending flag
 * and a reference code.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Extensions;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Jalvavel.Forms.Plm.Nesting
{

    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        /// <summary>
        /// Each branch filters on the selections other than the item being listed: materials by
        /// profile and treatment, profiles by material and treatment, and treatments by profile and
        /// material.
        /// </summary>
        private void OnFilterRequired(object sender, FilterRequiredEventArgs e)
        {
            // Cleared before any branch runs. The profile and treatment branches clear it again
            // just before filling it.
            e.IdCollection.Clear();
            if (e.FilteredItem == FilteredItem.Material)
            {
                // Stays empty when neither a profile nor a treatment is given, and the empty
                // string is then passed as the filter unchanged.
                string str = "";
                // Holds every profile id already written into the filter, so an id reached through
                // more than one table appears once. It always contains e.PrfId once the profile
                // block is entered.
                HashSet<string> IdEquivPrfFilter = new HashSet<string>();
                if (!CompareFunctions.NullOrDbNull(e.PrfId))
                {
                    // A value that prints as empty is skipped like a null one and leaves no
                    // profile clause.
                    if (!string.IsNullOrEmpty(e.PrfId.ToString()))
                    {
                        // Example: PrfId 5, an equivalence row with DEP_ID 5 and PRF_ID 7, and an
                        // equality pair 5/9 give (PRF_ID = 5 or PRF_ID = 7 or PRF_ID = 9).
                        string strPrfQuery = "(";
                        IdEquivPrfFilter.Add(e.PrfId.ToString().Trim());
                        strPrfQuery = strPrfQuery + "PRF_ID = " + e.PrfId.ToString().Trim();
                        string idFiltered;
                        Equivalence_Table tableEquiv = GetProfileEquivTable();
                        if (tableEquiv != null)
                        {
                            // Rows whose DEP_ID is the picked profile carry, in PRF_ID, the
                            // profiles tied to it. Each of those is added once.
                            foreach (DataRow rowEquiv in tableEquiv.SelectDataRows(string.Format("DEP_ID={0}", e.PrfId)))
                            {
                                idFiltered = rowEquiv["PRF_ID"].ToString();
                                if (!IdEquivPrfFilter.Contains(idFiltered))
                                {
                                    IdEquivPrfFilter.Add(idFiltered);
                                    strPrfQuery += " or PRF_ID = " + idFiltered;
                                }
                            }
                        }
                        // The equality table is skipped when it is missing or empty.
                        if (profileEqualityTable != null && profileEqualityTable.Count > 0)
                        {
                            foreach (DataRow eqRow in profileEqualityTable.SelectDataRows(string.Format("PRF_ID_A = {0} OR PRF_ID_B = {0}", e.PrfId)))
                            {
                                // A pair may name the picked profile on either side. Comparing as
                                // integers picks the opposite side, so the pair 9/5 with PrfId 5
                                // yields 9.
                                idFiltered = ((ObjectExtensions.ToInt32(eqRow["PRF_ID_A"], 0) == ObjectExtensions.ToInt32(e.PrfId, 0)) ? eqRow["PRF_ID_B"].ToString() : eqRow["PRF_ID_A"].ToString());
                                if (!IdEquivPrfFilter.Contains(idFiltered))
                                {
                                    IdEquivPrfFilter.Add(idFiltered);
                                    strPrfQuery += " or PRF_ID = " + idFiltered;
                                }
                            }
                        }
                        // Only in T management are the profiles that drProfileTForI returns for
                        // the picked one added, as a single IN list.
                        if (GetGestionT() == PartBarState.T)
                        {
                            DbDataReader drprofile = Profile_Factory.drProfileTForI(ObjectExtensions.ToInt32(e.PrfId, 0), null);
                            try
                            {
                                // Checked first so that an empty reader never leaves an empty IN
                                // () in the filter.
                                if (drprofile.HasRows)
                                {
                                    // Despite its name, first turns true after the first id and
                                    // puts a comma before each later one. For example, ids 12 and
                                    // 15 give or PRF_ID IN (12, 15).
                                    bool first = false;
                                    strPrfQuery += " or PRF_ID IN (";
                                    while (drprofile.Read())
                                    {
                                        if (first)
                                        {
                                            strPrfQuery += ", ";
                                        }
                                        strPrfQuery += drprofile["PRF_ID"].ToString();
                                        first = true;
                                    }
                                    strPrfQuery += ")";
                                }
                            }
                            finally
                            {
                                // Closed and disposed in finally, so the reader is released even
                                // if reading or building the string throws.
                                drprofile.Close();
                                drprofile.Dispose();
                            }
                        }
                        // Closes the parenthesis opened at the start, which keeps the or-chain
                        // grouped before any AND TRT_ID is appended.
                        strPrfQuery += ")";
                        if (IdEquivPrfFilter.Count > 0)
                        {
                            str += strPrfQuery;
                        }
                    }
                }
                // Treatment is always matched exactly; no equivalents are looked up for it.
                if (!CompareFunctions.NullOrDbNull(e.TrtId))
                {
                    // The AND is written only when the profile block was appended. With PrfId 5
                    // and TrtId 3 the filter ends with ) AND TRT_ID = 3.
                    if (IdEquivPrfFilter.Count > 0)
                    {
                        str += " AND ";
                    }
                    str = str + "TRT_ID = " + e.TrtId.ToString();
                }
                // Each matching row names a material used with the selected profile and treatment.
                DataRow[] bradavanRows = nestdetTable.SelectDataRows(str);
                if (bradavanRows.Length != 0)
                {
                    foreach (DataRow row in bradavanRows)
                    {
                        e.IdCollection.Add(row["MAT_ID"].ToString().Trim());
                    }
                    // Equivalents are gathered in a separate set because e.IdCollection is being
                    // enumerated below, and adding to it inside that loop would break the
                    // enumeration.
                    HashSet<string> idCollection = new HashSet<string>();
                    foreach (string matId in e.IdCollection)
                    {
                        // Each material found also brings in the materials that the equality data
                        // and the material equivalence table tie to it, so the list also offers
                        // materials that can stand in for those actually present.
                        foreach (int idMat in Material_Factory.GetMaterialEqualityEquivalence(ObjectExtensions.ToInt32(matId, 0), bradavanMaterialEquality, GetMaterialEquivTable()))
                        {
                            if (!idCollection.Contains(idMat.ToString().Trim()))
                            {
                                idCollection.Add(idMat.ToString().Trim());
                            }
                        }
                    }
                    // Merged only after the loop has finished enumerating e.IdCollection.
                    e.IdCollection.UnionWith(idCollection);
                }
            }
            else if (e.FilteredItem == FilteredItem.Profile)
            {
                // Follows the same pattern as the material branch with the roles swapped: the
                // picked material and its equality equivalents form an or-group, joined by AND to
                // an exact TRT_ID.
                string matfilter = "";
                HashSet<string> IdEquivMatFilter = new HashSet<string>();
                if (!CompareFunctions.NullOrDbNull(e.MatId))
                {
                    if (!string.IsNullOrEmpty(e.MatId.ToString()))
                    {
                        string strMatQuery = "(";
                        IdEquivMatFilter.Add(e.MatId.ToString().Trim());
                        strMatQuery = strMatQuery + "MAT_ID = " + e.MatId.ToString().Trim();
                        // Unlike the treatment branch, only GetMaterialEqualityEquivalence
                        // supplies material equivalents here; the material equivalence table is
                        // passed to it rather than queried directly.
                        foreach (int idMat in Material_Factory.GetMaterialEqualityEquivalence(ObjectExtensions.ToInt32(e.MatId, 0), bradavanMaterialEquality, GetMaterialEquivTable()))
                        {
                            if (!IdEquivMatFilter.Contains(idMat.ToString()))
                            {
                                IdEquivMatFilter.Add(idMat.ToString().Trim());
                                strMatQuery += " or MAT_ID = " + idMat;
                            }
                        }
                        strMatQuery += ")";
                        if (IdEquivMatFilter.Count > 0)
                        {
                            matfilter += strMatQuery;
                        }
                    }
                }
                // The AND is only written when the material block exists, which is the case
                // whenever e.MatId was usable.
                if (!CompareFunctions.NullOrDbNull(e.TrtId))
                {
                    if (IdEquivMatFilter.Count > 0)
                    {
                        matfilter += " AND ";
                    }
                    matfilter = matfilter + "TRT_ID = " + e.TrtId;
                }
                DataRow[] bradavanRows = nestdetTable.SelectDataRows(matfilter);
                e.IdCollection.Clear();
                if (bradavanRows.Length != 0)
                {
                    bool flag;
                    // Flat profile mapping is turned on only in transverse nesting, and only when
                    // at least one matching row has PRF_DLH_TST starting with Y. Then every row,
                    // not just the flagged ones, goes through FilterStored.
                    if (nestingType == NestingType.Transvers)
                    {
                        // Only the first character of PRF_DLH_TST is tested, so any value
                        // beginning with Y counts.
                        IEnumerable<DataRow> source = from row in bradavanRows where row["PRF_DLH_TST"].ToString()[0] == 'Y' select row;
                        if (source != null)
                        {
                            flag = source.Count<DataRow>() > 0;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                    bool first = flag;
                    foreach (DataRow row in bradavanRows)
                    {
                        // A PRF_ID that does not convert falls back to -1 and is listed as the id
                        // -1.
                        int idPrf = row["PRF_ID"].ToInt32(-1);
                        if (!first)
                        {
                            e.IdCollection.Add(idPrf.ToString());
                        }
                        else
                        {
                            // FilterStored adds the id itself as well, so both paths put idPrf
                            // into e.IdCollection. PRF_UNITE is cast to Unite to choose the gusset
                            // prefix.
                            FilterStored(idPrf, e, (Unite)Convert.ToInt32(row["PRF_UNITE"]));
                        }
                    }
                    // From here on, every id gathered so far, including those added by
                    // FilterStored, is widened. Profile equivalents come before equality pairs, so
                    // equality pairs are also looked up for the equivalents just added.
                    Equivalence_Table ptab = GetProfileEquivTable();
                    if (ptab != null)
                    {
                        HashSet<string> tableEquiv = new HashSet<string>();
                        // Collected into tableEquiv and merged after the loop, because
                        // e.IdCollection is being enumerated here.
                        foreach (string autreId in e.IdCollection)
                        {
                            string strPrfQuery;
                            // With a material picked, only equivalence rows for that material
                            // count; otherwise any row for the profile does.
                            if (CompareFunctions.NullOrDbNull(e.MatId))
                            {
                                strPrfQuery = string.Format("PRF_ID={0}", autreId);
                            }
                            else
                            {
                                strPrfQuery = string.Format("PRF_ID={0} and MAT_ID={1}", autreId, e.MatId);
                            }
                            // The lookup runs the opposite way from the material branch: rows
                            // keyed by the listed PRF_ID yield their DEP_ID.
                            foreach (DataRow rowEquiv in ptab.SelectDataRows(strPrfQuery))
                            {
                                string depId = rowEquiv["DEP_ID"].ToString().Trim();
                                // An empty DEP_ID is ignored, so no blank id reaches the list.
                                if (depId != string.Empty && !tableEquiv.Contains(depId))
                                {
                                    tableEquiv.Add(depId);
                                }
                            }
                        }
                        e.IdCollection.UnionWith(tableEquiv);
                    }
                    if (profileEqualityTable != null && profileEqualityTable.Count > 0)
                    {
                        HashSet<string> tableEquv = new HashSet<string>();
                        // This enumerates the set already enlarged by the equivalence step, and
                        // again collects into a separate set until the loop ends.
                        foreach (string prfId in e.IdCollection)
                        {
                            // Rows are selected on either side, and the other side is taken.
                            foreach (DataRow eqRow in profileEqualityTable.SelectDataRows(string.Format("PRF_ID_A={0} OR PRF_ID_B={0}", prfId)))
                            {
                                // Sides are compared as strings here, so an id matches PRF_ID_A
                                // only when its text is identical.
                                if (eqRow["PRF_ID_A"].ToString() == prfId)
                                {
                                    tableEquv.Add(eqRow["PRF_ID_B"].ToString());
                                    continue;
                                }
                                tableEquv.Add(eqRow["PRF_ID_A"].ToString());
                            }
                        }
                        e.IdCollection.UnionWith(tableEquv);
                    }
                    // In T management, the profiles of every nestdet row (not only the filtered
                    // ones) whose PRF_CAT starts with U or Z are collected without duplicates.
                    // They are passed in one call to drProfileIForT, and each PRF_ID it returns is
                    // added.
                    if (GetGestionT() == PartBarState.T)
                    {
                        List<int> bradavanProfileId = new List<int>();
                        foreach (Nestdet_Row drnest in nestdetTable)
                        {
                            if ((drnest.PRF_CAT.ToString()[0] == 'U') || (drnest.PRF_CAT.ToString()[0] == 'Z'))
                            {
                                if (bradavanProfileId.IndexOf(ObjectExtensions.ToInt32(drnest.PRF_ID, 0)) < 0)
                                {
                                    bradavanProfileId.Add(ObjectExtensions.ToInt32(drnest.PRF_ID, 0));
                                }
                            }
                        }
                        // The reader is opened only when such profiles exist.
                        if (bradavanProfileId.Count > 0)
                        {
                            // Released in finally whether reading succeeds or throws.
                            DbDataReader reader = Profile_Factory.drProfileIForT(bradavanProfileId, null);
                            try
                            {
                                while (reader.Read())
                                {
                                    e.IdCollection.Add(reader["PRF_ID"].ToString());
                                }
                            }
                            finally
                            {
                                reader.Close();
                                reader.Dispose();
                            }
                        }
                    }
                }
            }
            else if (e.FilteredItem == FilteredItem.Treatment)
            {
                // Builds the profile block exactly as the material branch does, then a material
                // block, and lists the treatments of the rows that match both.
                string filter = "";
                HashSet<string> IdEquivTrtFilter = new HashSet<string>();
                if (!CompareFunctions.NullOrDbNull(e.PrfId))
                {
                    if (!string.IsNullOrEmpty(e.PrfId.ToString()))
                    {
                        string strPrfQuery = "(";
                        IdEquivTrtFilter.Add(e.PrfId.ToString().Trim());
                        strPrfQuery = strPrfQuery + "PRF_ID = " + e.PrfId.ToString().Trim();
                        string idFiltered;
                        Equivalence_Table tableEquiv = GetProfileEquivTable();
                        if (tableEquiv != null)
                        {
                            foreach (DataRow rowEquiv in tableEquiv.SelectDataRows(string.Format("DEP_ID={0}", e.PrfId)))
                            {
                                idFiltered = rowEquiv["PRF_ID"].ToString();
                                if (!IdEquivTrtFilter.Contains(idFiltered))
                                {
                                    IdEquivTrtFilter.Add(idFiltered);
                                    strPrfQuery = strPrfQuery + " or PRF_ID = " + idFiltered;
                                }
                            }
                        }
                        if (profileEqualityTable != null && profileEqualityTable.Count > 0)
                        {
                            foreach (DataRow eqRow in profileEqualityTable.SelectDataRows(string.Format("PRF_ID_A = {0} OR PRF_ID_B = {0}", e.PrfId)))
                            {
                                idFiltered = ((ObjectExtensions.ToInt32(eqRow["PRF_ID_A"], 0) == ObjectExtensions.ToInt32(e.PrfId, 0)) ? eqRow["PRF_ID_B"].ToString() : eqRow["PRF_ID_A"].ToString());
                                if (!IdEquivTrtFilter.Contains(idFiltered))
                                {
                                    IdEquivTrtFilter.Add(idFiltered);
                                    strPrfQuery = strPrfQuery + " or PRF_ID = " + idFiltered;
                                }
                            }
                        }
                        if (GetGestionT() == PartBarState.T)
                        {
                            DbDataReader reader = Profile_Factory.drProfileTForI(ObjectExtensions.ToInt32(e.PrfId, 0), null);
                            try
                            {
                                if (reader.HasRows)
                                {
                                    bool first = false;
                                    strPrfQuery += " or PRF_ID IN (";
                                    while (reader.Read())
                                    {
                                        if (first)
                                        {
                                            strPrfQuery += ", ";
                                        }
                                        strPrfQuery += reader["PRF_ID"].ToString();
                                        first = true;
                                    }
                                    strPrfQuery += ")";
                                }
                            }
                            finally
                            {
                                reader.Close();
                                reader.Dispose();
                            }
                        }
                        strPrfQuery += ")";
                        if (IdEquivTrtFilter.Count > 0)
                        {
                            filter += strPrfQuery;
                        }
                    }
                }
                // Tracks material ids already written into the or-chain.
                HashSet<string> IdEquivMatFilter = new HashSet<string>();
                if (!CompareFunctions.NullOrDbNull(e.MatId))
                {
                    if (!string.IsNullOrEmpty(e.MatId.ToString()))
                    {
                        // The AND goes in before the material block, which is always appended here
                        // because the set already holds e.MatId.
                        if (IdEquivTrtFilter.Count > 0)
                        {
                            filter += " AND ";
                        }
                        string strMatQuery = "(";
                        IdEquivMatFilter.Add(e.MatId.ToString().Trim());
                        strMatQuery = strMatQuery + "MAT_ID = " + e.MatId.ToString().Trim();
                        Equivalence_Table tableEquivMat = GetMaterialEquivTable();
                        if (tableEquivMat != null)
                        {
                            // Rows are selected with DEP_ID equal to the picked material, and
                            // MAT_ID holds each material that may stand in for it.
                            foreach (DataRow row in tableEquivMat.SelectDataRows(string.Format("DEP_ID={0}", e.MatId)))
                            {
                                string autreId = row["MAT_ID"].ToString();
                                IdEquivMatFilter.Add(autreId);
                                strMatQuery = strMatQuery + " or MAT_ID = " + autreId;
                            }
                        }
                        // The equality record for the picked material lists related ids in
                        // BradavanMaterialId. The picked id itself and ids already written are
                        // skipped.
                        if (bradavanMaterialEquality != null)
                        {
                            MaterialEquality eq = bradavanMaterialEquality.Find(ObjectExtensions.ToInt32(e.MatId, 0));
                            if (eq != null)
                            {
                                foreach (int idMat in eq.BradavanMaterialId)
                                {
                                    if (idMat != ObjectExtensions.ToInt32(e.MatId, 0))
                                    {
                                        if (!IdEquivMatFilter.Contains(idMat.ToString()))
                                        {
                                            IdEquivMatFilter.Add(idMat.ToString());
                                            strMatQuery = strMatQuery + " or MAT_ID = " + idMat;
                                        }
                                    }
                                }
                            }
                        }
                        // Closes the material group so that it stays separate from the profile
                        // group joined by AND.
                        strMatQuery += ")";
                        if (IdEquivMatFilter.Count > 0)
                        {
                            filter += strMatQuery;
                        }
                    }
                }
                // With neither a profile nor a material given, the filter stays empty.
                DataRow[] bradavanRows = nestdetTable.SelectDataRows(filter);
                e.IdCollection.Clear();
                if (bradavanRows.Length != 0)
                {
                    foreach (DataRow row in bradavanRows)
                    {
                        string idTrt = row["TRT_ID"].ToString().Trim();
                        // Rows without a treatment add nothing, so an empty id never reaches the
                        // list.
                        if (idTrt != "")
                        {
                            e.IdCollection.Add(idTrt);
                        }
                    }
                }
            }
            else
            {
                // Any other FilteredItem value is rejected.
                throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Adds idProfilMat to e.IdCollection and, where possible, maps it in e.IdEquivCollection
        /// to a standard flat profile id cached on its nestdet row. The first call for a row
        /// computes that id and stores it in StandardFlatProfileId. Later calls whose stored id
        /// differs from idProfilMat take the else branch and reuse it without a lookup.
        /// </summary>
        private void FilterStored(int idProfilMat, FilterRequiredEventArgs e, Unite unt)
        {
            // Matches on IdLinearNestingProfil. A null nestdetTable also gives null.
            var nestdetRow = nestdetTable?.FirstOrDefault(row => row.IdLinearNestingProfil.Equals(idProfilMat));
            // If no nestdet row matches, nestdetRow is null and only the id itself is added.
            if (nestdetRow != null && (nestdetRow.StandardFlatProfileId == -1 || nestdetRow.StandardFlatProfileId == idProfilMat))
            {
                // Takes PRF_A of the first profile for which PanelHelperMaterialProfile is true.
                // Because of the null-conditional, the result is a nullable double that is null
                // when profileTable is null.
                var flatProfil = profileTable?.Where(item => item.PanelHelperMaterialProfile())
                                                .Select(item => item.PRF_A.ToDouble(0d)).FirstOrDefault();
                if (flatProfil != default)
                {
                    // The flat profile is looked up by a name made of the unit's gusset prefix
                    // followed by PRF_A, so a PRF_A of 10 is written as 10 after the prefix.
                    var slectRow = PartView_Table.GetProfil($"{Param.GetGussetPrefix(unt)}{flatProfil}", unt);
                    // -1 means not found, whether the row is null or its PRF_ID does not convert.
                    int idflat = slectRow?.PRF_ID.ToInt32(-1) ?? -1;
                    if (idflat != -1)
                    {
                        // Writing to the row caches the result, which sends later calls for this
                        // row through the else branch.
                        nestdetRow.StandardFlatProfileId = idflat;
                        e.IdEquivCollection[idProfilMat.ToString()] = idflat.ToString();
                    }
                }
            }
            else if (nestdetRow != null && nestdetRow.StandardFlatProfileId != idProfilMat)
            {
                // A stored flat id other than idProfilMat is reused as the mapping.
                e.IdEquivCollection[idProfilMat.ToString()] = nestdetRow.StandardFlatProfileId.ToString();
            }
            // Added in every case, even when no row or flat profile is found.
            e.IdCollection.Add(idProfilMat.ToString());

        }

        /// <summary>
        /// Returns DBNull whenever nobending is false. Otherwise refValue 0 gives the integer 0,
        /// refValue 1 gives DBNull, and any other refValue returns value unchanged; for example,
        /// value 7.5 with refValue 2 and nobending true gives 7.5.
        /// </summary>
        private object DbNullOnZero(object value, int refValue, bool nobending)
        {
            if (!nobending)
                return DBNull.Value;

            switch (refValue)
            {
                case 0:
                    return 0;
                case 1:
                    return DBNull.Value;
                default:
                    return value;
            }
        }
    }
}
