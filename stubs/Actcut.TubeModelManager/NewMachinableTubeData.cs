// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>What a new machinable tube is made with: its cut cell and cut condition, and its name.</summary>
    public class NewMachinableTubeData
    {
        public long Cut3dCellId { get; set; }
        public long CutConditionId { get; set; }
        public bool IsReversedConfiguration { get; set; }
        public string Name { get; set; }
    }
}
