/*
 * Wraps one data row of the license agreement table, exposes its SID column as an untyped
 * property, and adds no default values when a row is created.
 */
using System;
namespace NormeLin.Base.License_Agreement
{
    public class License_Agreement_Row : Row
    {
        #region SP_Add Attribute


        public object LIA_SID
        {
            get
            {
                return this[ed.azm(204568)];
            }
            set
            {
                this[ed.azm(204000)] = value;
            }
        }

        #endregion


        public License_Agreement_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {

        }

        public License_Agreement_Row(System.Data.DataTable dt)
            : base(dt)
        {

        }
        #region Méthodes


        /// <summary>
        /// Leaves every column as the underlying row created it.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion

    }
}
