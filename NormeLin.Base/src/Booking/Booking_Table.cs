
/*
 * Describes the BOOKING table for the generic Table base. SetDescription fills in the table name,
 * the id field, the key and the data columns, and GoFactorySave hands the table to Booking_Factory
 * for saving. The nested Description class repeats the table and field names as constants, so
 * callers can name columns without typing string literals.
 */
namespace NormeLin.Base.Booking;

public class Booking_Table : Table<Booking_Row>
{
    public Booking_Table(SP_DataTable dt)
        : base(dt)
    {
    }

    public Booking_Table()
    {
    }

    protected override void SetDescription()
    {
        nomTable = "BOOKING";
        sChampId = "BOO_ID";

        // The key is named here directly as BOO_ID, the same value assigned to sChampId just
        // above, so the two must change together.
        CreateKey("BOO_ID");
        CreateColumn("CPY_ID", "COM_ID", "CNT_ID", "STR_ID", "LOC_ID", "TRK_ID", "NES_ID", "PLO_ID", "STA_ID",
            "BOO_LEN", "BOO_WDT", "BOO_QTY", "BOO_STATE", "BOO_DAT", "BOO_ORG", "BOO_OPT_QTY", "BOO_CMT1",
            "BOO_CMT2", "BOO_CMT3");
        CreateAllStandardColumn();
    }

    protected override void GoFactorySave()
    {
        Booking_Factory.Save(this);
    }

    public static class Description
    {
        public const string Name = "BOOKING";

        /// <summary>
        /// These constants are separate from the CreateColumn list above, so adding a constant here
        /// does not create a column.
        /// </summary>
        public static class Fields
        {
            public const string BOO_ID = "BOO_ID";
            public const string CPY_ID = "CPY_ID";
            public const string COM_ID = "COM_ID";
            public const string CNT_ID = "CNT_ID";
            public const string STR_ID = "STR_ID";
            public const string LOC_ID = "LOC_ID";
            public const string TRK_ID = "TRK_ID";
            public const string NES_ID = "NES_ID";
            public const string PLO_ID = "PLO_ID";
            public const string STA_ID = "STA_ID";
            public const string BOO_LEN = "BOO_LEN";
            public const string BOO_WDT = "BOO_WDT";
            public const string BOO_QTY = "BOO_QTY";
            public const string BOO_STATE = "BOO_STATE";
            public const string BOO_DAT = "BOO_DAT";
            public const string BOO_ORG = "BOO_ORG";
            public const string BOO_OPT_QTY = "BOO_OPT_QTY";
            public const string BOO_DES = "BOO_DES";
            public const string BOO_CMT1 = "BOO_CMT1";
            public const string BOO_CMT2 = "BOO_CMT2";
            public const string BOO_CMT3 = "BOO_CMT3";
        }
    }
}
