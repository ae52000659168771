/*
 * Describes the NESTDET_WS_TOOL table to the base Table class: its name, its key, its audit
 * columns and its data columns. Saving is handed to Nestdet_Ws_Tool_Factory. The Description
 * constants keep the column names in one place, so SetDescription and any query code share the
 * same strings.
 */
using NormeLin;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Nestdet_Ws_Tool
{
    public class Nestdet_Ws_Tool_Table : Table<Nestdet_Ws_Tool_Row>
    {
        public Nestdet_Ws_Tool_Table(SP_DataTable dt) :
            base(dt)
        { }
        public Nestdet_Ws_Tool_Table() :
            base()
        { }
        /// <summary>
        /// Builds the column layout that the base table works with. The constant NED_ID holds the
        /// column name NWT_NED_ID, so code should use the constant rather than assume the name.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable               = Description.Name;
            base.CreateKey       (Description.Fields.NWT_ID);
            // The creation and modification date columns are passed as literals equal to
            // Fields.DATC and Fields.DATM, so changing those constants does not change this call.
            base.CreateStandardColumn(Description.Fields.USR_IDC, Description.Fields.USR_IDM, "DATC", "DATM");
            sChampId               = Description.Fields.NWT_ID;
            base.CreateColumn    (Description.Fields.NED_ID, 
                                  Description.Fields.NWT_NAM, 
                                  Description.Fields.NWT_TYP, 
                                  Description.Fields.NWT_DES, 
                                  Description.Fields.NWT_QTY);
        }
        protected override void GoFactorySave()
        {
            Nestdet_Ws_Tool_Factory.Save(this);
        }

        public static class Description
        {
            public const string Name = "NESTDET_WS_TOOL";

            public static class Fields
            {
                public const string NWT_ID = "NWT_ID";
                public const string NED_ID = "NWT_NED_ID";
                public const string NWT_NAM = "NWT_NAM";
                public const string NWT_TYP = "NWT_TYP";
                public const string NWT_DES = "NWT_DES";
                public const string NWT_QTY = "NWT_QTY";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
            }

            /// <summary>
            /// Column names that SetDescription does not register as table columns.
            /// </summary>
            public static class AdditionnalFields
            {
                public const string NED_GUID = "NED_GUID";                

                public const string WS_ID = "WS_ID";
            }

        }
    } 
    
}
