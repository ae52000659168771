/*
 * Backs the smart-tag panel of ShippingStatusControl with a header and two property items. Status
 * and ButtonChecked pass reads and writes straight through to the control.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Jalvavel.Forms.Plm.Ship;

public class ShippingStatusControlDesignerActionList : DesignerActionList
{
    private ShippingStatusControl taltanor;

    public ShippingStatusControl.ShippingStatus Status
    {
        get
        {
            return taltanor.Status;
        }
        set
        {
            taltanor.Status = value;
        }
    }

    public bool ButtonChecked
    {
        get
        {
            return taltanor.ButtonChecked;
        }
        set
        {
            taltanor.ButtonChecked = value;
        }
    }

    public ShippingStatusControlDesignerActionList(IComponent component)
        : base(component)
    {
        taltanor = component as ShippingStatusControl;
    }

    public override DesignerActionItemCollection GetSortedActionItems()
    {
        // Each DesignerActionPropertyItem names a public property of this list, which the panel
        // finds by reflection. The first item passes the same string as both member name and
        // display text.
        return new DesignerActionItemCollection { new DesignerActionHeaderItem(global::aps.aicm(232553)), new DesignerActionPropertyItem(global::aps.aicm(232513), global::aps.aicm(232513)), new DesignerActionPropertyItem(global::aps.aicm(232540), global::aps.aicm(232626)) };
    }
}
