/*
 * Describes PRODUCT_STRICT for the generic Table base and saves through Product_Strict_Factory.
 * Unlike the other tables here, it sets sChampId to an empty string, and its constructors leave
 * that field alone. FindPrdsName returns the first row whose PRD_STC_NAM equals the given name.
 */
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Product_Strict
{
    public class Product_Strict_Table : Table<Product_Strict_Row>
    {
        public static class Description
        {
            public const string Name = "PRODUCT_STRICT";
            public static class Fields
            {
                public const string PRD_STC_LINTYP = "PRD_STC_LINTYP";
                public const string PRD_STC_NAM = "PRD_STC_NAM";
                public const string PRD_STC_DES = "PRD_STC_DES";
                public const string PRD_STC_ID = "PRD_STC_ID";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }
        }

        #region CONSTRUCTORS
        public Product_Strict_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public Product_Strict_Table()
            : base()
        {
        }
        #endregion CONSTRUCTORS

        /// <summary>
        /// Declares the key PRD_STC_ID, the data column PRD_STC_LINTYP and the four audit columns.
        /// It then sets sChampId to empty, so no single id field is named.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;
            CreateKey(new string[] { Description.Fields.PRD_STC_ID });
            CreateColumn(new string[] { Description.Fields.PRD_STC_LINTYP });
            CreateStandardColumn(new string[] { Description.Fields.DATC, Description.Fields.DATM, Description.Fields.USR_IDC, Description.Fields.USR_IDM });
            sChampId = "";
        }

        protected override void GoFactorySave()
        {
            Product_Strict_Factory.Save(this);
        }

        /// <summary>
        /// The name is escaped by StringToRowFilter and quoted inside the filter. With several
        /// matches the first is returned, and no match gives null.
        /// </summary>
        public Product_Strict_Row FindPrdsName(string name)
        {
            System.Data.DataRow[] rows = SelectDataRows("PRD_STC_NAM = '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(name) + "'");
            if (rows.Length > 0)
            {
                return rows[0].ToSpRow() as Product_Strict_Row;
            }

            return null;
        }
    }
}
