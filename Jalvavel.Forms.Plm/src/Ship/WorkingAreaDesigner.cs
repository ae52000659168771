/*
 * Removes six named properties from the set the designer shows for its control, then hands the
 * remaining set to the base designer.
 */
using System.Collections;
using System.Windows.Forms.Design;

namespace Jalvavel.Forms.Plm.Ship;

public class WorkingAreaDesigner : ScrollableControlDesigner
{
    protected override void PreFilterProperties(IDictionary properties)
    {
        // IDictionary.Remove leaves the set unchanged when a key is absent, so a name that is not
        // present raises no error.
        properties.Remove(global::aps.aicm(231684));
        properties.Remove(global::aps.aicm(231513));
        properties.Remove(global::aps.aicm(231566));
        properties.Remove(global::aps.aicm(231443));
        properties.Remove(global::aps.aicm(231534));
        properties.Remove(global::aps.aicm(235391));
        base.PreFilterProperties(properties);
    }
}
