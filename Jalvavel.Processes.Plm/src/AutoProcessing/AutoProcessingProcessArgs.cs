/*
 * Argument bundle pairing an auto-processing configuration with a part action context; both
 * properties are freely settable and start null.
 */
namespace Jalvavel.Processes.Plm.AutoProcessing
{
    public class AutoProcessingProcessArgs
    {
        AutoProcessingConfiguration config;
        Jalvavel.Processes.Plm.PartAction.IPartActionContext partActionContext;
        public AutoProcessingConfiguration Config { get => config; set => config = value; }
        public Jalvavel.Processes.Plm.PartAction.IPartActionContext PartActionContext { get => partActionContext; set => partActionContext = value; }
    }
}
