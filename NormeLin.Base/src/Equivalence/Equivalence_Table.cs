/*
 * Builds row-filter expression strings that widen a search on a profile id, and optionally a
 * material id, to the equivalent ids recorded in equivalence tables. The table class declares its
 * own columns and key in SetDescription and hands saving to Equivalence_Factory.
 * GetMaterialProfileFilter reads the rows whose NOMENCLATURE_ID1 matches a requested id, gathers
 * source and destination ids into sets, and expands them into OR-joined AND clauses.
 * GetEquivalenceAndEqualityProfileFilter ORs that result with the profile-equality filter, while
 * GetMaterialProfileFilter_OLD builds an OR-only expression from the same tables. Whether
 * equivalence tables are read at all depends on the global Param.EquivProfile and
 * Param.EquivNuance switches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;

namespace NormeLin.Base.Equivalence
{
    /// <summary>
    /// Typed table of equivalence rows; the filter methods take two instances of it, one for
    /// profile equivalences and one for material equivalences.
    /// </summary>
    public class Equivalence_Table : Table<Equivalence_Row>
    {
        #region Constructeurs

        /// <summary>
        /// Wraps an existing SP_DataTable, which is passed straight to the base Table constructor.
        /// </summary>
        public Equivalence_Table(SP_DataTable dt) : base(dt)
        { }

        /// <summary>
        /// Creates an empty table; its column layout comes from SetDescription.
        /// </summary>
        public Equivalence_Table()
        { }

        #endregion

        /// <summary>
        /// Declares the table layout: the name from resources, the identity field, one plain
        /// column, the composite key columns and the standard columns.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = NormeLin.Base.Properties.Resources.nomTableEquivalence;

            this.sChampId = Equivalence_Column._ID;

            this.CreateColumn(new string[] { Equivalence_Column._WUSERID });

            this.CreateKey(new string[] { sChampId, Equivalence_Column._NOMENCLATURE_ID1, Equivalence_Column._NOMENCLATURE_ID1_IS_MATERIAL, Equivalence_Column._NOMENCLATURE_ID2, Equivalence_Column._NOMENCLATURE_ID2_IS_MATERIAL, Equivalence_Column._DATE_EQUIVALENCE });
            this.CreateStandardColumn(new string[] { Equivalence_Column._DATE_APPLI_PREVISIONNELLE, Equivalence_Column._DESCRIPTION, Equivalence_Column._ACTIVE, Equivalence_Column._DATE_DERNIERE_MODIF });
        }

        /// <summary>
        /// Saving is delegated to Equivalence_Factory, which receives the whole table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Equivalence_Factory.Save(this);
        }

        /// <summary>
        /// Returns a filter that matches the requested profile (and material when distinctMaterial
        /// is true) plus their recorded equivalents, prefixed by an EQUIVALENCER_SQL=true
        /// alternative. Example: prfId 10, matId 20, distinctMaterial false, EquivProfile on, and
        /// profile rows 10→30 and 10→40 give (NOMENCLATURE_ID1 = 10 AND ID_PROFILE = 30) and
        /// (NOMENCLATURE_ID1 = 10 AND ID_PROFILE = 40), joined by a line break and OR inside the
        /// outer parentheses.
        /// </summary>
        public static string GetMaterialProfileFilter(int prfId, int matId, Equivalence_Table equivalenceProfileTable, Equivalence_Table equivalenceMaterialTable, bool distinctMaterial)
        {
            // HashSets keep each id once, so duplicate equivalence rows add no repeated clauses;
            // their enumeration order, and so the clause order, is not fixed.
            HashSet<int> sourceProfileIdList = new HashSet<int>();
            HashSet<int> sourceMaterialIdList = new HashSet<int>();
            // Holds destination ids from both the profile and the material equivalence tables in
            // one set; every entry is later written as an ID_PROFILE value.
            HashSet<int> distinctMaterialIdList = new HashSet<int>();

            // The requested ids are seeded first, so both source sets hold at least one element
            // even when no equivalence row matches.
            sourceProfileIdList.Add(prfId);
            sourceMaterialIdList.Add(matId);

            // Profile equivalences are read only when the global EquivProfile switch is on and a
            // profile table was given; otherwise prfId is the only profile source.
            if (ValvoNia.Base.Param.EquivProfile == true)
            {
                if (equivalenceProfileTable != null)
                {
                    // Recherche dans la table des équivalences toutes les équivalences de profils
                    DataRow[] lignes = equivalenceProfileTable.SelectDataRows(Equivalence_Column._NOMENCLATURE_ID1 + "=" + prfId);
                    for (int i = 0; i < lignes.Length; i++)
                    {
                        DataRow CurrentLigne = lignes[i];
                        // Source and destination ids are read back from each matched row and
                        // converted with ToInt32, passing 0 as its second argument.
                        int sourceNomenclatureId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(CurrentLigne[Equivalence_Column._NOMENCLATURE_ID1], 0);
                        int destinationProfileId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(CurrentLigne[Equivalence_Column._NOMENCLATURE_ID2], 0);

                        // Source equivalence
                        sourceProfileIdList.Add(sourceNomenclatureId);

                        // Destination ids of zero or below are skipped, so such a row contributes
                        // only its source id.
                        if (destinationProfileId > 0)
                        {
                            // Destination equivalence
                            distinctMaterialIdList.Add(destinationProfileId);
                        }
                    }
                }
            }

            // Material equivalences need three conditions together: distinctMaterial true, the
            // global EquivNuance switch on and a material table supplied.
            if (distinctMaterial == true)
            {
                if (ValvoNia.Base.Param.EquivNuance == true)
                {
                    if (equivalenceMaterialTable != null)
                    {
                        // Recherche dans la table des équivalences toutes les équivalences de matières
                        DataRow[] lignes = equivalenceMaterialTable.SelectDataRows(Equivalence_Column._NOMENCLATURE_ID1 + "=" + matId);
                        for (int i = 0; i < lignes.Length; i++)
                        {
                            DataRow CurrentLigne = lignes[i];
                            int sourceNomenclatureId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(CurrentLigne[Equivalence_Column._NOMENCLATURE_ID1], 0);
                            int destinationMaterialId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(CurrentLigne[Equivalence_Column._NOMENCLATURE_ID2], 0);

                            // Source equivalence
                            sourceMaterialIdList.Add(sourceNomenclatureId);

                            if (destinationMaterialId > 0)
                            {
                                // Destination equivalence
                                distinctMaterialIdList.Add(destinationMaterialId);
                            }
                        }
                    }
                }
            }

            HashSet<string> filterList = new HashSet<string>();

            // Because prfId is always added, existsInSource is true in every call, and
            // existsInSourceMaterial equals distinctMaterial; the branch chosen below depends only
            // on that flag and on whether any destination id was found.
            bool existsInSource = sourceProfileIdList.Count > 0;
            bool existsInSourceMaterial = (sourceMaterialIdList.Count > 0 && distinctMaterial == true);
            bool existsInDestination = distinctMaterialIdList.Count > 0;

            // The clause count is the product of the three set sizes: one profile source, two
            // material sources and three destinations give six clauses.
            if (existsInSource == true && existsInSourceMaterial == true && existsInDestination == true)
            {
                /*
                 * ( 
                 *     (NOMENCLATURE_ID1 = 7702 AND ID_MATERIAU = 275 AND ID_PROFILE = 4339) 
                 *  OR (NOMENCLATURE_ID1 = 7702 AND ID_MATERIAU = 275 AND ID_PROFILE = 18060) 
                 *  OR (NOMENCLATURE_ID1 = 7702 AND ID_MATERIAU = 275 AND ID_PROFILE = 18250) 
                 *  OR (NOMENCLATURE_ID1 = 7703 AND ID_MATERIAU = 275 AND ID_PROFILE = 4339) 
                 *  OR (NOMENCLATURE_ID1 = 7703 AND ID_MATERIAU = 275 AND ID_PROFILE = 18230) 
                 *  OR (NOMENCLATURE_ID1 = 7703 AND ID_MATERIAU = 275 AND ID_PROFILE = 18270) 
                 * )
                 */
                foreach (int sourceProfilId in sourceProfileIdList)
                {
                    foreach (int sourceMaterialId in sourceMaterialIdList)
                    {
                        foreach (int destinationProfilId in distinctMaterialIdList)
                        {
                            // Each destination, whether it came from the profile table or the
                            // material table, is compared with the ID_PROFILE column.
                            filterList.Add(string.Format("(NOMENCLATURE_ID1 = {0} AND ID_MATERIAU = {1} AND ID_PROFILE = {2})", sourceProfilId, sourceMaterialId, destinationProfilId));
                        }
                    }
                }
            }
            else if (existsInSource == true && existsInSourceMaterial == true && existsInDestination == false)
            {
                /*
                 * ( 
                 *     (NOMENCLATURE_ID1 = 4118 AND ID_MATERIAU = 275) 
                 *  OR (NOMENCLATURE_ID1 = 4416 AND ID_MATERIAU = 275) 
                 * )
                 */
                foreach (int sourceProfilId in sourceProfileIdList)
                {
                    // With no destinations, each profile source is paired with each material
                    // source; two profile sources and one material give two clauses.
                    foreach (int sourceMaterialId in sourceMaterialIdList)
                    {
                        filterList.Add(string.Format("(NOMENCLATURE_ID1 = {0} AND ID_MATERIAU = {1})", sourceProfilId, sourceMaterialId));
                    }
                }
            }
            else if (existsInSource == true && existsInSourceMaterial == false && existsInDestination == true)
            {
                /*
                 * ( 
                 *     (NOMENCLATURE_ID1 = 4035 AND ID_PROFILE = 23937) 
                 *  OR (NOMENCLATURE_ID1 = 22393 AND ID_PROFILE = 23937) 
                 * )
                 */
                foreach (int sourceProfilId in sourceProfileIdList)
                {
                    // Reached when distinctMaterial is false: material ids are left out and each
                    // profile source is paired with each destination.
                    foreach (int destinationProfilId in distinctMaterialIdList)
                    {
                        filterList.Add(string.Format("(NOMENCLATURE_ID1 = {0} AND ID_PROFILE = {1})", sourceProfilId, destinationProfilId));
                    }
                }
            }
            else if (existsInSource == true && existsInSourceMaterial == false && existsInDestination == false)
            {
                /*
                 * ( 
                 *     (NOMENCLATURE_ID1 = 4204) 
                 *  OR (NOMENCLATURE_ID1 = 23937) 
                 * )
                 */
                foreach (int sourceProfilId in sourceProfileIdList)
                {
                    // Neither materials nor destinations apply, so the filter is one clause per
                    // profile source.
                    filterList.Add(string.Format("(NOMENCLATURE_ID1 = {0})", sourceProfilId));
                }
            }

            /* Création du filtre de base */
            if (filterList.Count > 0)
            {
                // Clauses are joined with a line break before each OR; the leading
                // EQUIVALENCER_SQL=true term makes rows where that column is true match whatever
                // their ids.
                return "(EQUIVALENCER_SQL=true OR " + string.Join(Environment.NewLine + "OR ", filterList) + " )";
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds an OR-only filter from the Equivalence_Column names, writing the ToString of
        /// prfId and matId directly into the expression text.
        /// </summary>
        public static string GetMaterialProfileFilter_OLD(object prfId, object matId, Equivalence_Table equivalenceProfileTable, Equivalence_Table equivalenceMaterialTable, bool distinctMaterial)
        {
            // The equivalence tables are consulted only when profile equivalences are enabled, or
            // when material equivalences are enabled and distinctMaterial is true; otherwise the
            // fallback at the end is returned.
            if ((distinctMaterial == true && ValvoNia.Base.Param.EquivNuance == true) || ValvoNia.Base.Param.EquivProfile == true)
            {
                if (equivalenceProfileTable != null || equivalenceMaterialTable != null)
                {
                    string filtre = "";
                    // usePremier is true while nothing has been appended yet, so " OR " goes
                    // before every fragment except the first.
                    bool usePremier = true;

                    {
                        if (equivalenceProfileTable != null)
                        {
                            /* Permet de retrouver tout les nouveaux profils à partir d'un profil */
                            DataRow[] lignes = equivalenceProfileTable.SelectDataRows(Equivalence_Column._NOMENCLATURE_ID1 + "=" + prfId.ToString() + " AND " + Equivalence_Column._DATE_EQUIVALENCE + " IS NOT NULL");

                            for (int i = 0; i < lignes.Length; i++)
                            {
                                DataRow ligne = lignes[i];

                                // Each fragment opens a parenthesis that the append below closes,
                                // listing the source profile, then the destination and, with
                                // distinctMaterial, the row's material, or matId when that column
                                // is DBNull.
                                string tmp = "(" + Equivalence_Column._ID_PROFILE + "=" + ligne[Equivalence_Column._NOMENCLATURE_ID1].ToString();

                                if (ligne[Equivalence_Column._ID_DESTINATION] != DBNull.Value)
                                {
                                    tmp = tmp + " OR " + Equivalence_Column._ID_PROFILE + "=" + ligne[Equivalence_Column._ID_DESTINATION].ToString();

                                    if (distinctMaterial == true)
                                    {
                                        if (ligne[Equivalence_Column._ID_MATERIAU] != DBNull.Value) tmp = tmp + " OR " + Equivalence_Column._ID_MATERIAU + "=" + ligne[Equivalence_Column._ID_MATERIAU].ToString();
                                        else tmp = tmp + " OR " + Equivalence_Column._ID_MATERIAU + "=" + matId.ToString();
                                    }
                                }

                                // The first fragment is appended bare; later ones are joined with
                                // " OR ".
                                if (usePremier == true)
                                {
                                    filtre = filtre + tmp + ")";
                                    usePremier = false;
                                }
                                else
                                {
                                    filtre = filtre + " OR " + tmp + ")";
                                }
                            }

                            /* Permet de retrouver tout les anciens profils à partir d'un nouveau profil */
                            lignes = equivalenceProfileTable.SelectDataRows(Equivalence_Column._ID_DESTINATION + "=" + prfId.ToString());

                            // The second pass covers rows whose ID_DESTINATION equals prfId, the
                            // reverse direction, and unlike the forward lookup it does not require
                            // a non-null equivalence date.
                            for (int i = 0; i < lignes.Length; i++)
                            {
                                DataRow ligne = lignes[i];

                                string tmp = "(" + Equivalence_Column._ID_PROFILE + "=" + ligne[Equivalence_Column._NOMENCLATURE_ID1].ToString();

                                if (ligne[Equivalence_Column._ID_DESTINATION] != DBNull.Value)
                                {
                                    tmp = tmp + " OR " + Equivalence_Column._ID_PROFILE + "=" + ligne[Equivalence_Column._ID_DESTINATION].ToString();

                                    if (distinctMaterial == true)
                                    {
                                        if (ligne[Equivalence_Column._ID_MATERIAU] != DBNull.Value) tmp = tmp + " OR " + Equivalence_Column._ID_MATERIAU + "=" + ligne[Equivalence_Column._ID_MATERIAU].ToString();
                                        else tmp = tmp + " OR " + Equivalence_Column._ID_MATERIAU + "=" + matId.ToString();
                                    }
                                }

                                if (usePremier == true)
                                {
                                    filtre = filtre + tmp + ")";
                                    usePremier = false;
                                }
                                else
                                {
                                    filtre = filtre + " OR " + tmp + ")";
                                }
                            }

                            // The requested ids are appended after the equivalence fragments, so
                            // once a profile table is given the filter is not empty and usePremier
                            // ends false.
                            string tmpSql = null;
                            if( distinctMaterial == true)
                            {
                                tmpSql = "(" + Equivalence_Column._ID_MATERIAU + "=" + matId.ToString() + " OR " + Equivalence_Column._ID_PROFILE + "=" + prfId.ToString() + ")";
                            }
                            else
                            {
                                tmpSql = "(" + Equivalence_Column._ID_PROFILE + "=" + prfId.ToString() + ")";
                            }

                            if (usePremier == true)
                            {
                                filtre = filtre + tmpSql;
                                usePremier = false;
                            }
                            else
                            {
                                filtre = filtre + " OR " + tmpSql;
                            }
                        }

                        if (equivalenceMaterialTable != null)
                        {
                            /* Permet de retrouver tout les nouveaux couples à partir du couple matière */
                            DataRow[] lignes = equivalenceMaterialTable.SelectDataRows(Equivalence_Column._NOMENCLATURE_ID1 + "=" + matId.ToString());

                            string tmp;
                            for (int i = 0; i < lignes.Length; i++)
                            {
                                DataRow ligne = lignes[i];
                                // For each material equivalence row the fragment ORs the requested
                                // profile, the row's material and, when set, its destination
                                // profile.
                                tmp = Equivalence_Column._ID_PROFILE + "=" + prfId.ToString() + " OR " + Equivalence_Column._ID_MATERIAU + "=" + ligne[Equivalence_Column._ID_MATERIAU].ToString();
                                if (ligne[Equivalence_Column._ID_DESTINATION] != DBNull.Value) tmp = tmp + " OR " + Equivalence_Column._ID_PROFILE + "=" + ligne[Equivalence_Column._ID_DESTINATION].ToString();

                                if (usePremier == true)
                                {
                                    filtre = filtre + "(" + tmp + ")";
                                }
                                else
                                {
                                    filtre = filtre + " OR (" + tmp + ")";
                                }
                                usePremier = false;
                            }

                            // The requested profile/material pair is added only with
                            // distinctMaterial, after the material equivalence fragments.
                            if (distinctMaterial == true)
                            {
                                string v = "(" + Equivalence_Column._ID_PROFILE + "=" + prfId.ToString() + " OR " + Equivalence_Column._ID_MATERIAU + "=" + matId.ToString() + ")";

                                if (usePremier == true)
                                {
                                    filtre = filtre + v;
                                    usePremier = false;
                                }
                                else
                                {
                                    filtre = filtre + " OR " + v;
                                }
                            }
                        }
                    }
                    // The whole expression is wrapped in parentheses so callers can combine it
                    // with other conditions.
                    return "(" + filtre + ")";
                }
            }

            // Filter without equivalences: prfId 5, matId 7 and distinctMaterial true give
            // (ID_PROFILE=5 OR ID_MATERIAU=7), written with the column-name constants; with
            // distinctMaterial false only the profile term remains.
            string F = "";
            F = F + Equivalence_Column._ID_PROFILE + "=" + prfId.ToString();

            if (distinctMaterial == true)
            {
                F = F + " OR " + Equivalence_Column._ID_MATERIAU + "=" + matId.ToString();
            }

            return "(" + F + ")";
        }

        /// <summary>
        /// Returns the equivalence filter, ORed with the profile-equality filter built from
        /// profileEqualityTable and the material-equality list when that filter is not empty.
        /// </summary>
        public static string GetEquivalenceAndEqualityProfileFilter(object prfId, object matId, Equivalence_Table equivalenceProfileTable, Equivalence_Table equivalenceMaterialTable, NormeLin.Base.ProfileEquality.ProfileEquality_Table profileEqualityTable, NormeLin.Base.MaterialEquality.MaterialEqualityList bradavanMaterialEquality, bool distinctMaterial)
        {
            // prfId and matId arrive as objects and are converted with ToInt32, passing 0 as its
            // second argument; the equality filter below receives the original objects.
            string filter = GetMaterialProfileFilter(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(prfId, 0), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(matId, 0), equivalenceProfileTable, equivalenceMaterialTable, distinctMaterial);

            string profileEqualityFilter = NormeLin.Base.ProfileEquality.ProfileEquality_Table.GetProfileEqualityFilter(prfId, matId, profileEqualityTable, bradavanMaterialEquality, distinctMaterial);

            // An empty equality filter leaves the equivalence filter unchanged; otherwise both go
            // inside one parenthesized OR.
            if (profileEqualityFilter != string.Empty)
                filter = "(" + filter + " OR " + profileEqualityFilter + ")";

            return filter;
        }
    }
}
