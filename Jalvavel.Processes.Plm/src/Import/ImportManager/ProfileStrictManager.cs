/*
 * Links imported Profile_Strict entries to profile IDs and writes entries that have no ID into the
 * profile table. The constructor keys the profile table by PRF_ID and the strict table by PRS_NAM.
 * It then copies PRF_ID from each strict row whose name matches an import entry. Add and its
 * wrappers create Profile_Row records for entries still lacking an ID, record a key with ID 0 in
 * the caller's key list, drop the entries from the import list and save. Validate needs every
 * remaining entry to have a positive ID; it then syncs the strict table, records resolved keys,
 * saves and rekeys the profile table by PRF_NAM.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Base.Profile_Strict;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public class ProfileStrictManager
    {
        private Profile_Table _profileTable;

        private Profile_Strict_Table _profileStrictTable;

        /// <summary>
        /// Caller-owned list that Add and Validate only append to; nothing here removes or dedupes
        /// keys.
        /// </summary>
        private List<Base_Key> _bradavanProfileKey;

        /// <summary>
        /// Set to true only by ReloadTable and never cleared.
        /// </summary>
        private bool _ProfileTableReloaded;

        /// <summary>
        /// Running count of rows created by Add across all calls; never reset.
        /// </summary>
        private int _NbAdd;

        /// <summary>
        /// Caller-supplied list that Add shrinks by removing every entry it processes.
        /// </summary>
        private readonly SortableBindingList<Profile_Strict> _ProfilStrictImport;
        public SortableBindingList<Profile_Strict> ProfilStrictList
        {
            get
            {
                return this._ProfilStrictImport;
            }
        }

        public int NbAdd
        {
            get
            {
                return this._NbAdd;
            }
        }

        public bool ProfileTableReloaded
        {
            get
            {
                return this._ProfileTableReloaded;
            }
        }

        public Profile_Table ProfileTable
        {
            get
            {
                return this._profileTable;
            }
        }
        /// <summary>
        /// Create a new ProfileStrictManager
        /// </summary>
        /// <param name="profileTable"></param>
        /// <param name="bradavanProfileKey"></param>
        /// <param name="profilStrictList"></param>
        public ProfileStrictManager(Profile_Table profileTable, List<Base_Key> bradavanProfileKey, SortableBindingList<Profile_Strict> profilStrictList)
        {
            this._profileTable = profileTable;

            // Keyed by ID so Validate can fetch a profile row from a numeric PRF_ID.
            this._profileTable.SetPrimaryKey("PRF_ID");

            this._profileStrictTable = Profile_Strict_Factory.GetAll();

            // Keyed by name so the constructor, Add and Validate can match strict rows to profile
            // names.
            this._profileStrictTable.SetPrimaryKey("PRS_NAM");

            this._bradavanProfileKey = bradavanProfileKey;

            this._ProfilStrictImport = profilStrictList;

            foreach (Profile_Strict profileStrict in this._ProfilStrictImport)
            {
                Profile_Strict_Row psrow = this._profileStrictTable.FindPrimaryKey((object)profileStrict.PRF_NAM);
                if (psrow != null)
                {
                    // Stored as a boxed int, so a matched entry counts as known and Add skips it.
                    profileStrict.PRF_ID = (object)Convert.ToInt32(psrow.PRF_ID);
                }
            }
        }
        /// <summary>
        /// Add the profile_strict_import to the profile table
        /// </summary>
        /// <param name="profileStrict"></param>
        public void Add(Profile_Strict profileStrict)
        {
            if (profileStrict == null)
                throw new ArgumentNullException("profileStrict"); 

            this.Add(new Profile_Strict[] { profileStrict });
        }
        /// <summary>
        /// Add lists of profile_strict_import to the profile table
        /// </summary>
        /// <param name="profileStrictList"></param>
        public void Add(IEnumerable<Profile_Strict> profileStrictList)
        {
            Profile_Row newProfileRow = null;

            Profile_Strict_Row psRow = null;

            if (profileStrictList == null)
                throw new ArgumentNullException("profileStrictList"); 

            List<Profile_Strict> bradavanProfileToAdd = new List<Profile_Strict>();
            
            foreach (Profile_Strict profileStrict in profileStrictList)
            {
                // Only entries without an ID get a new profile row; entries that already have one
                // skip this block but are still removed below.
                if (profileStrict.PRF_ID.IsNullOrDbNull())
                {
                    newProfileRow = new Profile_Row(this._profileTable.GetTable());

                    // This lookup uses PrfImp.PRF_NAM, while the constructor and Validate match on
                    // the entry's own PRF_NAM.
                    psRow = this._profileStrictTable.FindPrimaryKey(profileStrict.PrfImp.PRF_NAM);

                    //Profile_Category enum 
                    profileStrict.PrfImp.PRF_CAT = (ValvoNia.Base.Enums.Profile_Category)profileStrict.PRF_CAT;

                    profileStrict.PrfImp.SetInRow(newProfileRow);

                    // Counted before the save, so the count includes rows whose save later fails.
                    this._NbAdd ++;
                    
                    newProfileRow.ComputeWeight();

                    if (psRow != null)
                    {
                        psRow.bDelete();
                    }

                    this._profileTable.NewRow(newProfileRow);

                    //Add the profile_key to list of profile_key added to the profileTable
                    this._bradavanProfileKey.Add(new Base_Key(profileStrict.PrfImp.PRF_NAM, 0, (IEnumerable<Metadata_Import>)null));
                }

                bradavanProfileToAdd.Add(profileStrict);
            }

            // Removal runs after the first loop because AddAll passes the import list itself,
            // which must not change while it is being enumerated.
            foreach (Profile_Strict profileStrict in bradavanProfileToAdd)
            {
                this._ProfilStrictImport.Remove(profileStrict);
            }

            // Saves even when no row was added.
            Profile_Factory.Save(this._profileTable);
        }

        /// <summary>
        /// Add all profile_strict_import to the profile table
        /// </summary>
        public void AddAll()
        {
            this.Add(this._ProfilStrictImport);
        }

        /// <summary>
        /// Add all profile_strict to the profile table that have 
        /// no ID attributed in the profile_table
        /// </summary>
        public void AddUnknown()
        {
            // Unlike AddAll, only the filtered entries reach Add, so entries that already have an
            // ID stay in the import list.
            List<Profile_Strict> bradavanProfileToAdd = new List<Profile_Strict>();

            foreach (Profile_Strict profileStrict in this._ProfilStrictImport)
            {
                if (profileStrict.PRF_ID.IsNullOrDbNull())
                {
                    bradavanProfileToAdd.Add(profileStrict);
                }
            }
            this.Add(bradavanProfileToAdd);
        }

        /// <summary>
        /// Reload the profile table
        /// </summary>
        public void ReloadTable()
        {
            this._ProfileTableReloaded = true;
            // Unlike the constructor, this sets no primary key on the reloaded table.
            this._profileTable = Profile_Factory.GetAll();
        }

        /// <summary>
        /// Validate the IDs in the profile_strict_import.
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            bool isValide = true;

            // Stops at the first invalid entry. For IDs [5, null, 7] it stops at index 1 and
            // returns false before anything is saved. An empty list passes.
            for (int i = 0; i < this.ProfilStrictList.Count && isValide; ++i)
            {
                // The null check short-circuits, so Convert.ToInt32 never sees null or DBNull; IDs
                // of 0 or below also fail.
                isValide = !this.ProfilStrictList[i].PRF_ID.IsNullOrDbNull() && Convert.ToInt32(this.ProfilStrictList[i].PRF_ID) > 0;
            }

            if (!isValide)
                return false;

            foreach (Profile_Strict profileStrict in this.ProfilStrictList)
            {
                Profile_Strict_Row psRow = this._profileStrictTable.FindPrimaryKey((object)profileStrict.PRF_NAM);

                //Updating the profile_ID in the profile_strict_row if the profile_strict and 
                //profile_strict_row dont have the same value
                if (psRow != null)
                {
                    if (psRow.PRF_ID != profileStrict.PRF_ID)
                    {
                        psRow.PRF_ID = profileStrict.PRF_ID;
                    }
                }
                else //Creating new profile_strict_row if the profile was not found in the table
                {
                    psRow = new Profile_Strict_Row(this._profileStrictTable.GetTable());

                    psRow.PRF_ID = profileStrict.PRF_ID;

                    psRow.PRS_NAM = profileStrict.PRF_NAM;

                    this._profileStrictTable.NewRow(psRow);
                }

                //Add the profile_key to list of profile_key added to the profileTable
                this._bradavanProfileKey.Add(new Base_Key(profileStrict.PRF_NAM, Convert.ToInt32(profileStrict.PRF_ID), this._profileTable.FindPrimaryKey(new object[] { Convert.ToInt32(profileStrict.PRF_ID) }).PRF_NAM.ToString(), (IEnumerable<Metadata_Import>)null));
            }

            Profile_Strict_Factory.Save(this._profileStrictTable);
            // Leaves the profile table keyed by name for later callers, replacing the ID key set
            // in the constructor.
            this._profileTable.SetPrimaryKey("PRF_NAM");
            return true;
        }
    }
}
