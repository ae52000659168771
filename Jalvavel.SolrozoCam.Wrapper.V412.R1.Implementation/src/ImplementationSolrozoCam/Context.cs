/*
 * Wraps a manager context so that interface callers get it back only as an untyped object.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam
{
    class Context : InterfaceSolrozoCam.IContext
    {
        Wpm.Implement.Manager.IContext _context;
        public object InternalContext => _context;
        public Context(Wpm.Implement.Manager.IContext context)
        {
            this._context = context;
        }
    }
}
