namespace NormeLinBaseDuplicator
{
    /// <summary>
    /// The duplicator's main window as the other screens see it. The interface did not come with the commit and nothing
    /// in the tree calls a member through it.
    /// </summary>
    public interface IForm
    {
    }
}
