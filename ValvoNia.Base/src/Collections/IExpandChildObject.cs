/*
 * An expandable object that links back to its parent row and exposes a SecondOrder number.
 */
namespace ValvoNia.Base.Collections
{
    public interface IExpandChildObject : IExpandObject
    {
        IExpandParentObject<IExpandChildObject> ParentRow { get; }

        int SecondOrder { get; }
    }
}
