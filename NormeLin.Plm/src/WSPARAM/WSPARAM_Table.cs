/*
 * Holds WSPARAM rows, declares their key and columns, hands saving to WSPARAM_Factory, and looks
 * up one parameter value by id and name. The lookup uses the primary-key index when the key
 * matches, and a row filter otherwise.
 */
using NormeLin;
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.WSPARAM
{
    /// <summary>
    /// Table WSPARAM auto-générée par SpClassGenerator
    /// </summary>
    public class WSPARAM_Table : Table<WSPARAM_Row>
    {


        /// <summary>
        /// Construction de la classe de type  WSPARAM 
        /// </summary>
        /// <param name="dt"></param>
        public WSPARAM_Table(SP_DataTable dt) : base(dt)
        {
          sChampId = "";
        }


        public WSPARAM_Table()
        {
            sChampId = "";
        }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(220485);
            
            // The key has two columns, so each key lookup needs two values in this order.
            base.CreateKey(new String[]{lm.iwe(221685),lm.iwe(222099)});
            base.CreateStandardColumn(new String[]{lm.iwe(220500),lm.iwe(220457),lm.iwe(220274),lm.iwe(220224)});
            base.CreateColumn(new String[]{lm.iwe(222055),lm.iwe(222077),lm.iwe(222040),lm.iwe(221977)});
          sChampId = "";
        }

        /// <summary>
        /// Sauvegarde en base
        /// </summary>
        protected override void GoFactorySave()
        {
            WSPARAM_Factory.Save(this);
        }

        public object GetParameterValue(int wsId, string paramName, WsParamType paramType)
        {
            WSPARAM_Row fp = null;
            if (base.GetTable().PrimaryKey != null
                && base.GetTable().PrimaryKey.Length == 2
                && base.GetTable().PrimaryKey[0].ColumnName == lm.iwe(221896)
                && base.GetTable().PrimaryKey[1].ColumnName == lm.iwe(222901))
            {
                // Values follow key column order: the id first, then the name.
                fp = base.FindPrimaryKey(new object[] { wsId, paramName });
            }
            else
            {
                // The name is escaped before it goes into the filter text, so quotes in it do not
                // break the filter.
                DataRow[] rows = base.SelectDataRows(string.Format(lm.iwe(222873), wsId, paramName.StringToRowFilter()));
                // Zero or several matches leave fp null, so the result becomes DBNull.
                if (rows.Length == 1) fp = rows[0].ToSpRow<WSPARAM_Row>();
            }
            // The row converts the stored value according to paramType.
            if (fp != null) return fp.GetValue(paramType);

            // DBNull.Value, not null, signals that no row was found.
            return DBNull.Value;
        }
    }
}
