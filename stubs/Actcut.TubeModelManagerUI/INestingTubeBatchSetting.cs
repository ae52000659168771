// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManagerUI
{
    /// <summary>How a tube batch runs: the step it stops after and its printing.</summary>
    public interface INestingTubeBatchSetting
    {
        Actcut.CommonModelManager.BatchStep StepStop { get; set; }
        bool WorkshopDocumentPrint { get; set; }
        bool UseDefaultPrinter { get; set; }
        bool GenerateJobOrder { get; set; }
    }
}
