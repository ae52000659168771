/*
 * Lets a user map each distinct pair of storage name and location name from a list of nesting
 * import records onto a storage and a location of the current company, kept as storage-strict
 * rows. The constructor builds the grid columns and loads the company's strict table. When the
 * grid loads, LoadData turns the import list into grid rows, pre-fills IDs from existing mappings
 * and builds an SP_Database over the storage, location and strict tables. The storage and location
 * tables come in through the properties and must be set before the grid loads. The row button
 * creates storage and location records from the names, and OK writes the mappings and saves all
 * three tables in one call.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms;
using NormeLin;
using NormeLin.Base.Storage_Strict;
using NormeLin.Base.Storage;
using NormeLin.Base.Employee;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Base.Location;

namespace Jalvavel.Interfaces.Plm.NestDorrevik_Import
{
    public class FormStorageStrictManager : FormManager<FormStorageStrict>
    {
        /// <summary>
        /// Loaded for the current company in the constructor, so LoadData and btnOK_Click can look
        /// up an existing mapping by its storage and location names.
        /// </summary>
        Storage_Strict_Table strictTable;
        /// <summary>
        /// Supplied from outside through StorageTable; LoadData adds it to db and the row button
        /// writes into it, so it must be set before the grid loads.
        /// </summary>
        Storage_Table storageTable;
        Location_Table locationTable;

        /// <summary>
        /// Import records passed to the constructor; they are read only in LoadData, where each
        /// becomes at most one grid row.
        /// </summary>
        System.Collections.Generic.List<NormeLin.Plm.Neststk.NestDorrevikImp> bradavanNestDorrevikImp;
        /// <summary>
        /// Grid data source, one entry per distinct pair of storage name and location name.
        /// </summary>
        SortableBindingList<StorageStrictImp> bradavanStorageStrictImp = new SortableBindingList<StorageStrictImp>();

        /// <summary>
        /// Kept so the Enter handler can swap the lookup query of this column for the current row.
        /// </summary>
        DbSearchTextBoxColumn dgvcLocation;
        /// <summary>
        /// Created in LoadData, saved by OK, and cleared and released by Clean on OK or Cancel.
        /// </summary>
        SP_Database db;

        public Storage_Table StorageTable
        {
            get { return storageTable; }
            set { this.storageTable = value; }
        }

        public Location_Table LocationTable
        {
            get { return locationTable; }
            set { this.locationTable = value; }
        }

        public Storage_Strict_Table StorageStrictTable
        {
            get { return strictTable; }
        }

        public FormStorageStrictManager(System.Collections.Generic.List<NormeLin.Plm.Neststk.NestDorrevikImp> bradavanNestDorrevikImp)
        {
            this.form.Text = ValvoNia.Base.Traduction.TradWord(this.form.Text);

            this.bradavanNestDorrevikImp = bradavanNestDorrevikImp;

            // DataGridView setup
            this.form.dgvStorageStrict.RowTemplateHeight = 25;

            //---STORAGE---
            this.form.dgvStorageStrict.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("STS_STR_NAM"
                , "ST_STR_NAM.Description", true, ValvoNia.Base.Traduction.TradWord("STORAGE")));
            //---LOCATION---
            this.form.dgvStorageStrict.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("STS_LOC_NAM"
                , "ST_STR_NAM.Description", true, ValvoNia.Base.Traduction.TradWord("LOCATION")));

            //---STORAGE_IM---
            this.form.dgvStorageStrict.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("STR_IM"
                , "ST_STR_NAM", "STR_NAM"
                , Storage_Factory.RequestStorageForCompany(ValvoNia.Base.CurrentCompany.ID), Storage_Factory.GetForCompany(ValvoNia.Base.CurrentCompany.ID), 0));

            //---LOCATION_IM---
            Location_Table table = Location_Factory.GetLocationWithStorage(ValvoNia.Base.CurrentCompany.ID);
            // The initial query lists every location that has a storage in the company;
            // dgvcLocation_Enter replaces it per row.
            this.dgvcLocation = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("LOC_IM", "ST_LOC_NAM", "LOC_NAM"
                , Location_Factory.GetRequestLocationWithStorageForCompany(ValvoNia.Base.CurrentCompany.ID), table, 0);
            this.dgvcLocation.Enter += new EventHandler(dgvcLocation_Enter);
            this.dgvcLocation.ValueChanged += new EventHandler(dgvcLocation_ValueChanged);
            this.form.dgvStorageStrict.Columns.Add(this.dgvcLocation);


            //---SupprColumn---
            SP_ButtonDataGridViewColumn DeleteColumn = new SP_ButtonDataGridViewColumn();
            // The handler of this button column creates records from the row's names rather than
            // only dropping the row.
            DeleteColumn.Width = 30;
            DeleteColumn.ico = Jalvavel.Interfaces.Plm.Properties.Resources.New;
            DeleteColumn.ActionClick += new DataGridViewCellEventHandler(DeleteColumn_ActionClick);
            this.form.dgvStorageStrict.Columns.Add(DeleteColumn);

            // Must be loaded before the grid's Load event fires, because LoadData reads it.
            this.strictTable = Storage_Strict_Factory.GetForCompany(ValvoNia.Base.CurrentCompany.ID);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            if(this.form.Validate())
            {
                // bNew ends true only if every row has a storage ID above zero; the loop stops at
                // the first row without one. Example: IDs 5, null, 7 stop at the second row, so
                // nothing is written and the form stays open. An empty list keeps bNew true and
                // saves straight away.
                bool bNew = true;
                for (int i = 0; i < bradavanStorageStrictImp.Count && bNew; i++)
                    bNew = bradavanStorageStrictImp[i].STR_ID.ToInt32(0) > 0;
                if (bNew)
                {
                    foreach (StorageStrictImp strimp in bradavanStorageStrictImp)
                    {
                        // An existing mapping for the same name pair gets its IDs overwritten;
                        // otherwise a new strict row is added for the current company.
                        Storage_Strict_Row strict_r = strictTable.FindPrimaryKey(strimp.STS_STR_NAM, strimp.STS_LOC_NAM);
                        if (strict_r != null)
                        {
                            strict_r.STR_ID = strimp.STR_ID;
                            strict_r.LOC_ID = strimp.LOC_ID;
                        }
                        else
                        {
                            strict_r = new Storage_Strict_Row(strictTable.GetTable());
                            strict_r.STS_STR_NAM = strimp.STS_STR_NAM;
                            strict_r.STS_LOC_NAM = strimp.STS_LOC_NAM;
                            strict_r.CPY_ID = ValvoNia.Base.CurrentCompany.ID;
                            strict_r.STR_ID = strimp.STR_ID;
                            strict_r.LOC_ID = strimp.LOC_ID;
                            strictTable.NewRow(strict_r);
                        }


                    }
                    // One save covers the storage, location and strict tables that were added to
                    // db in LoadData.
                    this.db.Save(null);
                    this.Clean();
                    // Setting DialogResult closes a form shown modally and reports OK to the
                    // caller.
                    this.form.DialogResult = DialogResult.OK;
                }
            }
            
            
            
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Clean();
            this.form.DialogResult = DialogResult.Cancel;

        }

        void DeleteColumn_ActionClick(object sender, DataGridViewCellEventArgs e)
        {

            // deleting the current row :
            StorageStrictImp strimp = this.form.dgvStorageStrict.Rows[e.RowIndex].DataBoundItem as StorageStrictImp;
            if (strimp != null)
            {
                // Reuses the storage with this name, or adds a new storage row for the current
                // company.
                Storage_Row st_r = storageTable.FindByNam(strimp.STS_STR_NAM);
                if (st_r == null)
                {
                    st_r = new Storage_Row(this.storageTable.GetTable());
                    st_r.STR_NAM = strimp.STS_STR_NAM;
                    st_r.CPY_ID = ValvoNia.Base.CurrentCompany.ID;
                    storageTable.NewRow(st_r);
                }

                
                // A location row is added only when the imported location name is not empty; it is
                // always a new row, not looked up first. The storage name goes into
                // PARENT_LOC_NAM, the column the dependency set up in LoadData links to STR_NAM,
                // since the storage row may itself be new and unsaved.
                if (strimp.STS_LOC_NAM != string.Empty)
                {
                    Location_Row loc_r = new Location_Row(this.locationTable.GetTable());
                    loc_r.STR_ID = st_r.STR_ID;
                    loc_r.LOC_NAM = strimp.STS_LOC_NAM;
                    loc_r["PARENT_LOC_NAM"] = st_r.STR_NAM;
                    locationTable.NewRow(loc_r);
                }
                // Any existing mapping for the pair is marked deleted, and the pair leaves the
                // grid, so OK does not write a mapping for it.
                Storage_Strict_Row strict_r = strictTable.FindPrimaryKey(strimp.STS_STR_NAM, strimp.STS_LOC_NAM);
                if (strict_r != null)
                {
                    strict_r.bDelete();
                }
                this.bradavanStorageStrictImp.Remove(strimp);
            }

        }

        


        private void LoadData(object sender, EventArgs e)
        {
            // Rebuilt from the import list each time the grid loads.
            this.bradavanStorageStrictImp.Clear();
            foreach (NormeLin.Plm.Neststk.NestDorrevikImp nestimp in this.bradavanNestDorrevikImp)
            {
                StorageStrictImp strimp = new StorageStrictImp(nestimp.NST_STR.ToString(), nestimp.NST_LOC.ToString());
                // A pair already in the list is skipped; this relies on IndexOf matching through
                // StorageStrictImp.Equals, which compares only the two names.
                if (this.bradavanStorageStrictImp.IndexOf(strimp) != -1)
                    continue;
                Storage_Strict_Row strict_r = strictTable.FindPrimaryKey(nestimp.NST_STR.ToString(), nestimp.NST_LOC.ToString());
                if (strict_r != null)
                {
                    strimp.STR_ID = strict_r.STR_ID;
                    strimp.LOC_ID = strict_r.LOC_ID;
                }
                this.bradavanStorageStrictImp.Add(strimp);
            }
            this.form.dgvStorageStrict.DataSource = this.bradavanStorageStrictImp;

            this.db = new SP_Database(null);
            this.db.Add(this.storageTable);
            this.db.Add(this.locationTable);
            this.db.Add(this.strictTable);
            // Links each location's PARENT_LOC_NAM to a storage's STR_NAM, so a location can refer
            // to its storage by name.
            this.db.AddDependency(this.locationTable, new string[] { "PARENT_LOC_NAM" }, this.storageTable, new string[] { "STR_NAM" }, "");
        }

        void dgvcLocation_Enter(object sender, EventArgs e)
        {
            StorageStrictImp strimp = this.form.dgvStorageStrict.Rows[this.form.dgvStorageStrict.CurrentRow.Index].DataBoundItem as StorageStrictImp;
            // With a storage chosen, the lookup offers only that storage's locations; otherwise it
            // offers every location that has a storage in the company.
            if (!CompareFunctions.NullOrDbNull(strimp.STR_ID))
            {
                this.dgvcLocation.Requete = Location_Factory.GetRequestLocationForStorage(strimp.STR_ID.ToInt32(0));
            }
            else
            {
                this.dgvcLocation.Requete = Location_Factory.GetRequestLocationWithStorageForCompany(ValvoNia.Base.CurrentCompany.ID);
            }
        }

        void dgvcLocation_ValueChanged(object sender, EventArgs e)
        {
            StorageStrictImp strimp = this.form.dgvStorageStrict.Rows[this.form.dgvStorageStrict.CurrentRow.Index].DataBoundItem as StorageStrictImp;
            // When a location is picked while the row has no storage yet, the storage is filled in
            // from that location's STR_ID. An already chosen storage is never overwritten.
            if (CompareFunctions.NullOrDbNull(strimp.STR_ID))
            {
                if (!CompareFunctions.NullOrDbNull(strimp.LOC_ID))
                {
                    Location_Row loc_r = this.locationTable.FindPrimaryKey(strimp.LOC_ID);
                    if (loc_r != null)
                    {
                        strimp.STR_ID = loc_r.STR_ID;
                    }
                }
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.dgvStorageStrict.Load += new EventHandler(this.LoadData);
            this.form.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.form.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a new delegate works because delegates compare equal when they have
            // the same target and method.
            this.form.btnCancel.Click -= new EventHandler(this.btnCancel_Click);
            this.form.dgvStorageStrict.Load -= new EventHandler(this.LoadData);
            this.form.btnOK.Click -= new EventHandler(this.btnOK_Click);
        }

        private void Clean()
        {
            this.db.Clear();
            this.db = null;
        }
    }

    /// <summary>
    /// Grid row model: the two names come from the import and stay fixed, while STR_ID and LOC_ID
    /// are objects that can be null or DBNull until a storage or location is chosen.
    /// </summary>
    class StorageStrictImp : IEquatable<StorageStrictImp>
    {
        string sts_str_nam, sts_loc_nam;
        object str_id, loc_id;

        public string STS_STR_NAM
        {
            get { return sts_str_nam; }
            set { this.sts_str_nam = value; }
        }

        public string STS_LOC_NAM
        {
            get { return sts_loc_nam; }
            set { this.sts_loc_nam = value; }
        }

        public object STR_ID
        {
            get { return str_id; }
            set { this.str_id = value; }
        }

        public object LOC_ID
        {
            get { return loc_id; }
            set { this.loc_id = value; }
        }

        public StorageStrictImp(string stsStrNam, string stsLocNam)
        {
            sts_str_nam = stsStrNam;
            sts_loc_nam = stsLocNam;
        }

        /// <summary>
        /// Two rows are equal when both names match; the IDs are ignored, which is what lets
        /// LoadData skip duplicate pairs.
        /// </summary>
        public bool Equals(StorageStrictImp strimp)
        {
            return (this.STS_STR_NAM == strimp.STS_STR_NAM && this.STS_LOC_NAM == strimp.STS_LOC_NAM);
        }

    }
}
