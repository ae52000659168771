/*
 * Gives typed access to one order detail row through the Row indexer. The first eighteen
 * properties map stored columns for both reading and writing. The other nine check ContainProperty
 * first and yield DBNull.Value when the column is absent. This lets the same row type serve
 * queries that return those extra columns and queries that do not. SetDefaultValue gives five
 * columns a starting value of zero for new rows.
 */
using System;
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Base.OrderDetail;

/// <summary>
/// The debugger shows the id, order id, number, quantity and PUD_ID. The display string is built
/// with nameof, so renaming a property updates it.
/// </summary>
[System.Diagnostics.DebuggerDisplay(nameof(ODT_ID) + "={" + nameof(ODT_ID) + "}, " + nameof(ORD_ID) + "={" + nameof(ORD_ID) + "}, " + nameof(ODT_NUMBER) + "={" + nameof(ODT_NUMBER) + "}, " + nameof(ODT_QTY) + "={" + nameof(ODT_QTY) + "}, " + nameof(PUD_ID) + "={" + nameof(PUD_ID) + "}")]
public class OrderDetail_Row : Row
{
    public object ODT_ID { get => this[ed.azm(456944)]; set => this[ed.azm(456878)] = value; }

    public object ORD_ID { get => this[ed.azm(456881)]; set => this[ed.azm(456888)] = value; }

    public object STA_ID { get => this[ed.azm(456835)]; set => this[ed.azm(456842)] = value; }

    public object ODT_NUMBER { get => this[ed.azm(456845)]; set => this[ed.azm(456809)] = value; }

    public object ODT_QTY { get => this[ed.azm(456820)]; set => this[ed.azm(457208)] = value; }

    public object ODT_STATUS { get => this[ed.azm(457152)]; set => this[ed.azm(457167)] = value; }

    public object ODT_LENGTH { get => this[ed.azm(457178)]; set => this[ed.azm(457121)] = value; }

    public object ODT_WIDTH { get => this[ed.azm(456975)]; set => this[ed.azm(456981)] = value; }

    public object ODT_WEIGHT { get => this[ed.azm(394973)]; set => this[ed.azm(394937)] = value; }

    public object ODT_TEXT { get => this[ed.azm(394884)]; set => this[ed.azm(394892)] = value; }

    public object ODT_PRICE_UNIT { get => this[ed.azm(394900)]; set => this[ed.azm(394855)] = value; }

    public object UNI_ID { get => this[ed.azm(394870)]; set => this[ed.azm(394873)] = value; }

    public object ODT_AMOUNT { get => this[ed.azm(394816)]; set => this[ed.azm(394831)] = value; }

    public object PUD_ID { get => this[ed.azm(394842)]; set => this[ed.azm(394845)] = value; }

    public object CNT_ID { get => this[ed.azm(394788)]; set => this[ed.azm(394799)] = value; }

    public object COM_ID { get => this[ed.azm(394806)]; set => this[ed.azm(394809)] = value; }

    public object ODT_PRD { get => this[ed.azm(394752)]; set => this[ed.azm(394760)] = value; }

    public object ODT_ADDITIONAL_COST { get => this[ed.azm(394768)]; set => this[ed.azm(395237)] = value; }

    /// <summary>
    /// A missing column yields DBNull.Value rather than an exception, so callers need to test for
    /// DBNull rather than null.
    /// </summary>
    public object ORD_NUMBER => ContainProperty(ed.azm(395262)) ? this[ed.azm(395262)] : DBNull.Value;

    public object ORD_STATUS => ContainProperty(ed.azm(395205)) ? this[ed.azm(395205)] : DBNull.Value;

    public object STA_NAM => ContainProperty(ed.azm(393814)) ? this[ed.azm(393814)] : DBNull.Value;

    /// <summary>
    /// This is the only guarded property with a setter. When the checked column is absent, the
    /// assignment is dropped without error. The setter checks and writes a name obtained separately
    /// from the one the getter uses.
    /// </summary>
    public object DLD_QTY { get => ContainProperty(ed.azm(399258)) ? this[ed.azm(399258)] : DBNull.Value; set { if (ContainProperty(ed.azm(399202))) { this[ed.azm(399202)] = value; } } }

    public object UNI_NAME => ContainProperty(ed.azm(399210)) ? this[ed.azm(399210)] : DBNull.Value;

    public object UNI_CAT => ContainProperty(ed.azm(399219)) ? this[ed.azm(399219)] : DBNull.Value;

    public object UNI_COEF => ContainProperty(ed.azm(399227)) ? this[ed.azm(399227)] : DBNull.Value;

    public object CNT_NAM => ContainProperty(ed.azm(399168)) ? this[ed.azm(399168)] : DBNull.Value;

    public object COM_NAM => ContainProperty(ed.azm(398192)) ? this[ed.azm(398192)] : DBNull.Value;

    public OrderDetail_Row(DataRow dtRow)
        : base(dtRow)
    {
    }

    public OrderDetail_Row(DataTable dt)
        : base(dt)
    {
    }

    /// <summary>
    /// Sets five columns to 0 for new rows. Properties not set here keep whatever the base Row
    /// provides.
    /// </summary>
    public override void SetDefaultValue()
    {
        this[ed.azm(398200)] = 0;
        this[ed.azm(398144)] = 0;
        this[ed.azm(398152)] = 0;
        this[ed.azm(398167)] = 0;
        this[ed.azm(398114)] = 0;
    }
}
