// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManagerUI
{
    /// <summary>How a tube batch runs: the step it stops after and its printing.</summary>
    public class NestingTubeBatchSetting : INestingTubeBatchSetting
    {
        public static NestingTubeBatchSetting Create() { return new NestingTubeBatchSetting(); }
        public Actcut.CommonModelManager.BatchStep StepStop { get; set; }
        public bool WorkshopDocumentPrint { get; set; }
        public bool UseDefaultPrinter { get; set; }
        public bool GenerateJobOrder { get; set; }
    }
}
