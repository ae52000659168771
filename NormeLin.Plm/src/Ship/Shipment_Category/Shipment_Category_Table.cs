/*
 * The Shipment_Category table is described to the base Table class: its name, four data columns,
 * the SHP_CAT_ID key and id field, and its standard columns. GoFactorySave sends the table back to
 * Shipment_Category_Factory.Save. The nested Description class repeats the four column names and
 * adds DATC, DATM, USR_IDC and USR_IDM, which CreateColumn does not list.
 */
namespace NormeLin.Plm.Ship.Shipment_Category
{
    using NormeLin;
    using Jalvavel.Logic;
    using NormeLin.Base;
    using ZalneBex.Enums;
    using System.Data.Common;
    using Jalvavel.Fnc;
    using Jalvavel.Logic.Objects;

    public class Shipment_Category_Table : Table<Shipment_Category_Row>
    {
        // Names of the columns the rows read; each is the name of the same spelling.
        public const string SHP_CAT_ID = "SHP_CAT_ID";
        public const string SHP_CAT_NAM = "SHP_CAT_NAM";
        public const string SHP_CAT_DES = "SHP_CAT_DES";
        public const string SHP_COLOR = "SHP_COLOR";

        /// <summary>
        /// Wraps a result that a factory read produced and sets the id field after the base
        /// constructor has run.
        /// </summary>
        public Shipment_Category_Table(SP_DataTable dt) : base(dt)
        {
            sChampId = "SHP_CAT_ID";
        }
        public Shipment_Category_Table()
        {

            sChampId = "SHP_CAT_ID";
        }

        protected override void SetDescription()
        {
            nomTable = "Shipment_Category";
            sChampId = "SHP_CAT_ID";
            CreateColumn(new string[] { "SHP_CAT_ID", "SHP_CAT_NAM", "SHP_CAT_DES", "SHP_COLOR" });
            // The key and the id field are the same single column.
            CreateKey(new string[] { "SHP_CAT_ID"});
            
            CreateStandardColumn(true, true, true, true);
            
        }

        /// <summary>
        /// The save goes through the factory's shared static adapter, not through one held by this
        /// table.
        /// </summary>
        protected override void GoFactorySave()
        {
            Shipment_Category_Factory.Save(this);
        }




        public static class Description
        {

            public const string Name = "Shipment_Category";

            public static class Fields
            {

                public const string SHP_CAT_ID = "SHP_CAT_ID";
                public const string SHP_CAT_NAM = "SHP_CAT_NAM";
                public const string SHP_CAT_DES = "SHP_CAT_DES";
                public const string SHP_COLOR = "SHP_COLOR";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";



            }


        }


    }

}
