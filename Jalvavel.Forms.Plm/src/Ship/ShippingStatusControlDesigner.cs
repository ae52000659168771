/*
 * Supplies design-time behaviour for ShippingStatusControl. It builds a smart-tag action list on
 * first request, makes the control's WorkingArea a nested design surface that accepts dropped
 * controls, and accepts any non-null child control or designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Jalvavel.Forms.Plm.Ship;

public class ShippingStatusControlDesigner : ParentControlDesigner
{
    private DesignerActionListCollection dal;

    public override DesignerActionListCollection ActionLists
    {
        get
        {
            // The collection is built once and cached in dal, so every later request returns the
            // same action list.
            if (dal == null)
            {
                ShippingStatusControlDesignerActionList value = new ShippingStatusControlDesignerActionList(base.Control);
                dal = new DesignerActionListCollection();
                dal.Add(value);
            }
            return dal;
        }
    }

    public override void Initialize(IComponent component)
    {
        base.Initialize(component);
        // The type check guards the cast, so other control types get no nested design surface.
        if (Control is ShippingStatusControl)
        {
            // This runs after base.Initialize because Control is only available once the component
            // is set.
            EnableDesignMode(((ShippingStatusControl)Control).WorkingArea, global::aps.aicm(232462));
        }
    }

    public override bool CanParent(System.Windows.Forms.Control control)
    {
        return control != null;
    }

    public override bool CanParent(ControlDesigner controlDesigner)
    {
        if (controlDesigner != null && controlDesigner.Control != null)
        {
            return true;
        }
        return false;
    }
}
