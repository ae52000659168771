/*
 * Describes the PRODUCT table: its sixteen data columns, PRD_ID key, standard columns and fixed
 * field lengths. Saving goes through Product_Factory. Before that, each modified product gets a
 * new Matprofupd row, in MatprofUpdTable, for every company that has none, but only when the
 * factory reports the product as used in a part. FindProduct builds a DataTable row filter from
 * all identifying values and returns the first matching row or null.
 */
using System.Data;

using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Company;
using NormeLin.Base.Treatment;

namespace NormeLin.Base.Product
{
    public class Product_Table : Table<Product_Row>
    {
        /// <summary>
        /// Column name used in FindProduct's filter for the family id compared with FAM_ID.
        /// </summary>
        public const string FFAM_ID = "FFAM_ID";

        /// <summary>
        /// Cache of all companies, loaded on the first save that meets a modified row and reused on
        /// later saves of this same instance, so companies added afterwards are not seen by it.
        /// </summary>
        private Company_Table CompanyRows;

        public Product_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public Product_Table()
            : base()
        {
        }



        #region Propriétés
        /// <summary>
        /// Each length property below returns a fixed constant; none reads column metadata.
        /// </summary>
        public int PRD_CODE_LENGTH
        {
            get
            {
                return 31;
            }
        }

        public int PRD_NAME_LENGTH
        {
            get
            {
                return 128;
            }
        }

        public int PRD_CLA_LENGTH
        {
            get
            {
                return 31;
            }
        }

        public int PRD_NRM_LENGTH
        {
            get
            {
                return 31;
            }
        }

        public int PRD_SPEC1_LENGTH
        {
            get
            {
                return 15;
            }
        }

        public int PRD_SPEC2_LENGTH
        {
            get
            {
                return 8;
            }
        }

        public int PRD_SPEC3_LENGTH
        {
            get
            {
                return 8;
            }
        }

        public int PRD_SPEC4_LENGTH
        {
            get
            {
                return 8;
            }
        }

        public int PRD_SPEC5_LENGTH
        {
            get
            {
                return 8;
            }
        }

        public int UNI_CAT_LENGTH
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Must be set before saving for OnBeforeSave to queue anything; when it is null no
        /// Matprofupd rows are created.
        /// </summary>
        public Matprofupd_Table MatprofUpdTable
        { get; set; }

        public Treatment_Table TreatmentTable
        { get; set; }
        #endregion

        #region Déclaration de la table
        /// <summary>
        /// Declares the PRD_ID key and also makes it the id field through sChampId.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "PRODUCT";

            CreateColumn("PRD_ID", "PRD_CODE", "PRD_NAME", "PRD_CLA", "PRD_NRM", "PRD_SPEC1", "PRD_SPEC2", "PRD_SPEC3", "PRD_SPEC4", "PRD_SPEC5", "UNI_CAT", "UNI_ID", "PRD_STATUS", "PRD_UNI_WEIGHT", "TRT_ID", "FFAM_ID");
            CreateKey("PRD_ID");
            CreateStandardColumn("USR_IDC", "USR_IDM", "DATC", "DATM");
            sChampId = "PRD_ID";
        }
        #endregion

        /// <summary>
        /// Name constants for the table and its fields, usable in place of literal strings.
        /// </summary>
        public static class Description
        {
            public const string Name = "PRODUCT";
            public static class Fields
            {
                public const string PRD_ID = "PRD_ID";
                public const string PRD_CODE = "PRD_CODE";
                public const string PRD_NAME = "PRD_NAME";
                public const string PRD_CLA = "PRD_CLA";
                public const string PRD_NRM = "PRD_NRM";
                public const string PRD_SPEC1 = "PRD_SPEC1";
                public const string PRD_SPEC2 = "PRD_SPEC2";
                public const string PRD_SPEC3 = "PRD_SPEC3";
                public const string PRD_SPEC4 = "PRD_SPEC4";
                public const string PRD_SPEC5 = "PRD_SPEC5";
                public const string UNI_CAT = "UNI_CAT";
                public const string UNI_ID = "UNI_ID";
                public const string PRD_STATUS = "PRD_STATUS";
                public const string PRD_UNI_WEIGHT = "PRD_UNI_WEIGHT";
                public const string TRT_ID = "TRT_ID";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }

        #region Functions

        protected override void GoFactorySave()
        {
            // Persistence is delegated wholly to the factory, which receives the whole table.
            Product_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            base.OnBeforeSave();
            // Holds the part-usage test result: -1 means not yet tested. It is kept across
            // companies and is cleared for each modified row.
            int intUsedInPart = -1;
            if (MatprofUpdTable != null)
            {
                foreach (Product_Row currentRow in this)
                {
                    // Only rows in the Modified state are examined; added, deleted and unchanged
                    // products never create Matprofupd rows.
                    if (currentRow.State == DataRowState.Modified)
                    {
                        intUsedInPart = -1;
                        if (CompanyRows == null)
                            CompanyRows = Company_Factory.GetAll();
                        foreach (Company_Row companyRow in CompanyRows)
                        {
                            // A company is skipped when a Matprofupd row for this product and
                            // company already exists in the table, so a product never gets a
                            // second row for the same company here.
                            if (MatprofUpdTable.FindPrdIdCpyId(currentRow.PRD_ID.ToInt32(0), companyRow.CPY_ID.ToInt32(0)) == null)
                            {
                                // The part-usage query runs at most once per modified row, and
                                // only if some company lacks a row. A result of 0 is not below 0,
                                // so it is not queried again for the remaining companies.
                                if (intUsedInPart < 0)
                                {
                                    intUsedInPart = Product_Factory.TestProductUseInPart(currentRow.PRD_ID.ToInt32(0));
                                }
                                // Example: three companies, a row exists for the first only, and
                                // the test returns 2. The second and third companies then each get
                                // a new row; a result of 0 would create none.
                                if (intUsedInPart > 0)
                                {

                                    Matprofupd_Row factoryRow = new Matprofupd_Row(MatprofUpdTable.GetTable());
                                    factoryRow.PRD_ID = currentRow.PRD_ID;
                                    // MPU_PDS is set to 1 only when UNI_ID is among the changed
                                    // fields; otherwise it keeps the new row's default.
                                    if (IsFieldUpdate(currentRow.DataRow, "UNI_ID"))
                                    {
                                        factoryRow.MPU_PDS = 1;
                                    }
                                    factoryRow.CPY_ID = companyRow.CPY_ID;
                                    MatprofUpdTable.NewRow(factoryRow);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Fonctions de recherche
        public Product_Row FindProduct(string PRD_NAME, string PRD_CODE, string PRD_CLA, int? TRT_ID, string PRD_NRM, int FAM_ID)
        {
                // A missing TRT_ID must be matched with IS NULL, because "= null" matches no row
                // in a DataTable filter. String values are quoted in the filter, after
                // StringToRowFilter has doubled their quotes.
                string csFilter = "PRD_NAME ='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(PRD_NAME) + "' AND PRD_CODE ='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(PRD_CODE) + "' AND PRD_CLA ='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(PRD_CLA) + "' AND " + (!TRT_ID.HasValue ? "TRT_ID IS NULL" : "TRT_ID = " + TRT_ID) + " AND PRD_NRM = '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(PRD_NRM) + "' AND " + FFAM_ID + " = " + FAM_ID;
            // SelectDataRows may return several rows; only the first is used, so callers get no
            // signal of duplicates.
            DataRow[] rows = SelectDataRows(csFilter);
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as Product_Row;
            }
            else
                return null;
        }
        #endregion
    }
}
