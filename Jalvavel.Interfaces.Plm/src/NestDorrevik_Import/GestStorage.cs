/*
 * Resolves the storage and location names carried by each NestDorrevikImp entry into database IDs,
 * and writes the IDs back into NST_STR and NST_LOC in place. Process first matches names against
 * the Storage_Table and Location_Table it is given. Entries it cannot match are collected and
 * shown in a FormStorageStrictManager dialog that shares the same tables. If the dialog closes
 * with OK, those entries are resolved again by name and then through the dialog's strict storage
 * table. The list and both tables must be set through the properties before Process runs; when a
 * BackGroundWorkerForm is set, form creation, display and disposal all go through its InvokMethod.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Location;
using NormeLin.Base.Storage;
using NormeLin.Base.Storage_Strict;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Jalvavel.Interfaces.Plm.NestDorrevik_Import
{
    public class GestStorage
    {
        /// <summary>
        /// Entries to resolve; Process replaces their NST_STR and NST_LOC names with IDs in place.
        /// </summary>
        private List<NestDorrevikImp> bradavanNestDorrevikImp;
        private Storage_Table storageTable = null;
        private Location_Table locationTable = null;
        /// <summary>
        /// When null, the dialog is created, shown and disposed directly on the calling thread;
        /// otherwise each of those steps runs through InvokMethod.
        /// </summary>
        private BackGroundWorkerForm bgwForm = null;

        public List<NestDorrevikImp> BradavanNstDorrevikImp
        {
            get { return bradavanNestDorrevikImp; }
            set { bradavanNestDorrevikImp = value; }
        }

        public Storage_Table StorageTable
        {
            get { return storageTable; }
            set { storageTable = value; }
        }

        public Location_Table LocationTable
        {
            get { return locationTable; }
            set { locationTable = value; }
        }

        public BackGroundWorkerForm BackgroundworkerForm
        {
            get { return bgwForm; }
            set { bgwForm = value; }
        }

        public GestStorage()
        {
            
        }

        /// <summary>
        /// Returns true when every entry is resolved in the first pass or the dialog closes with
        /// OK, and false when the dialog is closed any other way. Entries still unmatched after an
        /// OK are left unchanged and do not make the result false.
        /// </summary>
        public bool Process()
        {
            // Entries whose storage name did not match, or whose location name did not match
            // within a found storage; they are handed to the dialog.
            List<NestDorrevikImp> bradavanNestDorrevikImpStorageNotFound = new List<NestDorrevikImp>();

            foreach (NestDorrevikImp NSI in bradavanNestDorrevikImp)
            {
                // A blank or null storage name sets both fields to DBNull, so the entry carries no
                // storage and no location.
                if (!string.IsNullOrWhiteSpace(NSI.NST_STR?.ToString()))
                {

                    bool found = true;

                    Storage_Row storageRow = storageTable.FindByNam(NSI.NST_STR.ToString());

                    if (storageRow != null)
                    {
                        //if storage find by name -> don't look for in catalog strict
                        if (!NSI.NST_STR.IsNullOrDbNull())
                        {
                            // Example: NST_STR "A" with NST_LOC "L1" becomes the IDs of storage A
                            // and of L1 within A. If A has no location L1, the entry is queued for
                            // the dialog instead of keeping only the storage.
                            if (!NSI.NST_LOC.ToString().Equals(string.Empty))
                            {
                                Location_Row LocationRow = locationTable.FindByNamForStorage(storageRow.STR_ID.ToInt32(0), NSI.NST_LOC.ToString());

                                if (LocationRow != null)
                                {
                                    NSI.NST_STR = storageRow.STR_ID.ToInt32(0);
                                    NSI.NST_LOC = LocationRow.LOC_ID.ToInt32(0);
                                    continue;
                                }
                                else
                                {
                                    found = false;
                                }
                            }
                        }

                        // Found is still true here only when the location name is empty, so the
                        // storage ID is kept and the location is cleared.
                        if (found)
                        {
                            NSI.NST_STR = storageRow.STR_ID.ToInt32(0);
                            NSI.NST_LOC = DBNull.Value;
                        }

                    }
                    else
                    {
                        found = false;
                    }

                    
                    if (!found)
                    {
                        bradavanNestDorrevikImpStorageNotFound.Add(NSI);
                    }
                }
                else
                {
                    NSI.NST_STR = DBNull.Value;
                    NSI.NST_LOC = DBNull.Value;
                }
                
            }

            if (bradavanNestDorrevikImpStorageNotFound.Count > 0)
            {
                FormStorageStrictManager formStorageStrict = null;

                if (bgwForm != null)
                {
                    // The form is built from the unresolved list before the tables are assigned,
                    // and Load is called only after both tables are set.
                    bgwForm.InvokMethod(() => formStorageStrict = new FormStorageStrictManager(bradavanNestDorrevikImpStorageNotFound));
                }
                else
                {
                    formStorageStrict = new FormStorageStrictManager(bradavanNestDorrevikImpStorageNotFound);
                }

                // Starts as No, so the method returns false unless the dialog actually returns OK.
                DialogResult result = DialogResult.No;

                formStorageStrict.StorageTable = StorageTable;
                formStorageStrict.LocationTable = locationTable;

                if (bgwForm != null)
                {
                    bgwForm.InvokMethod(() =>
                    {
                        formStorageStrict.Load();
                        result = ShowD(formStorageStrict);
                    });
                }
                else
                {
                    formStorageStrict.Load();
                    result = ShowD(formStorageStrict);
                }

                if (result == DialogResult.OK)
                {
                    // Second pass: the name lookup is tried again, and an entry falls through to
                    // the dialog's strict table only when its storage or location does not match.
                    foreach (NestDorrevikImp NSI in bradavanNestDorrevikImpStorageNotFound)
                    {
                        Storage_Row storageRow = storageTable.FindByNam(NSI.NST_STR.ToString());

                        if (storageRow != null)
                        {
                            //if storage find by name -> don't look for in catalog strict
                            if (!NSI.NST_LOC.ToString().Equals(string.Empty))
                            {
                                Location_Row LocationRow = locationTable.FindByNamForStorage(storageRow.STR_ID.ToInt32(0), NSI.NST_LOC.ToString());

                                if (LocationRow != null)
                                {
                                    // Unlike the first pass, this assigns the raw row IDs rather
                                    // than their ToInt32 conversion.
                                    NSI.NST_STR = storageRow.STR_ID;
                                    NSI.NST_LOC = LocationRow.LOC_ID;
                                    continue;
                                }
                            }
                            else
                            {
                                NSI.NST_STR = storageRow.STR_ID;
                                NSI.NST_LOC = DBNull.Value;

                                continue;
                            }
                        }


                        // The key is the storage and location text still held in the entry; a miss
                        // leaves the entry unchanged.
                        Storage_Strict_Row nznItemRow = formStorageStrict.StorageStrictTable.FindPrimaryKey(NSI.NST_STR.ToString(), NSI.NST_LOC.ToString());

                        if (nznItemRow != null)
                        {
                            NSI.NST_STR = nznItemRow.STR_ID;
                            NSI.NST_LOC = nznItemRow.LOC_ID;
                        }

                    }
                }

                // The form is disposed whatever the dialog returned, and only then does the result
                // decide the return value.
                if (bgwForm != null)
                {
                    bgwForm.InvokMethod(() => formStorageStrict.Dispose());
                }
                else
                {
                    formStorageStrict.Dispose();
                }

                if (result != DialogResult.OK)
                    return false;
            }

            return true;
        }

        private DialogResult ShowD(FormStorageStrictManager frm)
        {
            return frm.ShowDialog();
        }
    }
}
