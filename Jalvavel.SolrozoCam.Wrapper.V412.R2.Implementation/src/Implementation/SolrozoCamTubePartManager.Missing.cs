using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// The part manager of tube jobs. No piece holds its own work; a tube job's parts are the same machinable-part records,
    /// so it deletes them as the part manager does. 048 loads the first class of the assembly that implements the part
    /// manager's interface, so this one stays in a file of its own that comes after the part manager's.
    /// </summary>
    public class SolrozoCamTubePartManager : SolrozoCamPartManager
    {
        public SolrozoCamTubePartManager(ISolrozoCamContext solrozoCamContext, SolrozoCamCuttingMachine solrozoCamCuttingMachine)
            : base(solrozoCamContext, solrozoCamCuttingMachine)
        {
        }
    }
}
