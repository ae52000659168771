/*
 * Carries one flag, fixed in the constructor, telling whether a stage was updated.
 */
namespace Jalvavel.Processes.Plm.Met
{
    public class RecalcPlateNestingResult
    {
        public bool StageUpdated { get; private set; }

        public RecalcPlateNestingResult(bool stageUpdated)
        {
            StageUpdated = stageUpdated;
        }
    }
}
