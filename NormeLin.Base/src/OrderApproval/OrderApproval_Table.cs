/*
 * Describes the order approval table for Table<OrderApproval_Row>: one plain column, a two-column
 * key, then the standard columns, with saving routed to OrderApproval_Factory.Save and its shared
 * adapter.
 */
using ValvoNia.Base;

namespace NormeLin.Base.OrderApproval;

public class OrderApproval_Table : Table<OrderApproval_Row>
{
    public const string TABLE_NAME = "ORDER_APPROVAL";
    public const string ORD_ID = "ORD_ID";

    public OrderApproval_Table(SP_DataTable dt)
        : base(dt)
    {
    }

    public OrderApproval_Table()
    {
    }

    protected override void SetDescription()
    {
        nomTable = ed.azm(398089);
        CreateColumn(ed.azm(397547));
        CreateKey(ed.azm(397552), ed.azm(397563));
        CreateStandardColumn();
    }


    protected override void GoFactorySave()
    {
        OrderApproval_Factory.Save(this);
    }
}
