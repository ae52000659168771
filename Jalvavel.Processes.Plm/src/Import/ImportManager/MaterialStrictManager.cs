/*
 * Matches a list of strict material entries against the material and strict-material tables. Each
 * entry is either imported as a new material or tied to an existing material id, and those ties
 * are then saved. The constructor loads every strict row keyed by name and copies any known MAT_ID
 * onto the matching list entry. The Add methods write material rows, drop the imported entries
 * from the list and save the material table. Validate runs last and saves name-to-id rows once
 * every remaining entry has a positive MAT_ID. Both paths append keys to the caller's key list.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Strict;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public class MaterialStrictManager
    {
        private Material_Table _materialTable;

        private Material_Strict_Table _materialStrictTable;

        /// <summary>
        /// Same list instance the caller passed in, so keys added here are visible to the caller.
        /// </summary>
        private List<Base_Key> _bradavanMaterialKey;

        /// <summary>
        /// Counts every entry passed through Add, across all calls.
        /// </summary>
        private int _nbAdd;

        private SortableBindingList<Material_Strict> _materialStrictList;

        public SortableBindingList<Material_Strict> MaterialStrictList
        {
            get { return this._materialStrictList; }
        }

        public int NbAdd
        {
            get { return this._nbAdd; }
        }

        public Material_Table MaterialTable
        {
            get { return this._materialTable; }
        }

        public MaterialStrictManager(Material_Table materialTable, List<Base_Key> bradavanMaterialKey, SortableBindingList<Material_Strict> materialStrictList)
        {
            this._materialTable = materialTable;

            this._materialTable.SetPrimaryKey("MAT_NAM");

            this._bradavanMaterialKey = bradavanMaterialKey;

            this._materialStrictTable = Material_Strict_Factory.GetAll();

            this._materialStrictTable.SetPrimaryKey("MAS_NAM");

            this._materialStrictList = materialStrictList;

            // Entries with no strict row of the same name keep their MAT_ID unset, so AddUnknown
            // later picks them up.
            foreach (Material_Strict materialStrict in this._materialStrictList)
            {
                Material_Strict_Row materialStrictRow = this._materialStrictTable.FindPrimaryKey(materialStrict.MAT_NAM);
                if (materialStrictRow != null)
                    materialStrict.MAT_ID = Convert.ToInt32(materialStrictRow.MAT_ID);

            }
        }

        public void Add(Material_Strict materialStrict)
        {
            if (materialStrict == null)
                throw new ArgumentNullException("materialStrict");

            this.Add(new[] { materialStrict });
        }

        public void Add(IEnumerable<Material_Strict> materialStrictList)
        {
            if (materialStrictList == null)
                throw new ArgumentNullException("materialStrictList");

            List<Material_Strict> bradavanMaterialStrict = new List<Material_Strict>();
            foreach (Material_Strict materialStrict in materialStrictList)
            {
                Material_Row newRow = new Material_Row(this._materialTable.GetTable());
                materialStrict.MatImp.SetInRow(newRow);
                this._materialTable.NewRow(newRow);

                // An imported material has no id yet, so its key carries 0.
                this._bradavanMaterialKey.Add(new Base_Key(materialStrict.MatImp.MAT_NAM, 0));

                this._nbAdd++;

                // A stale strict row for the same name is marked for deletion, because the name
                // now maps to the newly imported material.
                Material_Strict_Row materialStrictRow = this._materialStrictTable.FindPrimaryKey(materialStrict.MatImp.MAT_NAM);
                if (materialStrictRow != null)
                    materialStrictRow.bDelete();

                bradavanMaterialStrict.Add(materialStrict);
            }


            // Entries are removed only after the loop, because AddAllProfile passes the managed
            // list itself and removing items while enumerating it would throw.
            foreach (Material_Strict materialStrict in bradavanMaterialStrict)
                this._materialStrictList.Remove(materialStrict);

            Material_Factory.Save(this._materialTable);
        }

        public void AddAllProfile()
        {
            this.Add(this._materialStrictList);
        }

        public void AddUnknown()
        {
            List<Material_Strict> bradavanMaterial = new List<Material_Strict>();
            foreach (Material_Strict materialStrict in this._materialStrictList)
            {
                // An entry that already has an id is skipped, so only unmatched entries are
                // imported.
                if (!materialStrict.MAT_ID.IsNullOrDbNull())
                {
                    continue;
                }

                bradavanMaterial.Add(materialStrict);
            }

            this.Add(bradavanMaterial);
        }

        public bool Validate()
        {
            // Although named error, this flag is true while every entry checked so far has a
            // MAT_ID above 0. An empty list leaves it true, so Validate still saves and returns
            // true.
            bool error = true;

            for (int i = 0; error && i < this._materialStrictList.Count; i++)
                error = !this._materialStrictList[i].MAT_ID.IsNullOrDbNull() && Convert.ToInt32(this._materialStrictList[i].MAT_ID) > 0;

            if (error)
            {
                foreach (Material_Strict materialStrict in this._materialStrictList)
                {
                    Material_Strict_Row materialStrictRow = this._materialStrictTable.FindPrimaryKey(materialStrict.MAT_NAM);

                    if (materialStrictRow != null)
                    {
                        // Updates an existing row in place, and otherwise creates a new row that
                        // maps the name to its id.
                        if (materialStrictRow.MAT_ID != materialStrict.MAT_ID)
                            materialStrictRow.MAT_ID = materialStrict.MAT_ID;
                    }
                    else
                    {
                        materialStrictRow = new Material_Strict_Row(this._materialStrictTable.GetTable());
                        materialStrictRow.MAS_NAM = materialStrict.MAT_NAM;
                        materialStrictRow.MAT_ID = materialStrict.MAT_ID;
                        this._materialStrictTable.NewRow(materialStrictRow);
                    }

                    // Unlike Add, these keys carry the real id, for example an entry whose MAT_ID
                    // is 42 adds the key (name, 42).
                    this._bradavanMaterialKey.Add(new Base_Key(materialStrict.MAT_NAM, Convert.ToInt32(materialStrict.MAT_ID)));
                }

                Material_Strict_Factory.Save(this._materialStrictTable);

                // Sets the material table's primary key to MAT_NAM again after saving.
                this._materialTable.SetPrimaryKey("MAT_NAM");

                return true;
            }

            return false;
        }
    }
}
