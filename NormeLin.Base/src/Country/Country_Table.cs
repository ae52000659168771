/*
 * Typed table of Country_Row: SetDescription declares the table name, id field, key, one data
 * column and all standard columns, and GoFactorySave hands saving to Country_Factory.Save.
 */
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Base.Country
{
    public class Country_Table : Table<Country_Row>
    {
        /// <summary>
        /// Contient des informations d'un tableau Country
        /// </summary>
        public Country_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Country_Table()
        {
        }

        protected override void SetDescription()
        {
            base.nomTable = ed.azm(87209);
            base.sChampId = ed.azm(87225);
            base.CreateKey(new[] { ed.azm(87225) });
            base.CreateColumn(new[] { ed.azm(87192) });
            base.CreateAllStandardColumn();
        }

        protected override void GoFactorySave()
        {
            // Save writes with the factory's static adapter, which comes from the most recent
            // Country_Factory load rather than from this table.
            Country_Factory.Save(this);
        }

        #region Description

        public static class Description
        {
            public const string Name = @"COUNTRY";

            public static class Fields
            {
                public const string CTY_ID = @"CTY_ID";
                public const string CTY_NAM = @"CTY_NAM";
            }
        }

        #endregion
    }
}
