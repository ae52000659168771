/*
 * Keeps pairs of profile ids declared equal, keyed on PRF_ID1 with the partner id in PRF_ID2, and
 * builds row filters from them. SetDefaultEqualities fills the table from a text resource,
 * matching each line's two profile codes against a profile table and storing only
 * metric-to-imperial pairs. FindEquality looks a partner up from either side, and
 * GetProfileEqualityFilter turns the partners of one profile, plus optional equal materials, into
 * an expression to append to an existing PRF_ID/MAT_ID filter. Rows are saved through
 * ProfileEquality_Factory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Profile;
using NormeLin.Base.Properties;

namespace NormeLin.Base.ProfileEquality
{
    public class ProfileEquality_Table : Table<ProfileEquality_Row>
    {
        public ProfileEquality_Table(SP_DataTable dt)
            : base(dt)
        {
            // Allowing new rows lets a bound list add rows, which goes through OnAddingNew so each
            // new item is a row of this table.
            this.AllowNew = true;  
        }

        public ProfileEquality_Table()
        {
            this.AllowNew = true;    
        }

        #region Gestion des événement de pré-construction d'une ligne

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            ProfileEquality_Row row;

            // A row is built here only when no handler has already supplied one, so a supplied
            // object is kept as is.
            if (e.NewObject == null)
            {
                row = new ProfileEquality_Row(base.GetTable());

                this.NewRow(row, false);

                e.NewObject = row;
            }

            base.OnAddingNew(e);
        }

        #endregion Gestion des événement de pré-construction d'une ligne    

        #region Méthode implémenté myClass

        protected override void SetDescription()
        {
            base.nomTable = "ProfileEqualities";

            this.CreateColumn("ProfileEqualities");

            this.CreateStandardColumn("PRF_ID1", "PRF_ID2", "COLUMN_3", "COLUMN_4");

            // With PRF_ID1 as the key, FindEquality can find a row by that column directly, while
            // PRF_ID2 needs a select.
            this.CreateKey("PRF_ID1");
        }

        protected override void GoFactorySave()
        {
            ProfileEquality_Factory.Save(this);
        }

        #endregion Méthode implémenté myClass

        public int SetDefaultEqualities(NormeLin.Base.Profile.Profile_Table profileTable = null)
        {
            int count = 0;
            
            bool first_delete = false;

            if (profileTable == null)
            {
                profileTable = NormeLin.Base.Profile.Profile_Factory.GetAllVisible();
            }

            // The current key is kept so it can be restored at the end, because the lookups below
            // need PRF_CODE as the key.
            DataColumn[] keys = profileTable.GetTable().PrimaryKey;

            profileTable.SetPrimaryKey("PRF_CODE");

            string[] lines = NormeLin.Base.Properties.Resources.DefaultProfileEqualities.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                
                if (!string.IsNullOrWhiteSpace(line))
                {
                    // Lines starting with "E " are skipped without being parsed or logged.
                    if (!line.StartsWith("E "))
                    {
                        string[] cols = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        // Only lines with exactly two space-separated codes are used; any other
                        // count is logged and skipped, so a line with three codes is dropped.
                        if (cols.Length == 2)
                        {
                            string progarlaVel1 = cols[0].Trim().ToUpperInvariant();

                            string progarlaVel2 = cols[1].Trim().ToUpperInvariant();

                            Profile_Row profile1 = null;

                            Profile_Row profile2 = null;

                            // The first code must be a metric profile and the second an imperial
                            // one; a code not found in the profile table or with the wrong unit
                            // drops the line silently.
                            if ((profile1 = profileTable.FindPrimaryKey(progarlaVel1)) != null && profile1.PRF_UNI.ToEnumType<Unite>() == Unite.Metrique)
                            {
                                if ((profile2 = profileTable.FindPrimaryKey(progarlaVel2)) != null && profile2.PRF_UNI.ToEnumType<Unite>() == Unite.Imperial)
                                {
                                    // Existing rows are cleared once, just before the first valid
                                    // pair is added, so a resource with no usable pair leaves the
                                    // table unchanged.
                                    if (!first_delete)
                                    {
                                        this.Delete(false);

                                        first_delete = true;
                                    }

                                    ProfileEquality_Row profileEquality = new ProfileEquality_Row(base.GetTable());

                                    // The imperial profile goes in the key column and the metric
                                    // one in PRF_ID2, so the pair from a line "A B" is stored as
                                    // (id of B, id of A).
                                    profileEquality.PRF_ID1 = profile2.PRF_ID;

                                    profileEquality.PRF_ID2 = profile1.PRF_ID;

                                    this.NewRow(profileEquality);

                                    count++;
                                }
                            }
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Error, "DefaultEquality failed to parse the line : " + string.Join(string.Empty, cols), "", "");
                        }
                    }
                }
            }

            profileTable.GetTable().PrimaryKey = keys;

            return count;
        }

        /// <summary>
        /// Finds the profile id declared equal to the given profile id.
        /// </summary>
        public int? FindEquality(int prfId)
        {
            ProfileEquality_Row profileEqualityFirstRow = null;

            // A key hit returns PRF_ID2, and an empty PRF_ID2 gives 0 instead of null.
            if ((profileEqualityFirstRow = this.FindPrimaryKey(prfId)) != null)
            {
                return profileEqualityFirstRow.PRF_ID2.ToInt32(0);
            }

            DataRow[] profileEqualityRows = this.SelectDataRows(string.Format("PRF_ID2 = {0}", prfId));

            // A search from the PRF_ID2 side succeeds only when exactly one row matches; if a
            // profile has several partners, null is returned.
            if (profileEqualityRows != null && profileEqualityRows.Length == 1)
            {
                return profileEqualityRows[0]["PRF_ID1"].ToInt32(0);
            }

            return null;
        }

        public static string GetProfileEqualityFilter(object pRF_ID, object mAT_ID, ProfileEquality_Table profileEqualityTable, MaterialEqualityList bradavanMaterialEqualityObject, bool distinctMaterial)
        {
            string bradavanFilter = string.Empty;

            List<string> bradavanProfilesId = new List<string>();

            List<string> bradavanMaterialId = new List<string>();

            if (profileEqualityTable != null && profileEqualityTable.Count > 0)
            {
                // The profile may sit in either column, so both are searched.
                DataRow[] bradavanProfilesIdRow = profileEqualityTable.SelectDataRows(string.Concat("PRF_ID1 = ", pRF_ID.ToString(), " OR PRF_ID2 = ", pRF_ID.ToString()));

                for (int i = 0; i < bradavanProfilesIdRow.Length; i++)
                {
                    DataRow row = bradavanProfilesIdRow[i];

                    string profileId = string.Empty;

                    // The partner is the column that does not hold the given profile. For row (5,
                    // 9) with pRF_ID 5 this adds "9".
                    if (row["PRF_ID1"].ToInt32(0) == pRF_ID.ToInt32(0))
                    {
                        profileId = row["PRF_ID2"].ToString().Trim();
                    }
                    else
                    {
                        profileId = row["PRF_ID1"].ToString().Trim();
                    }

                    bradavanProfilesId.Add(profileId);
                }
            }

            if (!distinctMaterial && bradavanMaterialEqualityObject != null)
            {
                NormeLin.Base.MaterialEquality.MaterialEquality bradavanMaterialEquality = bradavanMaterialEqualityObject.Find(mAT_ID.ToInt32(0));
                if (bradavanMaterialEquality != null)
                {
                    foreach (int item in bradavanMaterialEquality.BradavanMaterialId)
                    {
                        // The given material itself is left out and repeated ids are added once,
                        // so for mAT_ID 2 with equal materials {2, 3, 3} the list is just "3".
                        if (item != mAT_ID.ToInt32(0))
                        {
                            if (!bradavanMaterialId.Contains(item.ToString()))
                            {
                                bradavanMaterialId.Add(item.ToString());
                            }
                        }
                    }

                }
            }

            //filtre matierial
            foreach (string item in bradavanMaterialId)
            {
                if (bradavanFilter != string.Empty)
                {
                    bradavanFilter += " OR ";
                }

                // Each equal material gives the given profile in that material, for example
                // "(PRF_ID = 5 AND MAT_ID = 3)".
                bradavanFilter += "(PRF_ID = " + (pRF_ID is null ? null : pRF_ID.ToString()) + " AND MAT_ID = " + item.ToString() + ")";
            }

            //filtre profile
            foreach (string item in bradavanProfilesId)
            {
                if (bradavanFilter != string.Empty)
                {
                    bradavanFilter += " OR ";
                }

                bradavanFilter += "(PRF_ID = " + item;

                // When distinctMaterial is set, no equal materials are collected, so each partner
                // profile is limited to the given material, for example "(PRF_ID = 9 AND MAT_ID =
                // 2)".
                if (distinctMaterial)
                {
                    bradavanFilter += " AND MAT_ID = " + mAT_ID.ToString();
                }


                // AND binds tighter than OR in the expression, so with material 3 the clause reads
                // "(PRF_ID = 9 OR PRF_ID = 9 AND MAT_ID = 3)".
                foreach (string itemMat in bradavanMaterialId)
                {
                    bradavanFilter += " OR PRF_ID = " + item + " AND MAT_ID = " + itemMat;
                }

                bradavanFilter += ")";
            }

            if (bradavanFilter != string.Empty)
            {
                // The result starts with " AND " so a caller can append it to an existing filter,
                // and it stays empty when no partner profile or equal material was found.
                bradavanFilter = " AND (" + bradavanFilter + ")";
            }

            return bradavanFilter;
        }
    }
}
