namespace Jalvavel.Processes.Plm.PartAction
{
    // Written here: the constructor that the actions taking no parameter call (base(partActionForm)) did not come with the
    // class; they run with no parameter.
    public abstract partial class PartActionBase
    {
        public PartActionBase(IPartActionContext partActionForm)
            : this(partActionForm, null)
        {
        }
    }
}
