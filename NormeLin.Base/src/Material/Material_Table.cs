/*
 * Maps the MATERIAL table, with key MAT_ID and name, density, description, scope, type and code
 * columns, onto Material_Row objects, and saves it through Material_Factory. Before a save, each
 * modified row whose density changed gets a Matprofupd_Row for every company that has none for
 * that material yet, but only when the material is used in parts or offcuts. Materials can be
 * looked up by name. UpdateWithCam3D copies Cam3D base-data materials in by name, adding or
 * overwriting rows and reporting whole-percent progress.
 */
using System;
using System.Linq;
using System.Data;
using System.ComponentModel;


using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Properties;
using Core = ValvoNia.Base;
using ValvoNia.Cad.Cam3D;

namespace NormeLin.Base.Material
{
    public class Material_Table : NormeLin.Table<NormeLin.Base.Material.Material_Row>
    {
        /// <summary>
        /// Must be assigned from outside before saving; while it is null, OnBeforeSave does only
        /// the base work.
        /// </summary>
        private NormeLin.Base.Matprofupd.Matprofupd_Table matprofUpdTable;
        /// <summary>
        /// Loaded lazily with Company_Factory.GetAll on the first density change and then reused
        /// for every later save of this instance.
        /// </summary>
        private NormeLin.Base.Company.Company_Table companies;

        #region Description of table
        /// <summary>Description of table</summary>
        public static class Description
        {
            public const string Name = "MATERIAL";
            /// <summary name="Fields">All fields of table</summary>
            public static class Fields
            {
                ///<summary name="MAT_ID">material ID</summary>
                public const string MAT_ID = "MAT_ID";
                ///<summary name="MAT_NAM">material name</summary>
                public const string MAT_NAM = "MAT_NAM";
                ///<summary name="MAT_DENS">Density</summary>
                public const string MAT_DENS = "MAT_DENS";
                ///<summary name="MAT_DES">Description</summary>
                public const string MAT_DES = "MAT_DES";
                ///<summary name="MAT_SCOPE">Material scope</summary>
                public const string MAT_SCOPE = "MAT_SCOPE";
                ///<summary name="MAT_TYP_ID">Material type (like steel, aluminium...)</summary>
                public const string MAT_TYP_ID = "MAT_TYP_ID";
                ///<summary name="MAT_COD">Material code</summary>
                public const string MAT_COD = "MAT_COD";
            }
        }
        #endregion

        /// <summary>property matprofupdtable</summary>
        public NormeLin.Base.Matprofupd.Matprofupd_Table MatprofUpdTable 
        {
            get { return matprofUpdTable; }
            set { matprofUpdTable = value; }
        }

        /// <summary>Constructor</summary>
        /// <param name = "dt">Table</param>
        public Material_Table(SP_DataTable dt) : base(dt){}

        /// <summary>Constructor</summary>
        public Material_Table() {}

        /// <summary>Length of name</summary>
        public int MAT_NAM_LENGTH { get { return 31; } }
        /// <summary>length of description </summary>
        public int MAT_DES_LENGTH { get { return 31; } }


        /// <summary>initializes table with description</summary>
        protected override void SetDescription()
        {
            this.nomTable = Material_Table.Description.Name;

            // The key column must be named before CreateKey, which receives the same field.
            this.sChampId = Material_Table.Description.Fields.MAT_ID;
            base.CreateAllStandardColumn();
            base.CreateKey(new string[] { Material_Table.Description.Fields.MAT_ID });
            base.CreateColumn(new string[] { Material_Table.Description.Fields.MAT_NAM,
                Material_Table.Description.Fields.MAT_DENS, Material_Table.Description.Fields.MAT_DES,
                Material_Table.Description.Fields.MAT_SCOPE, Material_Table.Description.Fields.MAT_TYP_ID,Material_Table.Description.Fields.MAT_COD});
        }

        /// <summary>Saves</summary>
        protected override void GoFactorySave()
        {
            Material_Factory.Save(this);
        }

