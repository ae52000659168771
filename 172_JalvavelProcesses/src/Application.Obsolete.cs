using ValvoNia;
using Jalvavel.EquipmentCommunicationBase;
using Jalvavel.Logic;
using ZalneBex;
using Jalvavel.ProcessBase;
using Jalvavel.Utility;

namespace Jalvavel.Processes
{
    /// <summary>
    /// Fixes both generic arguments to object, so subclasses exchange untyped input and output.
    /// </summary>
    public abstract class ApplicationProcess : ApplicationProcess<object, object>
    {
        public ApplicationProcess()
        {
        }
    }
}
