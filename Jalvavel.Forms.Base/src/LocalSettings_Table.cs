/*
 * A sortable binding list of LocalSettings_Row that adds no members of its own.
 */
using ValvoNia.Base.Collections;

namespace Jalvavel.Forms.Base
{
    public class LocalSettings_Table : SortableBindingList<LocalSettings_Row>
    {
    }
}
