/*
 * Describes the orders table as a typed Table of Order_Row. The constructor taking an SP_DataTable
 * wraps data that is already loaded, and the parameterless one builds an empty instance.
 * SetDescription sets the table name, a key column, the standard columns and 31 further columns.
 * GoFactorySave hands the whole table to Order_Factory.Save. The nested Description class holds
 * the table and column names as compile-time string constants, so code can use them without an
 * instance.
 */
using ValvoNia.Base;

namespace NormeLin.Base.Order;

public class Order_Table : Table<Order_Row>
{
    public Order_Table(SP_DataTable dt) : base(dt)
    {

    }

    public Order_Table() { }


    protected override void SetDescription()
    {
        nomTable = ed.azm(331193);
        // The key and sChampId below both receive the name from ed.azm(331136), so the identifier
        // field and the key column are the same column. Changing one argument without the other
        // would split them.
        CreateKey(ed.azm(331136));
        CreateAllStandardColumn();
        // Adds 31 columns in one call. With the key, that makes 32 names, the same count as the
        // constants in Description.Fields.
        CreateColumn(ed.azm(331147), ed.azm(331154), ed.azm(331157), ed.azm(331164), ed.azm(331111), ed.azm(331118), ed.azm(331132), ed.azm(331088), ed.azm(331046), ed.azm(331059), ed.azm(331070), ed.azm(331023), ed.azm(331034), ed.azm(330467), ed.azm(330481), ed.azm(330494), ed.azm(330447), ed.azm(330276), ed.azm(330292), ed.azm(330245), ed.azm(329773), ed.azm(329734), ed.azm(330211), ed.azm(332534), ed.azm(340640), ed.azm(340582), ed.azm(343881), ed.azm(344125), ed.azm(353246), ed.azm(353083), ed.azm(352462));
        sChampId = ed.azm(331136);
    }


    /// <summary>
    /// Saving goes through Order_Factory with this whole table, so that factory decides which rows
    /// are written.
    /// </summary>
    protected override void GoFactorySave()
    {
        Order_Factory.Save(this);
    }

    /// <summary>
    /// Name and Fields are const strings, so they are fixed at compile time and need no table
    /// instance.
    /// </summary>
    public static class Description
    {
        public const string Name = "ORDERS";

        public static class Fields
        {
            public const string ORD_ID = "ORD_ID";
            public const string CPY_ID = "CPY_ID";
            public const string SUP_ID = "SUP_ID";
            public const string COM_ID = "COM_ID";
            public const string CNT_ID = "CNT_ID";
            public const string CON_ID = "CON_ID";
            public const string ORD_ADR_LIVRAISON = "ORD_ADR_LIVRAISON";
            public const string ORD_ADR_FACTURATION = "ORD_ADR_FACTURATION";
            public const string ORD_DATE_CREATION = "ORD_DATE_CREATION";
            public const string ORD_DATE_DLV = "ORD_DATE_DLV";
            public const string ORD_STATUS = "ORD_STATUS";
            public const string ORD_TOTAL_WEIGHT = "ORD_TOTAL_WEIGHT";
            public const string ORD_NUMBER = "ORD_NUMBER";
            public const string ORD_CMT1 = "ORD_CMT1";
            public const string ORD_CMT2 = "ORD_CMT2";
            public const string ORD_CMT3 = "ORD_CMT3";
            public const string ORD_TOTAL_AMOUNT = "ORD_TOTAL_AMOUNT";
            public const string ORD_PRD = "ORD_PRD";
            public const string ORD_APR = "ORD_APR";
            public const string ORD_REF_SUPPLIER = "ORD_REF_SUPPLIER";
            public const string ORD_SHIP_MOD = "ORD_SHIP_MOD";
            public const string ORD_PAYEMENT = "ORD_PAYEMENT";
            public const string ORD_PROP_TYPE = "ORD_PROP_TYPE";
            public const string ORD_PROP_THK_TOLERANCE = "ORD_PROP_THK_TOLERANCE";
            public const string ORD_PROP_SURFACE_STATE = "ORD_PROP_SURFACE_STATE";
            public const string ORD_PROP_SUPPLY_STATUS = "ORD_PROP_SUPPLY_STATUS";
            public const string ORD_PROP_MATERIAL_QUALITY = "ORD_PROP_MATERIAL_QUALITY";
            public const string ORD_PROP_EXE_CLASS = "ORD_PROP_EXE_CLASS";
            public const string ORD_PROP_PLANARITY_TOLERANCE = "ORD_PROP_PLANARITY_TOLERANCE";
            public const string ORD_PROP_TEST_CERTIFICATE = "ORD_PROP_TEST_CERTIFICATE";
            public const string ORD_PROP_MATERIAL_IDENTIFICATION = "ORD_PROP_MATERIAL_IDENTIFICATION";
            public const string ORD_PROP_OTHER = "ORD_PROP_OTHER";
        }
    }
}
