/*
 * Lets the form designer edit an SpListView's WorkingArea child as its own surface for dropping
 * controls.
 */
namespace ElnoRa;

public class SpListViewDesigner : System.Windows.Forms.Design.ParentControlDesigner
{
    public override void Initialize(System.ComponentModel.IComponent component)
    {
        base.Initialize(component);

        if (Control is SpListView lView)
            EnableDesignMode(lView.WorkingArea, nameof(SpListView.WorkingArea));
    }
}
