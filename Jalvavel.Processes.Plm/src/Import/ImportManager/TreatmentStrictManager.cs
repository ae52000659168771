/*
 * Imports a set of strict treatment entries by matching each name against the stored
 * strict-treatment table and the treatment table. The constructor loads the strict table, keys
 * both tables by name and copies any stored treatment id onto the matching entries. Add, AddAll
 * and AddUnknown create treatment rows for entries, mark their strict rows deleted, drop them from
 * the pending list and save the treatment table. Validate runs once every remaining entry has a
 * positive id. It writes the name-to-id links into the strict table, saves it, and records each
 * name and id in the shared key list.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Treatment;
using NormeLin.Base.Treatment_Strict;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public class TreatmentStrictManager
    {
        private Treatment_Table tretmentTable;
        private Treatment_Strict_Table treatmentStrictTable;
        /// <summary>
        /// The caller's list, which this class fills. Add appends names with id 0, and Validate
        /// appends names with their resolved ids.
        /// </summary>
        private List<Base_Key> tretmentKeys;
        /// <summary>
        /// Counts every entry handed to Add over the manager's life. Nothing shown resets it.
        /// </summary>
        private int nbAdd;
        private SortableBindingList<Treatment_Strict> treatmentStrictList;

        public SortableBindingList<Treatment_Strict> TreatmentStrictList => treatmentStrictList;
        public int NbAdd => nbAdd;
        public Treatment_Strict_Table TreatmentStrictTable => treatmentStrictTable;
        public Treatment_Table TreatmentTable => tretmentTable;

        /// <summary>
        /// The strict table is loaded here and saved only by Validate. Deletions marked by Add
        /// therefore stay in memory until Validate saves that table.
        /// </summary>
        public TreatmentStrictManager(Treatment_Table treatmentTable, List<Base_Key> bradavanTreatmentKey, SortableBindingList<Treatment_Strict> treatmentStrictList)
        {
            tretmentTable = treatmentTable;
            tretmentTable.SetPrimaryKey(Treatment_Table.Description.Fields.TRT_NOM);
            tretmentKeys = bradavanTreatmentKey;
            this.treatmentStrictTable = Treatment_Strict_Factory.GetAll();
            treatmentStrictTable.SetPrimaryKey("TRS_NAM");
            this.treatmentStrictList = treatmentStrictList;

            // Update Treatment strict
            foreach (Treatment_Strict treatmentStrict in this.treatmentStrictList)
            {
                // The entry's TRT_NOM is searched against the strict table's TRS_NAM key. Entries
                // with no stored row keep their TRT_ID unchanged, and AddUnknown later treats them
                // as unknown.
                Treatment_Strict_Row treatmentStrictRow = this.treatmentStrictTable.FindPrimaryKey(treatmentStrict.TRT_NOM);
                if (treatmentStrictRow != null)
                {
                    treatmentStrict.TRT_ID = Convert.ToInt32(treatmentStrictRow.TRT_ID);
                }
            }
        }

        public void Add(Treatment_Strict treatmentStrict)
        {
            if (treatmentStrict == null)
            {
                throw new ArgumentNullException(nameof(treatmentStrict));
            }

            Add(new Treatment_Strict[] { treatmentStrict });
        }

        public void Add(IEnumerable<Treatment_Strict> treatmentStrictList)
        {
            if (treatmentStrictList == null)
            {
                throw new ArgumentNullException(nameof(treatmentStrictList));
            }

            // Processed entries are collected here and removed after the loop. AddAll passes the
            // pending list itself, and a collection generally cannot be changed while it is being
            // enumerated.
            List<Treatment_Strict> bradavanTreatmentStrict = new List<Treatment_Strict>();

            foreach (Treatment_Strict treatmentStrict in treatmentStrictList)
            {
                Treatment_Row treatmentRow = new Treatment_Row(this.tretmentTable.GetTable());
                treatmentStrict.TrtImp.SetInRow(treatmentRow);
                this.tretmentTable.NewRow(treatmentRow);

                // An id of 0 marks a treatment created in this import whose database id is not yet
                // known.
                this.tretmentKeys.Add(new Base_Key(treatmentStrict.TrtImp.TRT_NOM, 0, null));

                nbAdd++;

                // A stored strict row with the same name is marked for deletion, since the entry
                // now maps to a newly created treatment.
                Treatment_Strict_Row row = this.treatmentStrictTable.FindPrimaryKey(treatmentStrict.TrtImp.TRT_NOM);
                if (row != null)
                {
                    row.bDelete();
                }

                bradavanTreatmentStrict.Add(treatmentStrict);
            }

            foreach (Treatment_Strict treatmentStrict in bradavanTreatmentStrict)
            {
                this.treatmentStrictList.Remove(treatmentStrict);
            }

            // Only the treatment table is saved here. The strict table is not saved at this point.
            Treatment_Factory.Save(tretmentTable);
        }

        public void AddAll()
        {
            Add(this.treatmentStrictList);
        }

        public void AddUnknown()
        {
            List<Treatment_Strict> bradavanTreatmentStrict = new List<Treatment_Strict>();

            foreach (Treatment_Strict treatmentStrict in this.treatmentStrictList)
            {
                // Picks only entries the constructor could not match to a stored row and that have
                // no id set since.
                if (treatmentStrict.TRT_ID.IsNullOrDbNull())
                {
                    bradavanTreatmentStrict.Add(treatmentStrict);
                }
            }

            this.Add(bradavanTreatmentStrict);
        }

        /// <summary>
        /// Returns false and saves nothing if any entry lacks a positive id. For example, with ids
        /// 5 and DBNull, the loop stops at the second entry.
        /// </summary>
        public bool Validate()
        {
            bool allKeyValid = true;
            for (int i = 0; allKeyValid && i < this.treatmentStrictList.Count; i++)
            {
                // TRT_ID is tested against null and DBNull before Convert.ToInt32, which throws
                // on DBNull; an empty list leaves allKeyValid true, so Validate saves nothing and
                // returns true.
                allKeyValid = !this.treatmentStrictList[i].TRT_ID.IsNullOrDbNull() && Convert.ToInt32(this.treatmentStrictList[i].TRT_ID) > 0;
            }

            if (allKeyValid)
            {
                foreach (Treatment_Strict treatmentStrict in this.treatmentStrictList)
                {
                    Treatment_Strict_Row row = this.treatmentStrictTable.FindPrimaryKey(treatmentStrict.TRT_NOM);
                    if (row != null)
                    {
                        // An existing row is written only when its id differs. Names with no row
                        // get a new strict row.
                        if (row.TRT_ID != treatmentStrict.TRT_ID)
                        {
                            row.TRT_ID = treatmentStrict.TRT_ID;
                        }
                    }
                    else
                    {
                        Treatment_Strict_Row trs_r = new Treatment_Strict_Row(this.treatmentStrictTable.GetTable());
                        trs_r.TRS_NAM = treatmentStrict.TRT_NOM;
                        trs_r.TRT_ID = treatmentStrict.TRT_ID;
                        this.treatmentStrictTable.NewRow(trs_r);
                    }

                    tretmentKeys.Add(new Base_Key(treatmentStrict.TRT_NOM, Convert.ToInt32(treatmentStrict.TRT_ID), null));
                }

                Treatment_Strict_Factory.Save(this.treatmentStrictTable);

                // The primary key on TRT_NOM is set again after saving, as the constructor does.
                tretmentTable.SetPrimaryKey(Treatment_Table.Description.Fields.TRT_NOM);
                return true;
            }
            return false;
        }
    }
}
