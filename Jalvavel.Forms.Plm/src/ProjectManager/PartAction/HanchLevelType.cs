/*
 * Defines a translated combo-list item type and its collection. GetAll builds a collection of two
 * items, with keys 0 and 1, whose texts come from aps.aicm.
 */
namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    using ValvoNia.Base;

    public class HanchLevelType : TradComboListItem
    {

    }

    public class HanchLevelTypeCollection : TradComboList<HanchLevelType>
    {
        public static HanchLevelTypeCollection GetAll()
        {
            HanchLevelTypeCollection _Collection = new HanchLevelTypeCollection();
            _Collection.AddNewItem(0, aps.aicm(341172));
            _Collection.AddNewItem(1, aps.aicm(341129));
            return _Collection;
        }
    }
}
