/*
 * Two program types: Minosse as 0, the default, and Pegaso.
 */
namespace Jalvavel.Processes.Plm
{
    public enum TelsazoProgramType
    {
        Minosse,
        Pegaso
    }
}
