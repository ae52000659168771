/*
 * Describes the BOOKING_MVT table for the generic Table base and exposes its table and column
 * names as constants. SetDescription declares the key and the columns, and GoFactorySave routes
 * saving to BookingMovement_Factory.Save.
 */
using ZalneBex.Enums.Stock;

namespace NormeLin.Base.StockBooking;

public class BookingMovement_Table : Table<BookingMovement_Row>
{
    public const string TABLE_NAME = "BOOKING_MVT";
    public const string TABLE_ID = "BOM_ID";
    public const string PRD_ID = "PRD_ID";
    public const string CPY_ID = "CPY_ID";
    public const string CNT_ID = "CNT_ID";
    public const string COM_ID = "COM_ID";
    public const string NST_ID = "NST_ID";
    public const string BOM_LEN = "BOM_LEN";
    public const string BOM_WDT = "BOM_WDT";
    public const string BOM_QTY = "BOM_QTY";
    public const string BOM_DAT = "BOM_DAT";
    public const string STR_ID = "STR_ID";
    public const string LOC_ID = "LOC_ID";
    public const string BOM_TYP = "BOM_TYP";
    public const string BOM_ORI = "BOM_ORI";

    public BookingMovement_Table(SP_DataTable dt)
        : base(dt)
    {
    }

    public BookingMovement_Table()
    {
    }

    protected override void SetDescription()
    {
        // These names are literals, not the constants above, so changing a constant's value does
        // not change the columns created here.
        nomTable = "BOOKING_MVT";
        sChampId = "BOM_ID";
        CreateKey();
        CreateColumn("PRD_ID", "CPY_ID", "CNT_ID", "COM_ID", "NST_ID", "BOM_LEN", "BOM_WDT", "BOM_QTY",
            "BOM_DAT", "STR_ID", "LOC_ID", "BOM_TYP", "BOM_ORI");
        CreateAllStandardColumn();
    }

    protected override void GoFactorySave()
    {
        // No connection is passed, so the save always goes through ConnexionManager.Default,
        // whatever connection the table was loaded with.
        BookingMovement_Factory.Save(this);
    }
}
