/*
 * Simulation scope, by part (0, the default) or by bar.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    public enum SimulationMode
    {
        Part,
        Bar
    }
}