        /// <summary>Records profile updates for modified materials in use before saving</summary>
        protected override void OnBeforeSave()
        {
            base.OnBeforeSave();

            // -1 means usage not yet tested, 0 means unused, above 0 means in use.
            int materialused = -1;

            if (MatprofUpdTable != null)
            {

                foreach (Material_Row material in this)
                {
                    // Only a changed density on a row already marked Modified counts; new rows
                    // are skipped.
                    if (IsFieldUpdate(material.DataRow, Material_Table.Description.Fields.MAT_DENS))
                        if (material.State == DataRowState.Modified)
                        {
                            // Reset for each material so that usage is tested again for each
                            // changed row and not carried over from the previous one.
                            materialused = -1;

                            if (companies == null)
                                companies = Company.Company_Factory.GetAll(null);
                            foreach (NormeLin.Base.Company.Company_Row company in companies)
                            {
                                // Companies that already have an update entry for this material
                                // are skipped, so a second save adds no duplicate.
                                if (this.MatprofUpdTable.FindMatIdCpyId(material.MAT_ID.ToInt32(0), company.CPY_ID.ToInt32(0)) == null)
                                {
                                    // The part test runs once per material. If it returns 0, the
                                    // offcut test replaces it, and because 0 is not below -1's
                                    // threshold, the offcut test runs again for each later company
                                    // while the result stays 0.
                                    if (materialused < 0)
                                        materialused = Material_Factory.TestMaterialUseInPart(System.Convert.ToInt32(material.MAT_ID), null);
                                    if (materialused == 0)
                                        materialused = Material_Factory.TestMaterialUseInOffcut(Convert.ToInt32(material.MAT_ID), null);
                                    // Example: a material found in 2 parts gives materialused 2,
                                    // so every company without an entry gets a row with MPU_PDS
                                    // set to 1.
                                    if (materialused > 0)
                                    {
                                        Matprofupd.Matprofupd_Row maj = new Matprofupd.Matprofupd_Row(this.MatprofUpdTable.GetTable());
                                        maj.MAT_ID = material.MAT_ID;
                                        maj.CPY_ID = company.CPY_ID;
                                        maj.MPU_PDS = 1;
                                        this.MatprofUpdTable.NewRow(maj);
                                    }
                                }
                            }
                        }
                };
            }
        }

        /// <summary>Find rows with certain name</summary>
        /// <param name="name">name</param>
        /// <returns>Datarow found</returns>
        public Material_Row FindName(string name)
        {
            // The name goes through StringToRowFilter before being quoted into the filter. If
            // several rows share the name, only the first one found is returned.
            DataRow[] rows = base.SelectDataRows(Material_Table.Description.Fields.MAT_NAM + "='" + StringFunctions.StringToRowFilter(name) + "'");

            if (rows.Length > 0)
                return rows[0].ToSpRow() as Material_Row;

            return null;
        }

        public void UpdateWithCam3D(Cam3D cam3D,ProgressChangedEventHandler progressHandler)
        {
            int maxProgress = 0;
            int progress=0;
            int i = 0;

            foreach (ValvoNia.Cad.Cam3D.BaseData.Material material3D in cam3D.BaseData.Materials)
            {
                // Formatting and trimming here makes the lookup compare against names in the same
                // form as those this method stores.
                string materialName = material3D.Name.FormatStringName(MAT_NAM_LENGTH, true).Trim();

                if (progressHandler != null)
                {
                    // i counts materials only when a handler exists, since it serves only the
                    // progress figure.
                    i++;

                    // Example: with 3 materials the percentages are 33, 66 and 100. With 300, the
                    // handler fires only when the whole percent rises, so i=1 and i=2 (0%) report
                    // nothing. An empty list never enters the loop, so the division never sees a
                    // zero count.
                    maxProgress = (i * 100 / cam3D.BaseData.Materials.Count);
                    if (progress < maxProgress)
                    {
                        progress = maxProgress;
                        progressHandler(this,new ProgressChangedEventArgs(progress, material3D.Name));
                    }
                }

                Material_Row material = FindName(materialName);
               
                // A new row gets the formatted name, description and density. MAT_ID is not set in
                // this method.
                if (material == null)
                {
                    material = new Material_Row(GetTable());
                    material.MAT_NAM = materialName;
                    material.MAT_DES = material3D.Description;
                    material.MAT_DENS = material3D.Density;
                    NewRow(material);
                   
                }
                else
                {
                    // For a match only description and density are overwritten; the stored name,
                    // scope, type and code stay as they are.
                    material.MAT_DES = material3D.Description;
                    material.MAT_DENS = material3D.Density;
                }
            }
        }
    }
}
