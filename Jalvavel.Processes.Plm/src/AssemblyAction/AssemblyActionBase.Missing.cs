namespace Jalvavel.Processes.Plm.AssemblyAction
{
    // Written here: the constructor that the actions taking no parameter call (base(assemblyActionForm)) did not come with the
    // class; they run with no parameter, as PartActionBase's.
    public abstract partial class AssemblyActionBase
    {
        public AssemblyActionBase(IAssemblyActionContext assemblyActionForm)
            : this(assemblyActionForm, null)
        {
        }
    }
}
