/*
 * Gives typed access to one BOOKING_MVT row. Each property reads and writes the underlying row by
 * its column name and exposes the value as object, so callers must cast it. SetDefaultValue seeds
 * a new movement as a manual input with a quantity of zero.
 */
using System.Data;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Stock;

namespace NormeLin.Base.StockBooking;

public class BookingMovement_Row : Row
{
    public object BOM_ID { get => this["BOM_ID"]; set => this["BOM_ID"] = value; }
    public object CPY_ID { get => this["CPY_ID"]; set => this["CPY_ID"] = value; }
    public object PRD_ID { get => this["PRD_ID"]; set => this["PRD_ID"] = value; }
    public object CNT_ID { get => this["CNT_ID"]; set => this["CNT_ID"] = value; }
    public object COM_ID { get => this["COM_ID"]; set => this["COM_ID"] = value; }
    public object NST_ID { get => this["NST_ID"]; set => this["NST_ID"] = value; }
    public object BOM_LEN { get => this["BOM_LEN"]; set => this["BOM_LEN"] = value; }
    public object BOM_WDT { get => this["BOM_WDT"]; set => this["BOM_WDT"] = value; }
    public object BOM_QTY { get => this["BOM_QTY"]; set => this["BOM_QTY"] = value; }
    public object STR_ID { get => this["STR_ID"]; set => this["STR_ID"] = value; }
    public object LOC_ID { get => this["LOC_ID"]; set => this["LOC_ID"] = value; }
    public object BOM_TYP { get => this["BOM_TYP"]; set => this["BOM_TYP"] = value; }
    public object BOM_ORI { get => this["BOM_ORI"]; set => this["BOM_ORI"] = value; }
    public object BOM_DAT { get => this["BOM_DAT"]; set => this["BOM_DAT"] = value; }
    /// <summary>
    /// These two names have no setter and are not among the columns BookingMovement_Table creates,
    /// so they are for reading only.
    /// </summary>
    public object COM_NAM => this["COM_NAM"];
    public object CNT_NAM => this["CNT_NAM"];

    public BookingMovement_Row(DataRow dtRow)
        : base(dtRow)
    {
    }

    public BookingMovement_Row(DataTable dt)
        : base(dt)
    {
    }

    public override void SetDefaultValue()
    {
        // Type and origin are stored as the text GetDescription returns for the enum member, not
        // as its numeric value, so any comparison against these columns must use the same text.
        this["BOM_TYP"] = StockMovementType.Input.GetDescription();
        this["BOM_ORI"] = StockMovementOrigin.Manual.GetDescription();
        this["BOM_QTY"] = 0;
    }
}
