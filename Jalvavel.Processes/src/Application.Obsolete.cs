/*
 * Gives processes a non-generic abstract base that fixes both generic type arguments to object.
 */
using ValvoNia;

namespace Jalvavel.Processes
{
    public abstract class ApplicationProcess : ApplicationProcess<object, object>
    {
        public ApplicationProcess()
        {
        }
    }
}
