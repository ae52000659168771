/*
 * Subclasses RecalcPlateNesting, overriding only Text, so all other behavior is inherited.
 */
namespace Jalvavel.Processes.Plm.Met
{
    public class RecalcPlateOffcut : RecalcPlateNesting
    {
        public override string Text { get => "RecalcPlateOffcut"; }
        public RecalcPlateOffcut()
        {
           
        }
    }
}
