/*
 * Gives typed access to one order approval row, each property reading and writing its column as an
 * untyped object through the Row indexer.
 */
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Base.OrderApproval;

public class OrderApproval_Row : Row
{
    public object ORD_ID { get => this[ed.azm(331643)]; set => this[ed.azm(331610)] = value; }

    public object USR_ID { get => this[ed.azm(331613)]; set => this[ed.azm(331568)] = value; }

    public object OAP_DATE { get => this[ed.azm(330893)]; set => this[ed.azm(330906)] = value; }

    public object USR_NAM { get => this[ed.azm(330859)]; set => this[ed.azm(330875)] = value; }

    public object USR_FNM { get => this[ed.azm(330819)]; set => this[ed.azm(330835)] = value; }

    public object USR_LOG { get => this[ed.azm(331177)]; set => this[ed.azm(331185)] = value; }

    public OrderApproval_Row(DataRow dtRow)
        : base(dtRow)
    {
    }

    public OrderApproval_Row(DataTable dt)
        : base(dt)
    {
    }

    /// <summary>
    /// New rows get no default values from this override, unlike OrderDetail_Row, which sets five
    /// columns to zero.
    /// </summary>
    public override void SetDefaultValue()
    {
    }
}
