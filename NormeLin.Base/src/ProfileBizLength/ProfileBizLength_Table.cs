/*
 * Filters stock length rows against one profile. GetLongueurCommerciale and
 * GetMinLongueurCommerciale both keep a row only if the first character of its category equals the
 * profile's, its prefix list matches the start of the profile name, and its dimension ranges hold
 * the profile's sizes. They run these tests in that order, through
 * _profilIsMatchingWithFamilyFilter, then _bizLengthIsMatchingWithProfile and _range. The first
 * method returns the matching rows, and the second returns the smallest matching length. Saving is
 * passed on to ProfileBizLength_Factory.Save.
 */
using System;
using ValvoNia.Base.Tools;
using System.Data;
using ValvoNia.Base;
using NormeLin.Base.Profile;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.ProfileBizLength
{
    public class ProfileBizLength_Table : Table<ProfileBizLength_Row>
    {

        public ProfileBizLength_Table(SP_DataTable dt) : base(dt)
        {
        }
        public ProfileBizLength_Table()
        {
        }

        /// <summary>
        /// Maps the table to ProfileBizLength, with MED_ID as both the id field and the key, plus
        /// the standard creation and modification columns.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "ProfileBizLength";
            base.CreateColumn("PBL", "PBL_PRF_CAT", "PBL_PRF_PRE", "PBL_PRF_H1", "PBL_PRF_H2", "PBL_PRF_B1", "PBL_PRF_B2", "PBL_PRF_A1", "PBL_PRF_A2", "PBL_PRF_E1", "PBL_PRF_E2", "PBL_LEN", "PBL_BCK", "PBL_HP", "PBL_RMT", "PBL_RFX", "PBL_R4", "PBL_RTW", "PBL_R1X", "PBL_WGT", "PBL_SIPRE", "PBL_SIB", "PBL_SIL", "PBL_SIH", "MED_ID");
            sChampId = "MED_ID";

            base.CreateKey("MED_ID");
            base.CreateStandardColumn("CRE_BY", "CRE_AT", "MOD_BY", "MOD_AT");
            
        }

        /// <summary>
        /// The factory saves through the adapter stored by its most recent query, so a table should
        /// be saved while the query that loaded it is still the last one run.
        /// </summary>
        protected override void GoFactorySave()
        {
            ProfileBizLength_Factory.Save(this);
        }
        public List<ProfileBizLength_Row> GetLongueurCommerciale(Profile_Row profileRow)
        {
            // Turns true at the first match with a non-empty prefix and then stays true.
            bool hasSpecificProfile = false;
            List<ProfileBizLength_Row> brTrouveesDamsPlusieursFamilles = new List<ProfileBizLength_Row>();
            // A null profile gives an empty list rather than an exception.
            if (profileRow == null)
                return brTrouveesDamsPlusieursFamilles;
            bool isMatching = false;
            foreach (ProfileBizLength_Row bizLengthRow in this)
            {
                // Only the first characters are compared, and an empty category string makes the
                // index throw.
                isMatching = bizLengthRow.PBL_PRF_CAT.ToString()[0] == profileRow.PRF_CAT.ToString()[0];
                if (isMatching)
                    isMatching = _profilIsMatchingWithFamilyFilter(profileRow.PRF_NAM.ToString(), bizLengthRow.PBL_PRF_PRE.ToString());
                if (isMatching)
                    isMatching = _bizLengthIsMatchingWithProfile(bizLengthRow, profileRow);
                if (isMatching)
                {
                    if (!hasSpecificProfile)
                        hasSpecificProfile = bizLengthRow.PBL_PRF_PRE.ToString() != "";
                    brTrouveesDamsPlusieursFamilles.Add(bizLengthRow);
                }
            }
            // Example: rows with prefix "" and "HEA" both match profile HEA200, so only the HEA
            // row is returned.
            if (hasSpecificProfile==true)
            {
                // Si on a trouvé un profil précis on élimne les profils généraux
                for (int i = brTrouveesDamsPlusieursFamilles.Count - 1; i >= 0; i--)
                {
                    // The loop walks backwards, so removing a row doesn't shift the rows still to
                    // visit.
                    ProfileBizLength_Row br = brTrouveesDamsPlusieursFamilles[i];
                    if (br.PBL_PRF_PRE.ToString() == "")
                    { 
                        brTrouveesDamsPlusieursFamilles.Remove(br);
                    }
                }
            }
            return brTrouveesDamsPlusieursFamilles;
        }

        /// <summary>
        /// Unlike GetLongueurCommerciale, this keeps general rows even when a prefixed row matches,
        /// so the minimum is taken over both kinds.
        /// </summary>
        public double GetMinLongueurCommerciale(Profile_Row profileRow)
        {
            DataView dvLRP = new DataView(this.GetTable());
            int i = 0;
            ProfileBizLength_Row bl;
            bool estProfilDansFamilleDefinie = false;
            // This value marks "nothing found". Only lengths below 100000 can replace it, and if
            // none does, the method returns -1.
            double minLen = 100000.0d;
            // Narrows the view to the profile's category first, so the loop only runs the prefix
            // and range tests.
            dvLRP.RowFilter = "PBL_PRF_CAT = '" + profileRow.PRF_CAT.ToString()[0] + "'";
            while (i < dvLRP.Count)
            {
                bl = ((SP_DataRow)dvLRP[i].Row).Row as ProfileBizLength_Row;

                estProfilDansFamilleDefinie = _profilIsMatchingWithFamilyFilter(profileRow.PRF_NAM.ToString(), bl.PBL_PRF_PRE.ToString());
                if (estProfilDansFamilleDefinie)
                    estProfilDansFamilleDefinie = _bizLengthIsMatchingWithProfile(bl, profileRow);
                if ((estProfilDansFamilleDefinie == true) && (bl.PBL_LEN.ToDouble(0) < minLen))
                    minLen = bl.PBL_LEN.ToDouble(0);
                i++;
            }
            if (minLen < 100000.0d)
                return minLen;
            else
                return -1d;
        }

        /// <summary>
        /// An empty filter returns true. Otherwise the filter is a comma list of name prefixes,
        /// compared case-sensitively and untrimmed, and entries longer than the name are skipped.
        /// Example: name HEA200 with filter IPE,HEA fails on IPE and matches on HEA. An empty
        /// entry, as in "IPE,", matches any name.
        /// </summary>
        static bool _profilIsMatchingWithFamilyFilter(string profileCatName, string profileFamilyFilter)
        {
            if (profileFamilyFilter.Length == 0)
                return true;
            string[] profileFamilyFilters = profileFamilyFilter.Split(',');
            for (int i = 0; i < profileFamilyFilters.Length; i++)
            {
                if (profileFamilyFilters[i].Length > profileCatName.Length)
                    continue;
                else
                {
                    if (profileCatName.Substring(0, profileFamilyFilters[i].Length) == profileFamilyFilters[i])
                        return true;
                }
            };
            return false;
        }


        /// <summary>
        /// The first character of the profile's category picks which ranges are tested: H, B, A and
        /// E; H, B and A; H and A; H alone; H against the A bounds for 5, 6 and R; or H and B for
        /// 9. No range is tested for 2, 3, 4, Q, S and X. Any other character gives false.
        /// </summary>
        static bool _bizLengthIsMatchingWithProfile(ProfileBizLength_Row prlr, Profile_Row prr)
        {
            switch (prr.PRF_CAT.ToString()[0])
            {
                case 'A':
                case 'B':
                case 'C':
                case 'H':
                case 'P':
                case 'T':
                case 'U':
                case 'V':
                case 'Z':
                    if (_range(prr.PRF_H.ZeroSiNull(), prlr.PBL_PRF_H1.ZeroSiNull(), prlr.PBL_PRF_H2.ZeroSiNull()))
                        if (_range(prr.PRF_B.ZeroSiNull(), prlr.PBL_PRF_B1.ZeroSiNull(), prlr.PBL_PRF_B2.ZeroSiNull()))
                            if (_range(prr.PRF_A.ZeroSiNull(), prlr.PBL_PRF_A1.ZeroSiNull(), prlr.PBL_PRF_A2.ZeroSiNull()))
                                if (_range(prr.PRF_E.ZeroSiNull(), prlr.PBL_PRF_E1.ZeroSiNull(), prlr.PBL_PRF_E2.ZeroSiNull()))
                                    return true;
                    break;
                case '1':
                case 'D':
                case 'E':
                case 'I':
                case 'J':
                case 'K':
                case 'L':
                case 'M':
                case 'N':
                case 'O':
                case 'W':
                    if (_range(prr.PRF_H.ZeroSiNull(), prlr.PBL_PRF_H1.ZeroSiNull(), prlr.PBL_PRF_H2.ZeroSiNull()))
                        if (_range(prr.PRF_B.ZeroSiNull(), prlr.PBL_PRF_B1.ZeroSiNull(), prlr.PBL_PRF_B2.ZeroSiNull()))
                            if (_range(prr.PRF_A.ZeroSiNull(), prlr.PBL_PRF_A1.ZeroSiNull(), prlr.PBL_PRF_A2.ZeroSiNull()))
                                return true;
                    break;
                case '0':
                case '7':
                case '8':
                case 'F':
                case 'Y':
                    if (_range(prr.PRF_H.ZeroSiNull(), prlr.PBL_PRF_H1.ZeroSiNull(), prlr.PBL_PRF_H2.ZeroSiNull()))
                        if (_range(prr.PRF_A.ZeroSiNull(), prlr.PBL_PRF_A1.ZeroSiNull(), prlr.PBL_PRF_A2.ZeroSiNull()))
                            return true;
                    break;
                case 'G':
                    if (_range(prr.PRF_H.ZeroSiNull(), prlr.PBL_PRF_H1.ZeroSiNull(), prlr.PBL_PRF_H2.ZeroSiNull()))
                        return true;
                    break;
                case '5':
                case '6':
                case 'R':
                    if (_range(prr.PRF_H.ZeroSiNull(), prlr.PBL_PRF_A1.ZeroSiNull(), prlr.PBL_PRF_A2.ZeroSiNull()))
                        return true;
                    break;
                case '2':
                case '3':
                case '4':
                case 'Q':
                case 'S':
                case 'X':
                    return true;
                case '9':
                    if (_range(prr.PRF_H.ZeroSiNull(), prlr.PBL_PRF_H1.ZeroSiNull(), prlr.PBL_PRF_H2.ZeroSiNull()))
                        if (_range(prr.PRF_B.ZeroSiNull(), prlr.PBL_PRF_B1.ZeroSiNull(), prlr.PBL_PRF_B2.ZeroSiNull()))
                            return true;
                    break;
            }
            return false;
        }


        /// <summary>
        /// Half-open test a &lt;= x &lt; b, where b = 0 means no upper limit. Example: x=200 and
        /// a=100 give false for b=200, and true for b=0 or b=250.
        /// </summary>
        static bool _range(double x, double a, double b)
        {
            return ((a <= x) && ((b==0)|| (x < b)));
        }
    }
}
